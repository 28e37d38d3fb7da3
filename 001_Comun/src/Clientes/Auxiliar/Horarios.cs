using System.IO;
using Modelo.Configuracion;

namespace Comun.Clientes.Auxiliar
{
    /// <summary>
    /// Fichero con la configuración de los enlaces a máquinas clínicas (ConfiguracionEnlaces), junto al
    /// lanzador de enlaces EnlaceClinicas.exe.
    /// </summary>
    public static class Horarios
    {
        public static string CONFIGURATION_FILE => Path.Combine(ObtenerConfiguracion.directorioLocalCorreo ?? string.Empty, "EnlaceClinicas.xml");
    }
}
