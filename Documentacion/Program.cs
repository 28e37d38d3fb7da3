using System;
using Comun.DocManager;

namespace Documentacion
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            if (Comun.AppContext.AppContext.Initialize(false))
                Comun.AppContext.AppContext.login(() => new frmPrincipal());
        }
    }
}
