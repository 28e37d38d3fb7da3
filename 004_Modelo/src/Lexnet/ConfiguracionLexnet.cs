/*
 * Holds the static LexNET client configuration: the service base address, size and day limits, the
 * supported role lists, rules on which roles may send which message types, and helpers that keep
 * per-user settings through GlobalesLexnet.servicioDatos. The static constructor runs before any
 * member is first used. It sets ENTORNO and the numeric limits from the application settings, with
 * defaults for missing values. getConfig and setConfig read and write settings through the data
 * service. The pending-message dates build on them, using a key made from role, type and subuser,
 * and the DATE_MASK format.
 */
using Modelo.Entidades;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Configuration;
using Modelo.Configuracion;
using Modelo.Lexnet.Datos;

namespace Modelo.Lexnet
{
    public static class ConfiguracionLexnet
    {
        /// <summary>
        /// Application settings key read once by the static constructor; its value only becomes
        /// ENTORNO if esDireccionAccesoValida accepts it.
        /// </summary>
        public const string CONFIG_KEY_ENTORNO = "Servidor";

        /// <summary>
        /// Application settings keys for the numeric limits; the static constructor uses defaults
        /// 30, 15, 30 and 60 when they are missing or empty.
        /// </summary>
        public const string CONFIG_KEY_MAXTAMANOADJUNTOS = "MaxTamanoAdjuntos";
        public const string CONFIG_KEY_MAXTAMANOPRINCIPAL = "MaxTamanoPrincipal";
        public const string CONFIG_KEY_DIASACTUALIZACION = "DiasActualizacion";
        public const string CONFIG_KEY_MAXDIASSEGUARDANMENSAJES = "MaxDiasSeGuardanMensajes";

        /// <summary>
        /// Cadena WS por defecto para producción en LexNet.
        /// </summary>
        public const string ENTORNO_PRODUCCION = "https://lexnet.justicia.es/services/";


        #region ROLES
        /// <summary>
        /// Roles que soporta la aplicación por configuración
        /// </summary>
        public static TiposRol[] ROLES_SOPORTADOS =
        {

        TiposRol.Procurador
        , TiposRol.Abogado
        , TiposRol.Graduado_Social
        , TiposRol.Rol_designado
        , TiposRol.Rol_sustituto
        };

        /// <summary>
        /// Roles en los que un mismo rol puede estar asociado a varios órganos/entidades
        /// </summary>
        public static TiposRol[] ROLES_MULTIPLES =
        {

        TiposRol.Rol_designado
        , TiposRol.Rol_sustituto
        };

        /// <summary>
        /// Values are explicit and not contiguous (17, 18, 27, 48 and others are skipped), so an
        /// int cast from data may give a value with no named member. Only the five roles in
        /// ROLES_SOPORTADOS carry a Description attribute.
        /// </summary>
        public enum TiposRol
        {
            NO_ESPECIFICADO = 0,
            [Description("Abogado")]
            Abogado = 1,
            Abogado_de_Comunidad = 2,
            Abogado_de_Estado = 3,
            Abogado_Seguridad_Social = 4,
            Abogado_Tributaria = 5,
            Administrador_Abogado_Comunidad = 6,
            Administrador_Abogado_de_Estado = 7,
            Administrador_Abogado_Seguridad_Social = 8,
            Administrador_Abogado_Tributaria = 9,
            Administrador_Delegación_de_Procuradores = 10,
            Administrador = 11,
            Administrador_Fiscal = 12,
            Administrador_Graduado_Social = 13,
            Administrador_Procuradores = 14,
            Fiscal = 15,
            [Description("Graduado Social")]
            Graduado_Social = 16,
            Oficial_Abogado_Comunidad = 19,
            Oficial_Abogado_de_Estado = 20,
            Oficial_Abogado_Seguridad_Social = 21,
            Oficial_Abogado_Tributaria = 22,
            Oficial_Designado = 23,
            Oficial_Fiscal = 24,
            Oficial_Órgano = 25,
            Oficial_de_Reparto = 26,
            [Description("Procurador")]
            Procurador = 28,
            Secretario_Judicial = 29,
            Secretario_de_Reparto = 30,
            Gestor_Abogado_Tributaria = 31,
            Gestor_Abogado_Seg_Social = 32,
            Gestor_Abogado_Estado = 33,
            Gestor_Abogado_Comunidad = 34,
            Abogado_Fogasa = 35,
            Administrador_Abogado_Fogasa = 36,
            Oficial_Abogado_Fogasa = 37,
            Gestor_Abogado_Fogasa = 38,
            Abogado_Inem = 39,
            Administrador_Abogado_Inem = 40,
            Oficial_Abogado_Inem = 41,
            Gestor_Abogado_Inem = 42,
            Abogado_Consorcio = 43,
            Administrador_Abogado_Consorcio = 44,
            Oficial_Abogado_Consorcio = 45,
            Gestor_Abogado_Consorcio = 46,
            Administrador_de_Órganos_Judiciales = 47,
            Administrador_IML = 49,
            Personal_Autorizado_Centro_Penitenciario = 50,
            Gestor_Centro_Penitenciario = 51,
            Administrador_Centro_Penitenciario = 52,
            Personal_autorizado_Colegio_de_Abogados = 53,
            Personal_autorizado_CAJG = 54,
            Secretario_Judicial_eCodex = 55,
            Secretario_de_Reparto_eCodex = 56,
            Juez_eCodex = 57,
            Administrador_OIP = 60,
            Fiscal_de_menores = 61,
            Administrador_Fiscalía_Menores = 62,
            Abogado_TGSS_provincial = 63,
            Administrador_TGSS_provincial = 64,
            [Description("Personal Sustituto")]
            Rol_sustituto = 117,
            [Description("Personal Autorizado")]
            Rol_designado = 118,
            Rol_habilitado = 119,
            Fiscal_eCodex = 120,
            Oficial_Fiscal_eCodex = 121
        }
        #endregion
        #region "Propiedades estáticas y funciones que pueden utilizar los forms"

        /// <summary>
        /// Propiedad que indica si por configuración se permite que se utilice el usuario de
        /// pruebas de compatibilidad. Pensado para cuando hayan cambios relevantes en la aplicación
        /// o en Lexnet. Sirve para que cuando se tengan problemas se navegue usando la cuenta de
        /// pruebas.
        /// </summary>
        public static bool USER_TEST_COMPATIBILIDAD { get { return true; } }

        /// <summary>
        /// Tamaños máximos de los adjuntos
        /// </summary>
        public static int MAX_MB_ADJUNTOS_ENVIO { get; set; }
        /// <summary>
        /// Set from MaxTamanoPrincipal, default 15; the public setter lets other code change it
        /// after start-up.
        /// </summary>
        public static int MAX_MB_ADJUNTO_PRINCIPAL { get; set; }
        /// <summary>
        /// Set from DiasActualizacion, default 30.
        /// </summary>
        public static int DIAS_ACTUALIZACION { get; set; }

        /// <summary>
        /// fecha de caducidad de los destinatarios
        /// </summary>
        public static DateTime FECHA_CADUCIDAD_DESTINATARIOS
        {
            get
            {
                DateTime fecha;
                // DayOfWeek counts Sunday as 0 and Wednesday as 3, so this moves to the Wednesday
                // of the current Sunday-based week. On a Friday (5) it subtracts 2 days. On a
                // Monday (1) it adds 2 days, a future date that the next line corrects.
                fecha = DateTime.Today.AddDays(-1 * ((int)(DateTime.Today.DayOfWeek) - 3));
                // Moves a future Wednesday back a week, so the result is always the latest
                // Wednesday up to today. On a Monday it ends 5 days back, and on a Wednesday it is
                // today.
                if (fecha > DateTime.Today) fecha = fecha.AddDays(-7);
                return fecha;
            }
        }

        /// <summary>
        /// Default 60. Also sets how far back pending messages are fetched when no stored date
        /// exists.
        /// </summary>
        public static int MAX_DIAS_SE_GUARDAN_MENSAJES { get; set; }

        // Máscara para las fechas al obtener mensajes.
        private const string DATE_MASK = "yyyy-MM-dd'T'HH:mm:ss.fffK";

        // Path de catálogos estáticos de lexnet
        public static readonly string RUTA_CATALOGOS = Path.Combine(ObtenerConfiguracion.directorioLocalCorreo, "Datos\\catalogos");
        /// <summary>
        /// Both catalogue paths are computed once at type initialisation from
        /// ObtenerConfiguracion.directorioLocalCorreo.
        /// </summary>
        public static readonly string RUTA_TABLAS = Path.Combine(ObtenerConfiguracion.directorioLocalCorreo, "Datos\\tablas");

        /// <summary>
        /// Origen de todos los endpoints.
        /// </summary>
        public static string ENTORNO { get; set; }
        /// <summary>
        /// Fixed to true; no setting or code path changes it.
        /// </summary>
        public static bool CADES { get { return true; } }

        /// <summary>
        /// Puede enviarse un mensaje de tipo específico, según el perfil que conecta con lexnet?
        /// </summary>
        /// <param name="tipo"></param>
        /// <param name="rol"></param>
        /// <returns></returns>
        public static bool esTipoMensajePermitido(CatalogosLexnet.TipoMensaje tipo, TiposRol rol)
        {
            // GRS no puede enviar Regularizaciones de sustitución (escritos de defensa)
            if (rol == ConfiguracionLexnet.TiposRol.Graduado_Social && tipo == CatalogosLexnet.TipoMensaje.Escrito_Defensa)
                return false;

            // Every combination other than Graduado_Social with Escrito_Defensa is allowed.
            return true;
        }

        /// <summary>
        /// Algunos tipos de mensajes tienen que enviarse con tipo de rol determinado
        /// </summary>
        /// <param name="rol"></param>
        /// <param name="tipo"></param>
        /// <returns></returns>
		public static bool puedeEnviarTraslados(TiposRol rol, CatalogosLexnet.TipoMensaje tipo = CatalogosLexnet.TipoMensaje.Escrito)
		{
            // Only Escrito, Personacion and Ejecucion qualify. Because the parameter defaults to
            // Escrito, a call with just a role checks only the role.
            if (tipo != CatalogosLexnet.TipoMensaje.Escrito
                && tipo != CatalogosLexnet.TipoMensaje.Personacion
                && tipo != CatalogosLexnet.TipoMensaje.Ejecucion)
            {
                
                return false;
            }

            // Only Graduado_Social and Procurador pass; for example, Abogado with Escrito returns
            // false.
            if (rol != ConfiguracionLexnet.TiposRol.Graduado_Social
                && rol != ConfiguracionLexnet.TiposRol.Procurador)
            {
                return false;
            }

            return true;
		}

        #endregion

        /// <summary>
        /// Convert.ToInt32 throws FormatException on a non-numeric setting. Inside a static
        /// constructor this surfaces as TypeInitializationException, and the whole class is
        /// unusable for the rest of the process.
        /// </summary>
        static ConfiguracionLexnet()
        {
            ENTORNO = ConfigurationManager.AppSettings[CONFIG_KEY_ENTORNO];
            // An empty value, one using http, or one not ending in ".justicia.es/services/" falls
            // back to the production address.
            if (!esDireccionAccesoValida(ENTORNO)) ENTORNO = ENTORNO_PRODUCCION;

            var valor = ConfigurationManager.AppSettings[CONFIG_KEY_MAXTAMANOADJUNTOS];
            MAX_MB_ADJUNTOS_ENVIO = string.IsNullOrEmpty(valor) ? 30 : Convert.ToInt32(valor);

            valor = ConfigurationManager.AppSettings[CONFIG_KEY_MAXTAMANOPRINCIPAL];
            MAX_MB_ADJUNTO_PRINCIPAL = string.IsNullOrEmpty(valor) ? 15 : Convert.ToInt32(valor);

            valor = ConfigurationManager.AppSettings[CONFIG_KEY_DIASACTUALIZACION];
            DIAS_ACTUALIZACION = string.IsNullOrEmpty(valor) ? 30 : Convert.ToInt32(valor);

            valor = ConfigurationManager.AppSettings[CONFIG_KEY_MAXDIASSEGUARDANMENSAJES];
            MAX_DIAS_SE_GUARDAN_MENSAJES = string.IsNullOrEmpty(valor) ? 60 : Convert.ToInt32(valor);
        }

        /// <summary>
        /// Devuelve el directorio donde se guardan los adjuntos de los mensajes de LexNET.
        /// </summary>
        public static string getDirectorioAdjuntos(PropiedadesLexnet propiedades, long idMensajeLexnet)
        {
            // Returns the path without creating the directory.
            return getDirectorioAdjuntos(propiedades, idMensajeLexnet, false);
        }


        public static string getDirectorioAdjuntos(PropiedadesLexnet propiedades, long idMensajeLexnet, bool crearSiNoExiste)
        {
            // Appends the message id and a backslash to the configured LexNET attachments
            // directory, so id 12345 gives a path ending in "12345\".
            var directorio = ObtenerConfiguracion.directorio(propiedades.instancia
                , propiedades.numEmpresa
                , ObtenerConfiguracion.tipoDirectorio.AdjuntosLexnet
                , propiedadesAdjun.ETipoRuta.Clásica) + idMensajeLexnet + "\\";

            // Directory.CreateDirectory also creates any missing parent directories.
            if (crearSiNoExiste && !Directory.Exists(directorio)) Directory.CreateDirectory(directorio);
            return directorio;
        }

        private static bool esDireccionAccesoValida(string direccion)
        {
            if (string.IsNullOrEmpty(direccion)) return false;

            var d = direccion.ToLower();
            // The comparison ignores case because of ToLower, but the address must start with
            // https and end with the justicia.es services path.
            return d.StartsWith("https://") && d.EndsWith(".justicia.es/services/");
        }

        public static bool getBoolConfig(PropiedadesLexnet propiedades, string clave)
        {
            var valor = getConfig(propiedades, clave);
            // A missing or empty value gives false. Convert.ToBoolean accepts "True" or "false" in
            // any case and throws FormatException on other text.
            return !string.IsNullOrEmpty(valor) && Convert.ToBoolean(valor);
        }

        public static string getConfig(PropiedadesLexnet propiedades, string clave)
        {
            var key = clave;
            // Settings are scoped by the propiedades passed in, so the same key can hold different
            // values per user or company.
            return GlobalesLexnet.servicioDatos.obtenerConfig(propiedades, key);
        }

        public static void setConfig(PropiedadesLexnet propiedades, string clave, object valor)
        {
            var v = valor.ToString();
            // Works as an upsert: the value is updated when the key exists and created otherwise.
            // valor is stored as its ToString text.
            if (GlobalesLexnet.servicioDatos.existeConfig(propiedades, clave))
                GlobalesLexnet.servicioDatos.actualizarConfig(propiedades, clave, v);
            else
                GlobalesLexnet.servicioDatos.crearConfig(propiedades, clave, v);
        }

        private static string ClaveFechaPendientes(PropiedadesLexnet propiedades, string tipo)
        {
            // Gives one stored date per role string, message type and subuser. For example, a role
            // string "Procurador", type "X" and subuser "2" give "Fecha_Procurador_X_2".
            return string.Format("Fecha_{0}_{1}_{2}",
                propiedades.USER_ROL_FULLSTRING,
                tipo,
                propiedades.subusu);
        }

        public static DateTime getUltimaFechaInicioMensajesPendientes(PropiedadesLexnet propiedades, string tipo)
        {
            var clave = ClaveFechaPendientes(propiedades, tipo);
            var value = getConfig(propiedades, clave);

            // The stored text must match DATE_MASK exactly or ParseExact throws FormatException.
            // With no stored value, the start is now minus MAX_DIAS_SE_GUARDAN_MENSAJES days (60
            // by default).
            return !string.IsNullOrEmpty(value)
                       ? DateTime.ParseExact(value, DATE_MASK, Application.CurrentCulture)
                       : DateTime.Now.AddDays(-1 * MAX_DIAS_SE_GUARDAN_MENSAJES);
        }

        public static void setUltimaFechaInicioMensajesPendientes(PropiedadesLexnet propiedades, string tipo, DateTime fecha)
        {
            var clave = ClaveFechaPendientes(propiedades, tipo);
            // The stored start is five minutes earlier than the date given, so the next fetch
            // overlaps the previous one.
            var f = fecha.AddMinutes(-5); // Dejamos un margen de cinco minutos, por si acaso, por descuadre en las fechas
            // Written with the same DATE_MASK that getUltimaFechaInicioMensajesPendientes parses,
            // so the two must change together.
            setConfig(propiedades, clave, f.ToString(DATE_MASK));
        }
    }
}
