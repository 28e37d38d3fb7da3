/*
 * Static, settable holder for a web directory path and a connection string, shared process-wide.
 */
using Modelo.DocSign.Constantes;

namespace Modelo.DocSign.Configuracion
{
    public static class Configuracion
    {
        public static string directorioWeb { get; set; }
        public static string CadenaConexion { get; set; }
    }
}
