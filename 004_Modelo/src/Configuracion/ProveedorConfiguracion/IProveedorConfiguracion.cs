/*
 * Read-only contract for application configuration. It covers the company database connection
 * string, the master key used for password recovery, multi-company behaviour, branding, support
 * and licence links, feature switches and per-installation values. Every value is exposed as a
 * string, and GetSetting reads any setting by name. Callers must convert flags and numbers
 * themselves.
 */
namespace Modelo.Configuracion.ProveedorConfiguracion
{
    public interface IProveedorConfiguracion
    {
        /// <summary>
        /// Cadena de conexión a la base de datos de empresa.
        /// </summary>
        string sqlConnectionEmpresa { get; }

        /// <summary>
        /// Para las recuperaciones de contraseña.
        /// </summary>
        string claveMaestra { get; }

        /// <summary>
        /// Almacenamos el comportmaniento fijado para la versión multiempresa.
        /// </summary>
        string multipleEmpresa { get; }

        string versionColectivos { get; }
        string nombreAplicacion { get; }
        string nombreDistribuidora { get; }
        string logo { get; }
        string logomobile { get; }
        string webSoporte { get; }
        string rutaFavicon { get; }
        string urlAcuerdoLicencia { get; }
        /// <summary>
        /// This is a string like the other switches, so each caller decides which text counts as
        /// on.
        /// </summary>
        string noPedirContrasena { get; }
        string directorioClientesActualizados { get; }
        string operadorClientesActualizados { get; }
        string operadorSoftwareCrm { get; }
        string ClaveRegistro { get; }
        string VELNONIX { get; }
        string MIRATO { get; }
        string TELNORIA { get; }
        string PINTADO { get; }
        string QUADABEX { get; }
        string AyG { get; }
        string QUIRONASESLP { get; }
        /// <summary>
        /// This is also a string. A caller that needs a number must parse it and handle text that
        /// is not numeric.
        /// </summary>
        string MAX_URI_LENGTH { get; }
        string GABINETEFENVILIA { get; }
        string DORNETEC { get; }
        string MELVOLIO { get; }
        string WELLANIA { get; }
        string TORVEVEL { get; }
        string BELRATOR { get; }
        string mostrarPopInfoAgenda { get; }
        string CssSkin { get; }
        string RutaPlan { get; }
        string forzarCitaOnline { get; }
        string IMAPMeses { get; }
        /// <summary>
        /// Looks up a setting by its name, for keys that have no dedicated property above.
        /// </summary>
        string GetSetting(string nombre);
    }
}
