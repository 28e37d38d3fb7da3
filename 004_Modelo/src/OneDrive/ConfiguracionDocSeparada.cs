using System.Collections.Concurrent;
using System.IO;
using static Modelo.Factorias.Servicios;

namespace Modelo.OneDrive
{
    /// <summary>
    /// Configuración de la documentación guardada en una ruta distinta de la del programa. La ruta se guarda en la tabla
    /// de configuración de la instancia; sin ruta, la documentación no está separada.
    /// </summary>
    public class ConfiguracionDocSeparada
    {
        public const string CONFIG_SECCION = "DOCSEPARADA";
        public const string CONFIG_RUTA = "RUTA";

        private static readonly ConcurrentDictionary<string, ConfiguracionDocSeparada> configuraciones = new ConcurrentDictionary<string, ConfiguracionDocSeparada>();

        private readonly string _instancia;

        private ConfiguracionDocSeparada(string instancia)
        {
            _instancia = instancia;
        }

        /// <summary>
        /// Con usarCache a false se crea una configuración nueva, que sustituye a la guardada.
        /// </summary>
        public static ConfiguracionDocSeparada GetInstance(string instancia, bool usarCache = true)
        {
            string clave = instancia ?? string.Empty;
            ConfiguracionDocSeparada configuracion;
            if (usarCache && configuraciones.TryGetValue(clave, out configuracion))
                return configuracion;

            configuracion = new ConfiguracionDocSeparada(instancia);
            configuraciones[clave] = configuracion;
            return configuracion;
        }

        public bool DocumentacionSeparada
        {
            get { return !string.IsNullOrEmpty(ObtenerRutaDocumentacion()); }
        }

        public string ObtenerRutaDocumentacion()
        {
            return ServicioComun.obtenerConfiguracion<string>(_instancia, CONFIG_SECCION, CONFIG_RUTA);
        }

        /// <summary>
        /// La configuración es válida sin documentación separada, o si su ruta existe.
        /// </summary>
        public bool VerificarConfiguracion()
        {
            return !DocumentacionSeparada || Directory.Exists(ObtenerRutaDocumentacion());
        }
    }
}
