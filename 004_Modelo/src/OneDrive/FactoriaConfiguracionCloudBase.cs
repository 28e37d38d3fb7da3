using System.Collections.Concurrent;

namespace Modelo.OneDrive
{
    /// <summary>
    /// Da la configuración de la documentación en la nube de cada instancia. OneDrive es el único servicio con configuración.
    /// </summary>
    public static class FactoriaConfiguracionCloudBase
    {
        private static readonly ConcurrentDictionary<string, ConfiguracionCloudBase> configuraciones = new ConcurrentDictionary<string, ConfiguracionCloudBase>();

        /// <summary>
        /// Con usarCache a false se crea una configuración nueva, que sustituye a la guardada.
        /// </summary>
        public static ConfiguracionCloudBase GetInstance(string instancia, TipoConfiguracionDocCloud? idTipoConfiguracionDocCloud = null, bool usarCache = true)
        {
            string clave = instancia ?? string.Empty;
            ConfiguracionCloudBase configuracion;
            if (usarCache && configuraciones.TryGetValue(clave, out configuracion))
                return configuracion;

            configuracion = new ConfiguracionOneDrive(instancia);
            configuraciones[clave] = configuracion;
            return configuracion;
        }
    }
}
