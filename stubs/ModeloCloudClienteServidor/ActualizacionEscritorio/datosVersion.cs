// Stand-in for the cloud server library's "datosVersion" (a published program version).
using System;

namespace ModeloCloudClienteServidor.ActualizacionEscritorio
{
    public class datosVersion
    {
        public Version numero { get; set; }
        public bool visible { get; set; }
    }
}
