using System;
using Comun.DocManager;

namespace Documentacion
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (Comun.AppContext.AppContext.Initialize(false))
                Comun.AppContext.AppContext.login(() => Ventana(args));
        }

        /// <summary>
        /// EnviarDatos.AbrirDocManager starts this program with the login pair, "Usu#" and the company, the case
        /// file's number and year (a client's code and -1 for a client) and, to open on the mail, "Correos".
        /// </summary>
        private static frmPrincipal Ventana(string[] args)
        {
            if (args.Length < 5 || !args[2].StartsWith("Usu#"))
                return new frmPrincipal();

            Comun.AppContext.AppContext.numEmpresa = int.Parse(args[2].Substring(4));
            int numero = int.Parse(args[3]), año = int.Parse(args[4]);
            frmPrincipal ventana = año >= 0 ? new frmPrincipal(numero, año) : new frmPrincipal(numero);
            ventana.AbrirFiltrandoCorreos = args.Length > 5 && args[5] == "Correos";
            return ventana;
        }
    }
}
