using Modelo.Configuracion;
using System;
using System.ComponentModel;
using System.Configuration;

namespace Modelo.CloudClienteServidor
{
    /// <summary>
    /// Descripción: Clase estática que encapsula los valores necesários para la comunicación entre Cloud Cliente y Servidor.
    ///
    /// ESCRIBIR EN WEB.CONFIG el comportamiento del CloudClienteServidorLocal para cada versión.
    ///    No existia sin este config. Ej: <add key="CloudClienteServidorLocal" value="1" />
    /// </summary>
    public static class AuxCloudClienteServidor
    {
        /// <summary>
        /// Cache for DnCloud; null means it must be recomputed. SetSubdominioBdCloud resets it to
        /// null so a server switch is picked up on the next read.
        /// </summary>
        private static string _DnCloud = null;

        /// <summary>
        /// Subdominio a utilizar en CLOUD. Si se accede a datos de CLOUD und se accede a través de la web mediante https y el subdominio utilizado en la BD,
        /// accederemos a la página web de la empresa indicada en la bd.
        /// Ej: Los usuarios de una instancia de CLOUD usarán el subdominio web de su empresa para acceder a sus datos,
        /// mientras que internamente en la BD se puede utilizar otro subdominio
        /// </summary>
        private static string SubdominioCloud { get; set; } = DominiosCloud.AppSettings.Subdominio;

        /// <summary>
        /// Subdominio a utilizar en BD de CLOUD. Si se accede a datos de CLOUD und se accede a través de la web mediante https y el subdominio utilizado en la BD,
        /// accederemos a la página web de la empresa indicada en la bd.
        /// Ej: Los usuarios de una instancia de CLOUD usarán el subdominio web de su empresa para acceder a sus datos,
        /// mientras que internamente en la BD se puede utilizar otro subdominio
        /// </summary>
        private static string SubdominioBdcloud { get; set; } = DominiosCloud.AppSettings.SubdominioBd;

        /// <summary>
        /// Puerto Bd a utilizar en CLOUD.
        /// </summary>
        public static int PuertoCloud { get; private set; } = DominiosCloud.AppSettings.Puerto;

        public static string DnCloud
        {
            // Computed lazily on first read from the current BD subdomain and kept until the BD
            // subdomain changes.
            get { return _DnCloud == null ? (_DnCloud = CalcularDnCloud(AuxCloudClienteServidor.SubdominioBdcloud)) : _DnCloud; }
        }


        /// <summary>
        /// An appSettings entry keyed by the BD subdomain itself overrides the computed host.
        /// Otherwise the result is the subdomain plus DominioBase, e.g. "bdcloud" gives
        /// "bdcloud.welleto.net".
        /// </summary>
        public static string CalcularDnCloud(string SubdominioBd)
        {
            var SubdominioCloud = ConfigurationManager.AppSettings[SubdominioBd];
            if (!string.IsNullOrWhiteSpace(SubdominioCloud))
            {
                return SubdominioCloud;
            }
            return DominiosCloud.CalcularDominioCompleto(SubdominioBd);
        }

        /// <summary>
        /// Devuelve un true si el servidor configurado es diferente a los valores base por Defecto. 
        /// False Si es el mismo o la conf del servidor es errónea.
        /// </summary>
        public static bool SoyOtroServidor { get { return EsServidorSecundario(DominiosCloud.AppSettings); } }

        /// <summary>
        /// Devuelve un true o false si el servidor pasado no es igual al servidor principal.
        /// Se da true: si el subdominio de BD indicado es diferente o si el puerto indicado es diferente.
        /// </summary>
        public static bool EsServidorSecundario(DominiosCloud servidor)
        {
            // Empty values count as "not set", not as "different". A null server, or one with a
            // blank subdomain and port 0, is never secondary.
            return (!string.IsNullOrWhiteSpace(servidor?.SubdominioBd) && DominiosCloud.Defecto.SubdominioBd != servidor.SubdominioBd)
                || (servidor?.Puerto > 0 && DominiosCloud.Defecto.Puerto != servidor.Puerto);
        }

        /// <summary>
        /// Establece todos los valores del dominio a la vez.
        /// </summary>
        /// <param name="dominio"></param>
        public static void SetDominios(DominiosCloud dominio)
        {
            // A null argument leaves the current domains untouched rather than resetting them to
            // Defecto.
            if (dominio == null)
                return;

            // Each blank or non-positive field falls back to Defecto, not to the value currently
            // loaded. A partial DominiosCloud therefore resets its other fields.
            if (!string.IsNullOrWhiteSpace(dominio.SubdominioBd))
                SetSubdominioBdCloud(dominio.SubdominioBd);
            else
                SetSubdominioBdCloud(DominiosCloud.Defecto.SubdominioBd);

            if (!string.IsNullOrWhiteSpace(dominio.Subdominio))
                SetSubdominioCloud(dominio.Subdominio);
            else
                SetSubdominioCloud(DominiosCloud.Defecto.Subdominio);

            if (dominio.Puerto > 0)
                SetPuertoCloud(dominio.Puerto);
            else
                SetPuertoCloud(DominiosCloud.Defecto.Puerto);
        }

        /// <summary>
        /// Only the web subdomain changes here, so every URL_* property follows it on the next
        /// read.
        /// </summary>
        private static void SetSubdominioCloud(string subdominio)
        {
            SubdominioCloud = subdominio;
        }

        private static void SetSubdominioBdCloud(string subdominio)
        {
            SubdominioBdcloud = subdominio;
            // Clears the cached host so DnCloud is recomputed from the new subdomain before it is
            // copied into Dbconfig below.
            _DnCloud = null;

            // The database connection target is switched only in local client-server mode, or on
            // desktop when WelleToCRM is off. In other cases only the cloud values change.
            if (EsCloudClienteServidorLocal || (ObtenerConfiguracion.esEscritorio && !ObtenerConfiguracion.WelleToCRM))
                Dbconfig.instanciaBD = DnCloud;
        }

        private static void SetPuertoCloud(int puerto)
        {
            PuertoCloud = puerto;
            // Same condition as for the subdomain, so the host and port in Dbconfig change
            // together.
            if(EsCloudClienteServidorLocal || (ObtenerConfiguracion.esEscritorio && !ObtenerConfiguracion.WelleToCRM))
                Dbconfig.puertoBD = puerto + "";
        }

        /// <summary>
        /// Only the exact string "1" enables local mode. Any other value or a missing key means
        /// false.
        /// </summary>
        public static bool EsCloudClienteServidorLocal { get { return ConfigurationManager.AppSettings["CloudClienteServidorLocal"] == "1"; } }

        /// <summary>
        /// Devuelve un objeto con los dominios de la instancia actual ya cargada
        /// </summary>
        public static DominiosCloud DominiosActuales { get { return new DominiosCloud(SubdominioCloud, SubdominioBdcloud, PuertoCloud); } }

        /// <summary>
        /// Built from NOMBRECORTO at type initialisation, giving "Cloud WelleTo".
        /// </summary>
        public static readonly string NOMBREAPLICACION = $"{NOMBRECORTO} WelleTo";


        //nombre carpeta para los backups en Ftp
        public const string BDEMPRESAS = "empresascloud";
        public const string BAKCOMUN = "advAboCom.bak";
        public const string BAKPRUEBA = "advAboUsu1.bak";
        public const string BAKUSUX = "advAboUsuX.bak";
        public const string TABLACOMUN = "advAboCom";
        public const string TABLAUSU = "advAboUsu";
        public const string NOMBRECORTO = "Cloud";

        /// <summary>
        /// Devuelve la dirección del directorio del Cloud indicada en el fichero app.config de la aplicación
        /// </summary>
        public static string DIRPRINCIPAL
        {
            get => ConfigurationManager.AppSettings["RutaEscritorioCloud"];
        }
        /// <summary>
        /// Devuelve la dirección del directorio de los archivos de instalación de la BBDD
        /// </summary>
        public static string DIRBASES
        {
            // Path.Combine throws if RutaEscritorioCloud is absent, because DIRPRINCIPAL is then
            // null.
            get => System.IO.Path.Combine(DIRPRINCIPAL, "BasesIni");
        }

        public static string UrlBaseWeb(string Subdominio) => $"https://{(String.IsNullOrEmpty(Subdominio) ? DominiosCloud.Defecto.Subdominio : Subdominio)}.welleto.net:444";

        // Todas las Urls obtendrán el subdominio específico de la BD. 
        public static string URL_BASE_WEB => UrlBaseWeb(SubdominioCloud);

        // Todas las Urls obtendrán el subdominio específico de la BD. 
        public static string URL_REGISTRO => $"{URL_BASE_WEB}/Registro/Registrar.aspx";
        
        // Todas las Urls obtendrán el subdominio específico de la BD. 
        public static string UrlCambiarContrasena(string Subdominio) => $"{UrlBaseWeb(Subdominio)}/Registro/Contrasena.aspx";
        
        // Todas las Urls obtendrán el subdominio específico de la BD. 
        public static string URL_CAMBIAR_CONTRASEÑA => UrlCambiarContrasena(SubdominioCloud);

        public static string URL_RECUPERAR_CONTRASEÑA => $"{URL_BASE_WEB}/Registro/Recuperar.aspx";

        public static string URL_API_CORREO => $"{URL_BASE_WEB}/API/Correo.ashx";

        public static string URL_API_FICHEROS => $"{URL_BASE_WEB}/API/Ficheros.ashx";

        public static string URL_API_ALTA_IP => $"{URL_BASE_WEB}/API/Conectar.ashx";

        public static string URL_API_CAMBIAR_CLAVE => $"{URL_BASE_WEB}/API/Contrasena.ashx";

        public static string URL_API_INFO_USUARIO => $"{URL_BASE_WEB}/API/InfoUsuario.ashx";

        public static string URL_API_ELIMINARUSUARIO => $"{URL_BASE_WEB}/API/EliminarUsuario.ashx";

        public static string URL_SUBIDA_BD => $"{URL_BASE_WEB}/Datos/Subida.aspx";

        public static string URL_DESCARGA_BD => $"{URL_BASE_WEB}/Datos/Descarga.ashx";

        public static string URL_REVOCAR_IP => $"{URL_BASE_WEB}/Otros/RevocarIP.aspx";


        /// <summary>
        /// Each read returns a new random value. Store the result if the same key is needed twice.
        /// </summary>
        public static string ClaveUsuarioDefecto => "Mn=" + Guid.NewGuid();

        /// <summary>
        /// Ids de BBDD de empresa disponibles (Para comprobar máximo y mínimo) 
        /// </summary>
        public static readonly Configuracion.ObtenerConfiguracion.version[] ColectivosDisponibles = 
            new Configuracion.ObtenerConfiguracion.version[] {
                    Configuracion.ObtenerConfiguracion.version.abogados,
                    Configuracion.ObtenerConfiguracion.version.CRMformacion,
                    Configuracion.ObtenerConfiguracion.version.procuradores,
                    Configuracion.ObtenerConfiguracion.version.CRMconsulting,
                    Configuracion.ObtenerConfiguracion.version.asesores,
                    Configuracion.ObtenerConfiguracion.version.CRModontólogos,
                    Configuracion.ObtenerConfiguracion.version.CRMingenieros,
                    Configuracion.ObtenerConfiguracion.version.CRMarquitectos,
                    Configuracion.ObtenerConfiguracion.version.CRMseguros,
                    Configuracion.ObtenerConfiguracion.version.CRMONG,
                    Configuracion.ObtenerConfiguracion.version.CRMclinicas,
                    Configuracion.ObtenerConfiguracion.version.CRMlimpiezas,
                };

        /// <summary>
        /// Calcula el nombre de instancia a partir de la instancia de una empresa de usuarioX
        /// </summary>
        /// <param name="idEmpresa"></param>
        /// <returns></returns>
        public static string ToInstancia(int idEmpresa)
        {
            // Instance names are the company id followed by "_", e.g. 12 gives "12_". ToIdEmpresa
            // reverses this exactly.
            if (idEmpresa <= 0)
                throw new Exception("idEmpresa incorrecto");

            return $"{idEmpresa}_";
        }

        /// <summary>
        /// Calcula El idEmpresa a partir del instancia de empresa de UsuarioX
        /// </summary>
        /// <param name="instancia"></param>
        /// <returns></returns>
        public static int ToIdEmpresa(string instancia)
        {
            int id;
            // Rejects null, a missing trailing "_", a non-numeric prefix and ids of zero or below,
            // e.g. "12_" gives 12 while "12" and "0_" throw.
            if (instancia == null || !instancia.EndsWith("_") || !int.TryParse(instancia.Substring(0, instancia.Length - 1), out id) || id <= 0)
            {
                throw new Exception("instancia no válida");
            }

            return id;
        }

        /// <summary>
        /// Separator string used when several values are joined into a single field.
        /// </summary>
        public const string SEPARADOR = "###";

        /// <summary>
        /// The numeric values are explicit, so they can be persisted. Do not renumber existing
        /// members.
        /// </summary>
        public enum EEstadoCopias
        {
            pendiente = 0,
            realizada = 1,
            error = 2,
            eliminada = 3,
            [Description("cancelada usuario")]
            canceladaUsuario = 4
        }

    }
}
