using System.Collections.Generic;

namespace Modelo.LOPD
{
    /// <summary>
    /// Datos de los logs compartidos por toda la aplicación: el nombre legible de cada tabla, por su nombre en la base de datos.
    /// </summary>
    public static class GlobalLogs
    {
        public static Dictionary<string, string> NombresTablas = new Dictionary<string, string>();
    }
}
