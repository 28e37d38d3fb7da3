/*
 * Caches, per instance and per company, whether the custom attachment path is turned on, and
 * checks that the configured path exists. GetInstance keeps one object per instance name and
 * replaces it when recargar is true. Each object caches the on/off flag per company on its first
 * query, while the path itself is read fresh on every call.
 */
using System.Collections.Generic;
using System.IO;
using Modelo.Entidades;

namespace Comun.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    /// <summary> Ruta de documentación personalizada por Empresa: si está activada y la ruta configurada </summary>
    public class ConfiguracionRutaAdjuntosPersonalizada
    {
        private const string CONFIG_ACTIVADA = "RutaAdjuntosPersonalizada";
        private const string CONFIG_RUTA = "RutaAdjuntosPersonalizadaRuta";

        private static readonly Dictionary<string, ConfiguracionRutaAdjuntosPersonalizada> instancias = new Dictionary<string, ConfiguracionRutaAdjuntosPersonalizada>();

        private readonly string _instancia;
        private readonly Dictionary<int, bool> _activadas = new Dictionary<int, bool>();

        private ConfiguracionRutaAdjuntosPersonalizada(string instancia)
        {
            _instancia = instancia;
        }

        public static ConfiguracionRutaAdjuntosPersonalizada GetInstance(string instancia, bool recargar)
        {
            // A null instance uses the empty-string key, because dictionary keys cannot be null.
            string clave = instancia ?? string.Empty;
            if (recargar || !instancias.ContainsKey(clave))
                instancias[clave] = new ConfiguracionRutaAdjuntosPersonalizada(instancia);
            return instancias[clave];
        }

        public bool activada(int numEmpresa)
        {
            if (!_activadas.ContainsKey(numEmpresa))
            {
                ConfigValores config = ServicioConfigValores.buscarConfigValores(_instancia, numEmpresa, CONFIG_ACTIVADA);
                // A missing setting, or any value other than 1, counts as off.
                _activadas[numEmpresa] = config != null && config.valor == 1;
            }
            return _activadas[numEmpresa];
        }

        public void activar(int numEmpresa)
        {
            ServicioConfigValores.actualizarValorConfigValores(_instancia, numEmpresa, CONFIG_ACTIVADA, 1);
            // Updates the cache as well, so activada returns true without another lookup.
            _activadas[numEmpresa] = true;
        }

        public string ruta(int numEmpresa)
        {
            return ServicioConfigValores.buscarConfigValores(_instancia, numEmpresa, CONFIG_RUTA)?.valorstring;
        }

        /// <summary> Sin ruta personalizada activada no hay nada que verificar; activada, la ruta debe estar configurada y existir </summary>
        public bool VerificarConfiguracion(int numEmpresa, bool recargar)
        {
            // Dropping the cached flag forces activada to read the setting again.
            if (recargar) _activadas.Remove(numEmpresa);
            if (!activada(numEmpresa)) return true;
            string rutaEmpresa = ruta(numEmpresa);
            // The check fails both when no path is configured and when the configured folder does
            // not exist.
            return !string.IsNullOrEmpty(rutaEmpresa) && Directory.Exists(rutaEmpresa);
        }
    }
}
