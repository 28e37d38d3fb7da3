// Stand-in for the cloud server library's entity "clienteescritorio" (the desktop installation of a client and its update lock).
using System;

namespace ModeloCloudClienteServidor.Entidades
{
    public class clienteescritorio
    {
        public int icodcli { get; set; }
        public string versionmn { get; set; }
        public string estado { get; set; }
        public bool actubloqueada { get; set; }
        public string versionbloqueada { get; set; }

        public bool ActualizacionPermitida(string version)
        {
            return ActualizacionPermitida(actubloqueada, versionbloqueada, version);
        }

        internal static bool ActualizacionPermitida(bool actubloqueada, string versionbloqueada, string version)
        {
            if (!actubloqueada)
                return true;
            if (string.IsNullOrWhiteSpace(versionbloqueada))
                return false;
            return new Version(version) > new Version(versionbloqueada);
        }
    }
}
