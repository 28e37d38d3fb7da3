/*
 * Reads the program's settings from the application configuration through ConfigurationManager.
 * The lookup runs on every property read and nothing is cached, so a changed value shows up only
 * if the configuration system reloads it. Every property except the connection string is a plain
 * lookup of an appSettings key. Values come back as raw strings, or null when a key is absent, and
 * callers do any parsing themselves.
 */
using System.Configuration;

namespace Modelo.Configuracion.ProveedorConfiguracion
{
    /// <summary>
    /// Lee la configuración del App.config (o Web.config) del programa: appSettings y la cadena de conexión "sqlConnectionEmpresa".
    /// </summary>
    public class ProveedorConfiguracionAppConfig : IProveedorConfiguracion
    {
        public string sqlConnectionEmpresa
        {
            get
            {
                // The connectionStrings section is tried first. Only when it has no entry with
                // this name does the getter fall back to an appSettings key of the same name, so
                // an entry present in both places always resolves to the connectionStrings one.
                ConnectionStringSettings cadena = ConfigurationManager.ConnectionStrings["sqlConnectionEmpresa"];
                return cadena != null ? cadena.ConnectionString : GetSetting("sqlConnectionEmpresa");
            }
        }

        /// <summary>
        /// Each getter passes a string literal that matches its property name. The literal, not the
        /// property name, is what gets looked up, so renaming a property must leave the literal as
        /// it is.
        /// </summary>
        public string claveMaestra { get { return GetSetting("claveMaestra"); } }
        public string multipleEmpresa { get { return GetSetting("multipleEmpresa"); } }
        public string versionColectivos { get { return GetSetting("versionColectivos"); } }
        public string nombreAplicacion { get { return GetSetting("nombreAplicacion"); } }
        public string nombreDistribuidora { get { return GetSetting("nombreDistribuidora"); } }
        public string logo { get { return GetSetting("logo"); } }
        public string logomobile { get { return GetSetting("logomobile"); } }
        public string webSoporte { get { return GetSetting("webSoporte"); } }
        public string rutaFavicon { get { return GetSetting("rutaFavicon"); } }
        public string urlAcuerdoLicencia { get { return GetSetting("urlAcuerdoLicencia"); } }
        public string noPedirContrasena { get { return GetSetting("noPedirContrasena"); } }
        public string directorioClientesActualizados { get { return GetSetting("directorioClientesActualizados"); } }
        public string operadorClientesActualizados { get { return GetSetting("operadorClientesActualizados"); } }
        public string operadorSoftwareCrm { get { return GetSetting("operadorSoftwareCrm"); } }
        public string ClaveRegistro { get { return GetSetting("ClaveRegistro"); } }
        public string VELNONIX { get { return GetSetting("VELNONIX"); } }
        public string MIRATO { get { return GetSetting("MIRATO"); } }
        public string TELNORIA { get { return GetSetting("TELNORIA"); } }
        public string PINTADO { get { return GetSetting("PINTADO"); } }
        public string QUADABEX { get { return GetSetting("QUADABEX"); } }
        public string AyG { get { return GetSetting("AyG"); } }
        public string QUIRONASESLP { get { return GetSetting("QUIRONASESLP"); } }
        /// <summary>
        /// This value comes back as text like every other setting. A caller that needs a number has
        /// to parse it and handle null when the key is missing.
        /// </summary>
        public string MAX_URI_LENGTH { get { return GetSetting("MAX_URI_LENGTH"); } }
        public string GABINETEFENVILIA { get { return GetSetting("GABINETEFENVILIA"); } }
        public string DORNETEC { get { return GetSetting("DORNETEC"); } }
        public string MELVOLIO { get { return GetSetting("MELVOLIO"); } }
        public string WELLANIA { get { return GetSetting("WELLANIA"); } }
        public string TORVEVEL { get { return GetSetting("TORVEVEL"); } }
        public string BELRATOR { get { return GetSetting("BELRATOR"); } }
        public string mostrarPopInfoAgenda { get { return GetSetting("mostrarPopInfoAgenda"); } }
        public string CssSkin { get { return GetSetting("CssSkin"); } }
        public string RutaPlan { get { return GetSetting("RutaPlan"); } }
        public string forzarCitaOnline { get { return GetSetting("forzarCitaOnline"); } }
        public string IMAPMeses { get { return GetSetting("IMAPMeses"); } }

        public string GetSetting(string nombre)
        {
            // AppSettings returns null for a key that is not present, and every property above
            // passes that null straight through to its caller.
            return ConfigurationManager.AppSettings[nombre];
        }
    }
}
