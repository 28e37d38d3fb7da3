using Modelo.Entidades;
using Modelo.Tuplas;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using Modelo.Logs;
using System.Reflection;
using System.Xml;
using Modelo.Lexnet;
using Modelo.Conversores;
using Modelo.Factorias;
using Modelo.Configuracion.ProveedorConfiguracion;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data.Common;
using System.Windows.Forms;
using Modelo.OneDrive;
using static Modelo.Entidades.propiedadesAdjun;
using static Modelo.Servicios.ServicioAdjuntos.ServicioAdjuntos;
using Modelo.CloudClienteServidor;

namespace Modelo.Configuracion
{
    /// <summary>
    /// Clase con las des varios parámetros de configuración y acceso directo
    /// a varios directorios de la aplicación.
    /// </summary>
    public static class ObtenerConfiguracion
    {
        /// <summary>
        /// Indica si la base de datos es Cloud y ApiOneDrive está a true (Para escritorio), o es una Base Cloud y no es escritorio
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <returns></returns>
        private static string GetDirectorioOneDrive(string instancia, int? numEmpresa)
        {
            // Outside the desktop, the cloud path is the plain base folder plus the company
            // folder, without the instance.
            if (!esEscritorio)
                return Ficheros.PathCombine(directorioPlanJuridico, NombreCarpetaUsu(numEmpresa), true);
            else
            {
                // On the desktop, the root comes from the OneDrive cloud configuration of the
                // instance. An empty root throws instead of falling back to a local folder.
                ConfiguracionCloudBase configCloudBase = FactoriaConfiguracionCloudBase.GetInstance(instancia, idTipoConfiguracionDocCloud: TipoConfiguracionDocCloud.OneDrive);
                string carpeta = configCloudBase.GetRutaCarpeta();
                if (string.IsNullOrEmpty(carpeta))
                    throw new Exception("La configuración de OneDrive no es válida. Error al acceder a los adjuntos del programa.");

                //La verdadera ruta será la base de OneDrive + la carpeta de usuario
                carpeta = $"{carpeta}\\{NombreCarpetaUsu(numEmpresa)}";

                return carpeta;
            }
        }
        /// <summary>
        /// Indica si está configurado el modo de guardar los documentos en una ruta diferente a la configuración base.
        /// </summary>
        /// <param name="instancia"></param>
        /// <returns></returns>
        public static bool DocumentacionSeparada(string instancia)
        {
            ConfiguracionDocSeparada ConfigDocSeparada = ConfiguracionDocSeparada.GetInstance(instancia);
            return ConfigDocSeparada.DocumentacionSeparada;
        }

        /// <summary>
        /// Obtiene la ruta configurada para guardar la documentación, a la ruta se le añadira la carpeta + CarpetaUsu
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <returns></returns>
        private static string GetDirectorioDocumentacionSeparada(string instancia, int? numEmpresa)
        {
            ConfiguracionDocSeparada ConfigDocSeparada = ConfiguracionDocSeparada.GetInstance(instancia);
            string carpeta = ConfigDocSeparada.ObtenerRutaDocumentacion();
            // The separator is added so the company folder joins correctly. With no company, the
            // result still ends in '\'.
            if (!carpeta.EndsWith("\\"))
                carpeta += "\\";
            carpeta += NombreCarpetaUsu(numEmpresa);
            return carpeta;
        }

        /// <summary>
        /// Retorna la carpeta Usu con el numero de empresa
        /// </summary>
        private static string NombreCarpetaUsu(int? numEmpresa)
        {
            // Null, zero and negative numbers give "", so the path stays at the instance level.
            // For example, 5 gives "Usu5\".
            return numEmpresa != null && numEmpresa > 0 ? string.Format("{0}{1}\\", PREFIJO_EMPRESA, numEmpresa) : string.Empty;
        }

        #region Directorios raiz
        /// <summary>
        /// Devuelve el directorio siempre terminado en carácter '\'
        /// </summary>
        public static string DirectorioPlanJuridico(string instancia)
        {
            // Se ha creado para que funcionara el switcheo de bases de datos con el multiusuario
            // Si numEmpresa es nulo no se concatena nada a la ruta
            return DirectorioPlanJuridico(instancia, null);
        }
        /// <summary>
        /// Devuelve la ruta base y si el usuario es multiusuario añade la última carpeta usuario
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <returns></returns>
        public static string DirectorioPlanJuridico(string instancia, int? numEmpresa = null)
        {
            // Cloud takes priority over separate documentation, which takes priority over the
            // local layout.
            if (CloudClienteServidor)
                return GetDirectorioOneDrive(instancia, numEmpresa);
            else if (DocumentacionSeparada(instancia))
                return GetDirectorioDocumentacionSeparada(instancia, numEmpresa);
            else
                return directorioPlanJuridico + (String.IsNullOrEmpty(instancia) ? "" : String.Format("{0}\\", instancia)) + NombreCarpetaUsu(numEmpresa);
        }
        /// <summary>
        /// Devuelve el directorio siempre terminado en carácter '\'
        /// </summary>
        public static string DirectorioPlanJuridico()
        {
            return directorioPlanJuridico;
        }

        public static string DirectorioWelleToCorreo()
        {
            return Path.Combine(directorioPlanJuridico, "Correo\\");
        }

        /// <summary>
        /// Comprueba si el directorio de PlaJus SQL es el servidor, comprueba donde está el PlaJuSql.exe y si es el cliente lo asigna correctamente
        /// </summary>
        public static string directorioLocalCorreo { get; set; }


        public static string directorioLocalPlaJuSql
        {
            get
            {
                // This requires directorioLocalCorreo to be set, which leerConfiguracion does. A
                // parent folder holding PlaJuSql.exe wins only when it differs from the base
                // folder.
                string directorioPadre = Directory.GetParent(directorioLocalCorreo).FullName + "\\";
                if (!directorioPadre.Equals(directorioPlanJuridico, StringComparison.CurrentCultureIgnoreCase) && File.Exists(Path.Combine(directorioPadre, "PlaJuSql.exe")))
                    return directorioPadre;
                else
                    return directorioPlanJuridico;
            }
        }
        public static string rutaPlanAppSettings { get; set; }


        /// <summary>
        /// Si el fichero se ha ejecutado sin tener entorno
        /// de ventanas, esto quiere decir que se ha ejecutado
        /// desde consola por lotes, Asp.Net, etc. Por lo tanto no
        /// se debe usar la interfaz gráfica.
        /// </summary>
        public static bool esEscritorio
        {
            get
            {
                // The entry assembly is null when managed code is hosted by an unmanaged process
                // such as ASP.NET.
                return Assembly.GetEntryAssembly() != null;
            }
        }

        public static bool esServidor
        {
            get
            {
                // The machine counts as the server only when the base folder is local, not a UNC
                // path, and contains this process's mail folder. For example, base "C:\Plan\" and
                // "C:\Plan\Correo" gives true.
                return !directorioPlanJuridico.StartsWith(@"\\") && directorioLocalCorreo.ToLower().StartsWith(directorioPlanJuridico.ToLower());
            }
        }
        public static bool esCliente
        {
            get
            {
                return !esServidor;
            }
        }
        public static bool permitirEjecutarServicios
        {
            get
            {
                // Clients may run services only when the setting is "true", compared without
                // regard to case.
                return esServidor || (ConfigurationManager.AppSettings["ejecutarServiciosEnCliente"] + string.Empty).ToLower() == "true";
            }
        }
        /// <summary>
        /// Devuelve la ruta para un directorio relativo a la publicación de Asp.Net.
        /// Asigna la ruta automaticamente en Global.asax.cs
        /// </summary>
        public static string directorioPlanWeb { get; set; }
        /// <summary>
        /// Obtiene la clave maestra para los proveedores rellenándolo desde
        /// el archivo de proyecto de Asp.Net
        /// </summary>
        public static string claveMaestra { get; set; }

        public static bool multipleEmpresa { get; set; }

        /// <summary>
        /// Si es un CRM y es la base advCloud.
        /// </summary>
        public static bool CloudClienteServidor { get => Dbconfig.bdcloud; }


        /// <summary>
        /// Indica que se utiliza la API de OneDrive si está en la base de datos cloud + appSettings a 1 + .. o si es base cloud y no es escritorio (Se debe de crear una base de datos cloud quanto esta disponible la App de Escritorio)
        /// </summary>
        public static bool ApiOneDrive { get => (esEscritorio && ((ConfigurationManager.AppSettings["ApiOneDrive"] + string.Empty).ToLower() == "1") && Dbconfig.bdcloud) || (!esEscritorio && CloudClienteServidor); }

        public static bool UsarSeleccionPathMN { get => (ConfigurationManager.AppSettings["UsarSeleccionPathMN"] + string.Empty).ToLower() == "1"; }

        public static bool versionColectivos { get; set; }
        public static version versionPrograma { get; set; }
        public static modalidad modalidadPrograma { get; set; }
        /// <summary> Versión del usuario Cloud que ha iniciado sesión </summary>
        public static string VersionUsuarioCloud { get; set; }
        /// <summary> Instancia de la base de datos con la que se trabaja </summary>
        public static string instanciaActual { get; set; }
        /// <summary> Sufijo que se añade al correo del usuario para formar su login de base de datos Cloud </summary>
        public static string SufijoLoginAzure => ConfigurationManager.AppSettings["SufijoLoginAzure"] + string.Empty;
        public static string EliminarSufijoLoginAzure(string usuario)
        {
            if (!string.IsNullOrEmpty(usuario) && !string.IsNullOrEmpty(SufijoLoginAzure) && usuario.EndsWith(SufijoLoginAzure))
                return usuario.Substring(0, usuario.Length - SufijoLoginAzure.Length);
            return usuario;
        }
        /// <summary> Indica si la instancia está marcada como beta </summary>
        public static bool esBetaMN(string instancia)
        {
            return CloudClienteServidor && (Factorias.Servicios.ServicioComun.obtenerConfiguracion<bool?>(instancia, "general", "BetaMN") ?? false);
        }
        /// <summary>
        /// Devuelve la versión del ejecutable
        /// </summary>
        public static string InfoVersion { get; set; }

        public static DbProviderFactory ProviderFactory { get { return DbProviderFactories.GetFactory(dll); } }
        public static bool firmaCorreoUseSimpleName { get { return ConfigurationManager.AppSettings["firmaCorreoUseSimpleName"] == "1"; } }
        public static bool ShowHelpOpenFileCorreo { get { return ConfigurationManager.AppSettings["ShowHelpOpenFileCorreo"] == "1"; } }

        /// <summary>
        /// Indica si activa la ficha de expediente net
        /// </summary>
        public static bool EditarFichaNET(string instancia) { return EtiquetasIni.vistanet == "1"; }

        /// <summary>
        /// Activa ventanas de facturación nuevas
        /// </summary>
        public static bool FacturacionDELPHI { get { return ConfigurationManager.AppSettings["FacturacionDELPHI"] == "1"; } }

        /// <summary>
        /// Si está a 1 activa la seleccion en grids mediante el control ctrl
        /// </summary>
        public static bool ActivarSeleccionMultiple { get { return ConfigurationManager.AppSettings["ActivarSeleccionMultiple"] == "1"; } }

        /// <summary>
        /// Si está a 1 las etiquetas de los campos se muestran en ProblemasVisionColor para que se lean mejor
        /// </summary>
        public static bool ProblemasVision { get { return ConfigurationManager.AppSettings["ProblemasVision"] == "1"; } }

        /// <summary>
        /// Color de las etiquetas con ProblemasVision (nombre o #RRGGBB); negro si no se indica
        /// </summary>
        public static System.Drawing.Color ProblemasVisionColor
        {
            get
            {
                string value = ConfigurationManager.AppSettings["ProblemasVisionColor"];
                return string.IsNullOrEmpty(value) ? System.Drawing.Color.Black : System.Drawing.ColorTranslator.FromHtml(value);
            }
        }

        /// <summary>
        /// Indica que el proyecto se está ejecutando con ServicioCloud, la cadena del service es advCloud
        /// </summary>
        public static bool ServicioCloud
        {
            get
            {
                string value = ConfigurationManager.AppSettings["multipleEmpresa"];
                // This reads the "multipleEmpresa" key. Boolean.Parse throws on anything but true
                // or false in any case, so "1" throws.
                return value != null && Boolean.Parse(value);
            }
        }
        /// <summary>
        /// Solo se utiliza en la funcion CloudClienteServidorDesactivado(), si es el fichero ejecutado está a true, no se desactivará el servicio cloud
        /// </summary>
        public static bool ModoDebug
        {
            get
            {
                string value = ConfigurationManager.AppSettings["modoDebug"];
                // Same rule as above: "1" throws FormatException.
                return value != null && bool.Parse(value);
            }
        }

        public static bool ModoDesarrollo
        {
            get
            {
                return ConfigurationManager.AppSettings["ModoDesarrollo"] == "1";
            }
        }

        /// <summary>
        /// Indica si está a true, se ocultarán los bordes en la ventana de ficha de expediente web nueva
        /// </summary>
        public static bool OcultarBordesFicha { get { return ConfigurationManager.AppSettings["OcultarBordesFicha"] == "1"; } }

        public static bool PermitirMultiplesEjecuciones
        {
            get => ConfigurationManager.AppSettings["PermitirMultiplesEjecuciones"] == "1";
        }
        public static bool PlantillasUsarInterop
        {
            get
            {
                return ConfigurationManager.AppSettings["PlantillasUsarInterop"] == "1";
            }
        }
        public static string DireccionCloud
        {
            get
            {
                return ConfigurationManager.AppSettings["DireccionCloud"];
            }
        }



        #endregion

        #region Configuración de la aplicación

        internal static string NombreProcesoBD
        {
            get
            {
                // Si no se ha inicializado el sistema el nombre del proceso es el del ejecutable (Importante para herramientas como Update)
                if (_NombreProcesoBD == null)
                    _NombreProcesoBD = Path.GetFileNameWithoutExtension(Application.ExecutablePath);
                return _NombreProcesoBD;
            }
        }

        public static string nombreAplicacion { get; set; }
        public static string nombreDistribuidora { get; set; }

        /// <summary>
        /// Devuelve el nombre del fichero de la imagen en html.
        /// Se rellena en el load del web.config de la aplicación
        /// </summary>
        public static string logo { get; set; }

        /// <summary>
        /// Devuelve el nombre del fichero de la imagen en html.
        /// Se rellena en el load del web.config de la aplicación
        /// </summary>
        public static string logomobile { get; set; }

        /// <summary>
        /// Ruta del favicon de la aplicación por defecto es ~/Imagenes/Iconos/favicon2.ico
        /// </summary>
        public static string rutaFavicon { get; set; }

        /// <summary>
        /// Ruta del PDF con el acuerdo de licencia. Se rellena en el web.config
        /// </summary>
        public static string urlAcuerdoLicencia { get; set; }

        /// <summary>
        /// Ruta a la web desde donde se descargan los parches
        /// </summary>
        public static string webSoporte { get; set; }

        /// <summary>
        /// Devuelve el número de licencias que debe crear la tabla "planjuridicohtml" al registrar.
        /// </summary>
        public static int numeroLicenciasAlRegistrar
        {
            get
            {
                // A collectives version registers 1 licence, and other versions register 3.
                return versionColectivos ? 1 : 3;
            }
        }

        /// <summary>
        /// Devuelve la carpeta donde se almacenaran los correos para los leads
        /// </summary>
        public static string directorioClientesActualizados { get; set; }

        /// <summary>
        /// Número de operador de clientes actualizados
        /// </summary>
        public static int operadorClientesActualizados { get; set; }

        /// <summary>
        /// Codigo de operador de software crm
        /// </summary>
        public static int operadorSoftwareCrm { get; set; }

        /// <summary>
        /// Devuelve la clave para no pedir contraseña al loguearse en el CRM
        /// </summary>
        public static string noPedirContrasena { get; set; }

        /// <summary>
        /// Clave de registro para la tabla codigosregistro
        /// </summary>
        public static string claveRegistro { get; set; }

        #region Configuraciones cliente
        public static bool ALOHA { get; set; }
        public static bool QUADABEX { get; set; }
        /// <summary>
        /// Tipo específico de VELNONIXSE
        /// </summary>
        public static bool VELNONIX { get; set; }
        public static bool MIRATO { get; set; }
        public static bool VALLADOR { get; set; }
        public static bool TORVEVEL { get; set; }
        public static bool TELNORIA { get; set; }
        public static bool PINTADO { get; set; }
        public static bool AyG { get; set; }
        /// <summary>
        /// Máxima longitud de una URI de internet. Valor por defecto es 2028. En WelleToweb/web.config se
        /// fuerza el valor 32000, pero sigue sin funcionar en Chrome y Edge. Con IExplorer11 solo si tienes un PC
        /// de más de 4GB de RAM, y aún así peta en muchos PC. Dejarlo a 2028 por ahora hasta que mejore el rendimiento.
        /// </summary>
        public static int MAX_URI_LENGTH { get; set; }
        public static bool mostrarPopInfoAgenda { get; set; }
        public static string CssSkin { get; set; }
        public static bool BELRATOR { get; set; }
        public static bool BrabeRio { get => EtiquetasIni.BrabeRio == "1"; }
        public static bool DORNETEC { get; set; }
        public static bool DIKEI { get; set; }
        public static bool PREVENCIO_QUATRE_ILLES { get; set; }
        public static bool MELVOLIO { get; set; }
        public static bool WELLANIA { get; set; }
        public static bool SYRAVO { get => ConfigurationManager.AppSettings["firmaConNaturalsign"] == "1"; }
        public static bool VELVORIX { get => ConfigurationManager.AppSettings["VelvoRix"] == "1"; }
        #endregion
        #endregion

        #region Configuración de la web
        private const string PREFIJO_EMPRESA = "Usu";

        /// <summary>
        /// Obtiene las configuraciones en la tabla "confwelletoweb".
        /// </summary>
        /// <param name="instancia"></param>
        /// <returns></returns>
        public static confwelletoweb getConfiguracionWeb(string instancia)
        {
            // The lock serialises the load check and the load, so each instance's table is read
            // once. The return reads the dictionary after the lock is released.
            lock (configuracionWeb)
            {
                cargarParametrosTablaConfiguracionWelleToWeb(instancia);
            }
            // Throws KeyNotFoundException if the load failed before Add.
            return configuracionWeb[instancia];
        }
        #endregion
        #region Comprobaciones de versión
        public static string IMAPMeses => proveedorConfiguracion.IMAPMeses;
        public static bool esVersionCRM()
        {
            return esVersionCRM(versionPrograma);
        }
        public static bool esVersionCRM(version version)
        {
            return version == version.CRMgenerico || version == version.CRMingenieros || version == version.CRMclinicas || version == version.CRMarquitectos
                || version == version.CRMONG || version == version.CRMconsulting || version == version.CRMformacion || version == version.CRMguarderías
                || version == version.CRModontólogos || version == version.CRMginecólogos || version == version.CRMpediatras
                || version == version.CRMERP || version == version.CRMDistribución || version == version.CRMseguros || version == version.CRMServiciosYMantenimiento
                || version == version.CRMlimpiezas || version == version.CRMOftalmólogos || version == version.CRMResidencias
                || version == version.CRMAuditorías || version == version.CRMVeterinarias;
        }

        public static bool esVersionClinica(version version)
        {
            return version == version.CRMclinicas || version == version.CRModontólogos
            || version == version.CRMginecólogos || version == version.CRMpediatras || version == version.CRMOftalmólogos;
        }

        public static bool esVersionConLexnet(config configuracion)
        {
            return tiposLexnetActivados(configuracion).Contains(PropiedadesLexnet.tipoModulo.Lexnet);
        }

        public static List<PropiedadesLexnet.tipoModulo> tiposLexnetActivados(config configuracion)
        {
            List<PropiedadesLexnet.tipoModulo> lista = new List<PropiedadesLexnet.tipoModulo>();
            // On the desktop, modules are offered only if LexNET.exe sits next to the program. A
            // null configuration gives an empty list.
            if (!esEscritorio || File.Exists(Path.Combine(directorioLocalCorreo, "LexNET.exe")))
            {
                if (configuracion?.bVerLexnet ?? false)
                    lista.Add(PropiedadesLexnet.tipoModulo.Lexnet);
                if (configuracion?.bVerAvantius ?? false)
                    lista.Add(PropiedadesLexnet.tipoModulo.Avantius);
                if (configuracion?.bVerVereda ?? false)
                    lista.Add(PropiedadesLexnet.tipoModulo.Vereda);
                if (configuracion?.bVerJustiziaSIP ?? false)
                    lista.Add(PropiedadesLexnet.tipoModulo.JustiziaSIP);
            }
            return lista;
        }

        public static bool esVersionConEmailer()
        {
            // This depends only on Emailer.exe being in the mail folder.
            return File.Exists(Path.Combine(directorioLocalCorreo, "Emailer.exe"));
        }

        public static configgenerales getConfiggenerales(string instancia)
        {
            instancia = instancia ?? string.Empty;
            // Caching is per instance, and null shares the "" entry. Entries are never refreshed,
            // so table changes need a restart.
            lock (cacheconfiggenerales)
            {
                if (!cacheconfiggenerales.ContainsKey(instancia))
                    cacheconfiggenerales[instancia] = (Factorias.Servicios.ServicioComun.obtenerConfiguracionesGenerales(instancia));
            }
            return cacheconfiggenerales[instancia];
        }
        public static ETipoRuta TipoRutaDefecto(string instancia)
        {
            return getConfiggenerales(instancia).tipoRutaDefecto;
        }

        /// <summary>
        /// Carpeta de los adjuntos de la empresa con el tipo de ruta por defecto.
        /// </summary>
        public static string RutaAdjuntos(string instancia, int numEmpresa, Modelo.MicrosoftGraph.Context.MNGraphContext context = null)
        {
            return directorio(instancia, numEmpresa, tipoDirectorio.Adjuntos, TipoRutaDefecto(instancia));
        }

        public const string MSG_SIN_EMAILER = "Es necesario el módulo Emailer para el envío de campaña mailing.\nPonte en contacto con nosotros en el 900000000.";
        #endregion

        #region Directorios secundarios

        /// <summary>
        /// Ruta de los directorios de Servidor. Siempre acaba en '\'.
        /// Compatibles con CloudClienteServidor.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="origen"></param>
        /// <param name="tipoRuta"></param>
        /// <returns></returns>
        public static string directorio(string instancia, int numEmpresa, string origen, ETipoRuta tipoRuta)
        {
            return directorio(instancia, numEmpresa, Factorias.Servicios.ServicioAdjuntos.obtenerTipoCarpeta(origen), tipoRuta);
        }
        public static string directorio(string instancia, int numEmpresa, tipoDirectorio tipo, ETipoRuta tipoRuta)
        {
            // Links have no folder, and the empty result signals that. Mail attachments ignore the
            // company and the route type.
            if (tipo == tipoDirectorio.Links)
                return string.Empty;
            else if (tipo == tipoDirectorio.AdjuntosCorreo)
                return directorioMail(instancia);
            else
            {
                string carpeta = Factorias.Servicios.ServicioAdjuntos.obtenerNombreCarpeta(tipo, tipoRuta);
                // The separator is added only for a non-empty name, so an empty folder name
                // returns the company folder itself.
                if (!string.IsNullOrEmpty(carpeta))
                    carpeta += "\\";
                return DirectorioPlanJuridico(instancia, numEmpresa) + carpeta;
            }
        }

        /// <summary>
        /// Compatible con CloudClienteServidor.
        /// </summary>
        private static string directorioBaseMail(string instancia)
        {
            // A DirectorioBaseMail setting overrides the instance layout and is returned as
            // written, so it must end in '\'.
            if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["DirectorioBaseMail"]))
                return ConfigurationManager.AppSettings["DirectorioBaseMail"];
            else
                return DirectorioPlanJuridico(instancia) + "Mail\\";
        }

        public static string directorioMail(string instancia) => directorioBaseMail(instancia) + "Adjuntos\\";
        public static string directorioAccesoCliente(string instancia) => directorioMail(instancia) + "AccesoCliente\\";
        public static string directorioLogo(string instancia) => DirectorioPlanJuridico(instancia) + "Logo\\";
        public static string directorioIntranet(string instancia) => directorioBaseMail(instancia) + "Intranet\\";
        public static string directorioPlantillas(string instancia) => DirectorioPlanJuridico(instancia) + @"Plantillas\Intranet\";
        /// <summary>
        /// This result has no trailing separator, unlike its neighbours.
        /// </summary>
        public static string directorioCuadroMando(string instancia) => directorioBaseMail(instancia) + @"CuadroMando";


        public static string directorioBasesIni()
        {
            // This uses the base folder without instance or company.
            return DirectorioPlanJuridico() + "BasesIni" + '\\';
        }
        public static string directorioFormularios(string instancia)
        {
            // Los formularios se van a guardar en rutaHTML.
            return DirectorioPlanJuridico(instancia) + "DocPlant\\Formularios";
        }

        /// <summary>
        /// Compatible con CloudClienteServidor.
        /// </summary>
        public static string directorioPlantillasCRM(string instancia)
        {
            return DirectorioPlanJuridico(instancia) + @"DocPlant";
        }

        public static string directorioPlantillasRTF(string instancia)
        {
            return DirectorioPlanJuridico(instancia) + @"DocPlant2";
        }

        public static string directorioMailPlantillas(string instancia)
        {
            return DirectorioPlanJuridico(instancia) + @"Mail\Plantillas\Adjuntos\";
        }
        /// <summary>
        /// Compatible con CloudClienteServidor.
        /// </summary>
        public static string rutaLogoFacturas(string instancia, int numEmpresa)
        {
            // Company 0 or less gives no suffix. For example, 3 gives
            // "Facturas\img_logo_facturas3.png".
            return directorioBaseMail(instancia) + string.Format(@"Facturas\img_logo_facturas{0}.png", numEmpresa > 0 ? numEmpresa.ToString() : "");
        }
        /// <summary>
        /// Compatible con CloudClienteServidor.
        /// </summary>
        public static string rutaLogoEmpresa(string instancia, int numEmpresa)
        {
            return directorioBaseMail(instancia) + string.Format(@"Logos\img_logo_empresa{0}.png", numEmpresa > 0 ? numEmpresa.ToString() : "");
        }
        /// <summary>
        /// Compatible con CloudClienteServidor.
        /// </summary>
        public static string rutaLogoEmpresaCircular(string instancia, int numEmpresa)
        {
            return directorioBaseMail(instancia) + string.Format(@"Logos\img_logo_empresa_circle{0}.png", numEmpresa > 0 ? numEmpresa.ToString() : "");
        }

        /// <summary>
        /// Compatible con CloudClienteServidor.
        /// </summary>
        public static string directorioPaginaPersonalizada(string instancia)
        {
            return DirectorioPlanJuridico(instancia) + "Mail\\PaginaPersonalizada\\";
        }
        #endregion

        #region Cadena de conexión

        private static string getCadenaInstancia(string instancia, DominiosCloud dominios = null)
        {
            string instanciaBD;
            
            
            // Precomputed cloud domains are used only when both subdomain and port are present.
            // Otherwise the instance comes from Dbconfig, and the instancia argument is ignored.
            if (dominios != null && !string.IsNullOrWhiteSpace(dominios.SubdominioBd) && dominios.Puerto > 0)
            {
                String dn = Modelo.CloudClienteServidor.AuxCloudClienteServidor.CalcularDnCloud(dominios.SubdominioBd);
                return $"{dn},{dominios.Puerto}";
            }
            else
            {
                instanciaBD = Dbconfig.instanciaBD;
                // The port is stored as text, and "0" means "use the default". For example, "srv"
                // with port "1500" gives "srv,1500".
                if (Dbconfig.puertoBD != "0")
                    instanciaBD += "," + Dbconfig.puertoBD;

                return instanciaBD;
            }
        }

        /// <summary>
        /// Obtiene la cadena de conexión de la BD con el nombre de la BD que se le pasa.
        /// </summary>
        public static string getConexionBD(string instancia, string nombreBD, int? ConnectionTimeout = null, DominiosCloud dominios = null)
        {
            // Both placeholders must appear in the template. A missing one leaves the string
            // unchanged without any error.
            string conexion = conexionComun.Replace("(Empresa)", nombreBD).Replace("(Instancia)", getCadenaInstancia(instancia, dominios));
            if (ConnectionTimeout != null)
            {
                // The builder is used only when a timeout is given, so the usual path keeps the
                // template's exact text.
                SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(conexion);
                sb.ConnectTimeout = ConnectionTimeout.Value;
                conexion = sb.ConnectionString;
            }
            return conexion;
        }

        /// <summary>
        /// Obtiene la cadena de conexión de la BD 'master'
        /// </summary>
        public static string getConexionMaster()
        {
            // A null instance is fine here, because the Dbconfig instance is used.
            return getConexionBD(null, "master");
        }

        /// <summary>
        /// Obtiene la cadena de conexión de la BD de la tupla que se le pasa.
        /// </summary>
        public static string getConexion(TuplaBD bd)
        {
            // A common-database tuple ignores numEmpresa.
            if (bd.esAdvabocom)
                return getConexionTablaComun(bd.instancia);
            else
                return getConexionEmpresa(bd.instancia, bd.numEmpresa);
        }

        /// <summary>
        /// Obtiene la cadena de conexión de la tabla común.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="dominios">Si va en Cloud pasamos los dominios precalculados. Si no lo cogerá el ObtenerConfiguracion</param>
        /// <returns></returns>
        public static string getConexionTablaComun(string instancia, DominiosCloud dominios = null)
        {
            // The database name is prefixed with the instance name. For example, "abc" gives
            // "abcadvAboCom", and a null instance gives "advAboCom".
            return getConexionBD(instancia, instancia + "advAboCom", dominios: dominios);
        }

        /// <summary>
        /// Obtiene la cadena de conexión de la BD de la empresa que se le pasa.
        /// </summary>
        public static string getConexionEmpresa(string instancia, int empresa)
        {
            // For example, instance "abc", company 3 gives "abcadvAboUsu3".
            return getConexionBD(instancia, instancia + "advAboUsu" + empresa.ToString());
        }

        /// <summary>
        /// Obtiene una conexión de un módulo independiente del CRM en función del nombre de la instancia y del modulo
        /// Advance_instancia/CRMNombreinstancia3
        /// </summary>
        public static string getConexionModuloIndependiente(string instancia, moduloIndependiente modulo)
        {
            // The enum name is inserted as text. For example, "abc" with Aranceles gives
            // "abcadvAranceles".
            return getConexionBD(instancia, $"{instancia}adv{modulo}");
        }

        public static string getConexionDW(string instancia)
        {
            // This database name is never prefixed with the instance, unlike the others.
            return getConexionBD(instancia, "advAboDatos");
        }

        public static string getCadenaConexion(string instancia, int numEmpresa)
        {
            // Company 0 means the common database, not a company database.
            return numEmpresa == 0 ? getConexionTablaComun(instancia) : getConexionEmpresa(instancia, numEmpresa);
        }
        public static string getNombreBDModuloIndependiente(moduloIndependiente modulo)
        {
            return string.Format("adv{0}", modulo);
        }
        /// <summary>
        /// Windows authentication needs the template to contain exactly "User
        /// ID=(Usuario);Password=(Contrasena);". Otherwise the placeholders stay in the string.
        /// </summary>
        private static string sustituirValores(string cadena, string contrasenaBD, string usuarioBD, bool autenticacionWindows)
        {
            if (autenticacionWindows)
                return cadena.Replace("User ID=(Usuario);Password=(Contrasena);", "Integrated Security=SSPI;");
            else
                return cadena.Replace("(Contrasena)", contrasenaBD).Replace("(Usuario)", usuarioBD);
        }
        private static void obtenerVersionPrograma()
        {
            // These flags are checked in this order, so the first match wins when several are set.
            if (EtiquetasIni.ver3dat == "1")
                versionPrograma = version.procuradores;
            else if (EtiquetasIni.ver8dat == "1" || EtiquetasIni.ver9dat == "1")
                versionPrograma = version.asesores;
            else if (EtiquetasIni.verConsdat == "1")
                versionPrograma = version.CRMconsulting;
            else if (EtiquetasIni.verCRMdat == "1")
            {
                // codigoVersion packs two digits: tens pick the sector and units pick the tier.
                // For example, 423 / 10 = 42 (clinics) and 423 % 10 = 3 (one).
                switch (EtiquetasIni.codigoVersion / 10)
                {
                    case 40: versionPrograma = version.CRMingenieros; break;
                    case 41: versionPrograma = version.CRMarquitectos; break;
                    case 42: versionPrograma = version.CRMclinicas; break;
                    case 43: versionPrograma = version.CRMlimpiezas; break;
                    case 44: versionPrograma = version.CRMseguros; break;
                    case 45: versionPrograma = version.CRMformacion; break;
                    case 46: versionPrograma = version.CRMVeterinarias; break;
                    // Codes 47 and 55 both map to the same version. They differ only in the
                    // VALLADOR flag.
                    case 47: versionPrograma = version.CRMONG; VALLADOR = true; break;
                    case 48: versionPrograma = version.CRMguarderías; break;
                    case 49: versionPrograma = version.CRModontólogos; break;
                    case 50: versionPrograma = version.CRMginecólogos; break;
                    case 51: versionPrograma = version.CRMpediatras; break;
                    case 52: versionPrograma = version.CRMServiciosYMantenimiento; break;
                    case 53: versionPrograma = version.CRMDistribución; break;
                    case 54: versionPrograma = version.CRMERP; break;
                    case 55: versionPrograma = version.CRMONG; VALLADOR = false; break;
                    case 56: versionPrograma = version.CRMOftalmólogos; break;
                    case 57: versionPrograma = version.CRMResidencias; break;
                    case 58: versionPrograma = version.CRMAuditorías; break;
                    // Unknown tens fall back to the generic CRM. The units switch still runs.
                    default: versionPrograma = version.CRMgenerico; break;
                }
                switch (EtiquetasIni.codigoVersion % 10)
                {
                    case 1: modalidadPrograma = modalidad.advance; break;
                    case 2: modalidadPrograma = modalidad.premium; break;
                    case 3: modalidadPrograma = modalidad.one; break;
                    case 4: modalidadPrograma = modalidad.latamadvance; break;
                    case 5: modalidadPrograma = modalidad.latampremium; break;
                    case 6: modalidadPrograma = modalidad.enterprise; break;
                    case 7: modalidadPrograma = modalidad.freemium; break;
                    // Tier 0, 8 and 9 give advance, the same as 1.
                    default: modalidadPrograma = modalidad.advance; break;
                }
            }
            else
                versionPrograma = version.abogados;
        }
        /// <summary>
        /// Devuelve true si la versión de crm es la de WelleTo
        /// </summary>
        public static bool WelleToCRM
        {
            get
            {
                // Está comprobación es más segura porque la empresa de servicios va a dejar de utilizar crmmn0, para utilizar crmmnSQL.
                // Con esto si seguiran funcionando las cuentas que apuntan a crmmn0, porque no van a tener activado la WelleToCRM
                // Ya que es imposible tener a la vez crmmn0 y crmmnSQL en el programa (utilizando etiqueta bBAquirior3 en plajus.ini en red)
                return Dbconfig.instanciaBD.IndexOf("crmmn0", StringComparison.CurrentCultureIgnoreCase) >= 0 &&  !Dbconfig.instanciaBD.EndsWith("sqlcrmmn", StringComparison.CurrentCultureIgnoreCase);
            }
        }
        #endregion

        #region Variables privadas
        private static Dictionary<string, confwelletoweb> configuracionWeb = new Dictionary<string, confwelletoweb>();

        private static string directorioPlanJuridico;
        private static string conexionComun;
        private static IProveedorConfiguracion proveedorConfiguracion;
        private static Dictionary<string, configgenerales> cacheconfiggenerales = new Dictionary<string, configgenerales>();
        public const int NUM_EMPRESA_WELLETO_CRM = 2;

        private static string _NombreProcesoBD = null;
        #endregion
        #region Manipular AppSettings
        public static T getVariableAppSettings<T>(string name, T defaultValue)
        {
            string value = ConfigurationManager.AppSettings[name];
            if (!string.IsNullOrEmpty(value))
            {
                Type tipo = typeof(T);
                // For bool, only "1", "true" and "True" count as true, and any other text is
                // false. Other types go through Convert.ChangeType and throw on bad text.
                if (tipo == typeof(bool))
                {
                    switch (value) // Esto para que sea compatible directamente con otras versiones del app.config
                    {
                        case "1":
                        case "true":
                        case "True":
                            {
                                value = "true";
                                break;
                            }
                        default:
                            {
                                value = "false";
                                break;
                            }
                    }
                }
                return (T)(Convert.ChangeType(value, tipo));
            }
            else
            {
                // A missing or empty key returns the default.
                return defaultValue;
            }
        }
        #endregion
        #region configuración dll
        public static string dll { get; private set; }
        #endregion

        #region Tabla "confwelletoweb"
        static ObtenerConfiguracion()
        {
            // This records the version of this library, not of the entry executable.
            InfoVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
        private static string buscarParametroEnTablaConfiguracion(DataTable configuracion, string nombre)
        {
            // The name is concatenated into a DataTable filter, so a quote in the name breaks the
            // expression. Zero matches or duplicate matches both return null.
            DataRow[] col = configuracion.Select("parametro = '" + nombre + "'");
            if (col.Length == 1)
                return col[0]["valor"].ToString();
            else
                return null;
        }


        /// <summary>
        /// A value found in appSettings wins over the table and is migrated. It is written through
        /// cambiarParametro, then removed from appSettings.config, so later reads come from the
        /// table.
        /// </summary>
        private static string leerParametroConfiguracion(string instancia, DataTable configuracion, string nombre)
        {
            // Si el valor viene está en el appSettings, lo borramos de ahí y lo escribimos en configuracion con ese valor
            if (!string.IsNullOrEmpty(proveedorConfiguracion.GetSetting(nombre)))
            {
                String valor = proveedorConfiguracion.GetSetting(nombre);
                // This runs while the cache has no entry for the instance, so cambiarParametro
                // writes only to the table.
                cambiarParametro(instancia, nombre, valor);
                // The file is rewritten once per migrated parameter. It needs directorioPlanWeb to
                // point at the folder holding appSettings.config.
                borrarParametroAppSettings(nombre);
                return valor;
            }
            else
            {
                return buscarParametroEnTablaConfiguracion(configuracion, nombre);
            }
        }

        private static bool estanParametrosCargados(string instancia)
        {
            return configuracionWeb.ContainsKey(instancia);
        }

        private static bool isTrue(string value)
        {
            return value?.ToLower().Trim() == "true";
        }
        /// <summary>
        /// Carga los parámetros predefinidos que no necesitan ni sesión.
        /// Los campos en la tabla "confwelletoweb" no distinguen entre mayúsculas
        /// y minúsculas.
        /// </summary>
        /// <param name="instancia"></param>
        private static void cargarParametrosTablaConfiguracionWelleToWeb(string instancia)
        {
            // Loading happens once per instance. Later changes reach the cache only through
            // cambiarParametro.
            if (estanParametrosCargados(instancia)) return;

            // Each leerParametroConfiguracion call below may migrate an appSettings value into the
            // table, but this DataTable was read before that. The value returned is the migrated
            // one in any case.
            DataTable configuracion = FactoriaDAOs.ComunDAO.obtenerTablaConfiguracionWelleToWeb(instancia);

            confwelletoweb confWeb = new confwelletoweb();
            string val = leerParametroConfiguracion(instancia, configuracion, "URLInicio");

            confWeb.URLInicio = val;

            val = leerParametroConfiguracion(instancia, configuracion, "paginasGrid");
            // An empty value gives 15 rows per page. A non-numeric value throws FormatException.
            confWeb.tamanoPaginasGrid = String.IsNullOrEmpty(val) ? 15 : Convert.ToInt32(val);

            val = leerParametroConfiguracion(instancia, configuracion, "guardarBusquedas");
            // This is the usual flag pattern: only the exact lowercase "true" enables it, and
            // missing, empty or "True" leave it false.
            confWeb.guardarBusquedas = (!String.IsNullOrEmpty(val)) && val == "true" ? true : false;

            val = leerParametroConfiguracion(instancia, configuracion, "permitirAdjuntarFicherosModoCliente");
            // This is an inverted default: a missing or empty value enables the option, and only a
            // value other than "true" disables it.
            confWeb.permitirAdjuntarFicherosModoCliente = String.IsNullOrEmpty(val) || val == "true" ? true : false;

            val = leerParametroConfiguracion(instancia, configuracion, "permitirVerPrecioActuacionesModoCliente");
            confWeb.permitirVerPrecioActuacionesModoCliente = (!String.IsNullOrEmpty(val)) && val == "true" ? true : false;

            val = leerParametroConfiguracion(instancia, configuracion, "cuentaGoogleDocs");
            confWeb.cuentaGoogleDocs = val;

            val = leerParametroConfiguracion(instancia, configuracion, "cuentaSkydrive");
            confWeb.cuentaSkydrive = val;

            val = leerParametroConfiguracion(instancia, configuracion, "contrasenaSkydrive");
            confWeb.contraseñaSkydrive = val;

            val = leerParametroConfiguracion(instancia, configuracion, "verExpedientes");
            // Anything but the exact lowercase "false" enables this, including a missing value.
            confWeb.verExpedientes = String.IsNullOrEmpty(val) || val != "false";

            val = leerParametroConfiguracion(instancia, configuracion, "habilitarGoogleDrive");
            confWeb.habilitarGoogleDrive = (!String.IsNullOrEmpty(val)) && val == "true" ? true : false;


            val = leerParametroConfiguracion(instancia, configuracion, "habilitarSkydrive");
            confWeb.habilitarSkydrive = (!String.IsNullOrEmpty(val)) && val == "true" ? true : false;


            val = leerParametroConfiguracion(instancia, configuracion, "solvedor");
            confWeb.solvedor = (!String.IsNullOrEmpty(val)) && val == "true" ? true : false;

            val = leerParametroConfiguracion(instancia, configuracion, "habilitarEdicionGoogleDocs");
            confWeb.habilitarEdicionGoogleDocs = String.IsNullOrEmpty(val) || val == "true";

            val = leerParametroConfiguracion(instancia, configuracion, "habilitarEdicionSkydrive");
            confWeb.habilitarEdicionSkydrive = (!String.IsNullOrEmpty(val)) && val == "true" ? true : false;

            val = leerParametroConfiguracion(instancia, configuracion, "activarCitaOnline");
            // isTrue ignores case and surrounding spaces, so " TRUE " counts here, unlike the
            // exact-match flags.
            confWeb.activarCitaOnline = (!String.IsNullOrEmpty(val)) && isTrue(val);

            val = leerParametroConfiguracion(instancia, configuracion, "crearCitaTarea");
            confWeb.crearCitaTarea = String.IsNullOrEmpty(val) || isTrue(val);

            val = leerParametroConfiguracion(instancia, configuracion, "crearCitaActuacion");
            confWeb.crearCitaActuacion = (!String.IsNullOrEmpty(val)) && isTrue(val);

            val = leerParametroConfiguracion(instancia, configuracion, "crearClientePotencialCita");
            confWeb.crearClientePotencialCita = (!String.IsNullOrEmpty(val)) && isTrue(val);

            val = leerParametroConfiguracion(instancia, configuracion, "enviarCorreoCitaOnline");
            confWeb.enviarCorreoCitaOnline = (!String.IsNullOrEmpty(val)) && isTrue(val);

            confWeb.destinatarioCitaOnline = leerParametroConfiguracion(instancia, configuracion, "destinatarioCitaOnline");

            val = leerParametroConfiguracion(instancia, configuracion, "iCodOpeCuentaCitaOnline");
            // The -1 is only a starting value. The property is set only when the text is
            // non-empty, and then a failed TryParse stores 0, not -1.
            int valor = -1;
            if (!string.IsNullOrEmpty(val))
            {
                int.TryParse(val, out valor);
                confWeb.iCodOpeCuentaCitaOnline = valor;
            }

            val = leerParametroConfiguracion(instancia, configuracion, "iLineaCuentaCitaOnline");
            valor = -1;
            if (!string.IsNullOrEmpty(val))
            {
                int.TryParse(val, out valor);
                confWeb.iLineaCuentaCitaOnline = valor;
            }

            val = leerParametroConfiguracion(instancia, configuracion, "avisoLegalCitaOnline");
            confWeb.avisoLegalCitaOnline = (!String.IsNullOrEmpty(val)) && val == "true" ? true : false;

            confWeb.URLavisoLegalCitaOnline = leerParametroConfiguracion(instancia, configuracion, "URLavisoLegalCitaOnline");

            int valorNumérico = -1;
            val = leerParametroConfiguracion(instancia, configuracion, "tipoFichaCitaOnline");
            // An empty or non-numeric value gives -1.
            confWeb.tipoFichaCitaOnline = String.IsNullOrEmpty(val) || !int.TryParse(val, out valorNumérico) ? -1 : valorNumérico;

            val = leerParametroConfiguracion(instancia, configuracion, "origenCitaOnline");
            // The default here is 0, not -1 as for the neighbouring numeric settings.
            confWeb.origenCitaOnline = String.IsNullOrEmpty(val) || !int.TryParse(val, out valorNumérico) ? 0 : valorNumérico;

            val = leerParametroConfiguracion(instancia, configuracion, "empresaCitaOnline");
            confWeb.empresaCitaOnline = String.IsNullOrEmpty(val) || !int.TryParse(val, out valorNumérico) ? -1 : valorNumérico;

            confWeb.usuariosCitaOnline = leerParametroConfiguracion(instancia, configuracion, "usuariosCitaOnline");

            val = leerParametroConfiguracion(instancia, configuracion, "editorNotasFuentePredefinida");
            confWeb.editorNotasFuentePredefinida = String.IsNullOrEmpty(val) ? "Arial" : val;

            val = leerParametroConfiguracion(instancia, configuracion, "agendaVentanaPropia");
            confWeb.agendaVentanaPropia = (!String.IsNullOrEmpty(val)) && val == "true" ? true : false;

            val = leerParametroConfiguracion(instancia, configuracion, "correoVentanaPropia");
            confWeb.correoVentanaPropia = (!String.IsNullOrEmpty(val)) && val == "true" ? true : false;

            val = leerParametroConfiguracion(instancia, configuracion, "verResumenExpedientes");
            confWeb.verResumenExpedientes = (!String.IsNullOrEmpty(val)) && val == "true" ? true : false;

            val = leerParametroConfiguracion(instancia, configuracion, "verCuentasAntiguasExpedientes");
            confWeb.verCuentasAntiguasExpedientes = (!String.IsNullOrEmpty(val)) && val == "true" ? true : false;

            val = leerParametroConfiguracion(instancia, configuracion, "verCuentasExpedientes");
            confWeb.verCuentasExpedientes = (!String.IsNullOrEmpty(val)) && val == "true" ? true : false;

            val = leerParametroConfiguracion(instancia, configuracion, "mostrarPopInfoAgenda");
            // Only "0" disables this. A missing parameter (null) leaves it enabled.
            confWeb.mostrarPopInfoAgenda = val != "0";

            val = leerParametroConfiguracion(instancia, configuracion, "verCorreosenDoc");
            confWeb.verCorreosenDoc = (!String.IsNullOrEmpty(val)) && val == "true" ? true : false;

            val = leerParametroConfiguracion(instancia, configuracion, "edicPlantDefecto");
            confWeb.edicPlantDefecto = (!String.IsNullOrEmpty(val)) && val == "true" ? true : false;

            val = leerParametroConfiguracion(instancia, configuracion, "edicPlantFirmado");
            confWeb.edicPlantFirmado = (!String.IsNullOrEmpty(val)) && val == "true" ? true : false;

            val = leerParametroConfiguracion(instancia, configuracion, "mostrarPanelNotasHistorial");
            confWeb.mostrarPanelNotasHistorial = (!String.IsNullOrEmpty(val)) && val == "true" ? true : false;

            val = leerParametroConfiguracion(instancia, configuracion, "mostrarPestanaFirmaActuacion");
            confWeb.mostrarPestanaFirmaActuacion = (!String.IsNullOrEmpty(val)) && val == "true" ? true : false;

            val = leerParametroConfiguracion(instancia, configuracion, "mostrarMsgDocumentacion");
            confWeb.mostrarMsgDocumentacion = val != "0";

            val = leerParametroConfiguracion(instancia, configuracion, "editorDefectoDocs");
            confWeb.editorDefectoDocs = (!String.IsNullOrEmpty(val)) && val == "true" ? true : false;

            val = leerParametroConfiguracion(instancia, configuracion, "mostrarVentanaEnviarYRecibir");
            confWeb.mostrarVentanaEnviarYRecibir = String.IsNullOrEmpty(val) || val == "true";

            val = leerParametroConfiguracion(instancia, configuracion, "formaCobroDefecto");
            confWeb.formaCobroDefecto = val;

            val = leerParametroConfiguracion(instancia, configuracion, "facturaPlantDefecto");
            confWeb.facturaPlantDefecto = val;

            val = leerParametroConfiguracion(instancia, configuracion, "proformaPlantDefecto");
            confWeb.proformaPlantDefecto = val;

            confWeb.sClientePersonalizado = leerParametroConfiguracion(instancia, configuracion, "clientePersonalizado");

            confWeb.RefreshTokenDrive = leerParametroConfiguracion(instancia, configuracion, "RefreshTokenDrive");

            val = leerParametroConfiguracion(instancia, configuracion, "opcionDocsDefecto");
            // The default applies only to null. An empty stored value stays empty.
            confWeb.opcionDocsDefecto = val ?? "google";

            val = leerParametroConfiguracion(instancia, configuracion, "mostrarAyudaWeb");
            confWeb.mostrarAyudaWeb = !string.IsNullOrEmpty(val) && val == "true";

            val = leerParametroConfiguracion(instancia, configuracion, "userAnalytics");
            confWeb.userAnalytics = val ?? "";

            val = leerParametroConfiguracion(instancia, configuracion, "passAnalytics");
            confWeb.passAnalytics = val ?? "";

            val = leerParametroConfiguracion(instancia, configuracion, "nuevaSelContactos");
            // This compares against the capitalised "True". A lowercase "true" leaves it false.
            confWeb.nuevaSelContactos = (!String.IsNullOrEmpty(val)) && val == "True" ? true : false;

            val = leerParametroConfiguracion(instancia, configuracion, "persoUsarPersonalizada");
            confWeb.persoUsarPersonalizada = (!String.IsNullOrEmpty(val)) && val == "true" ? true : false;

            val = leerParametroConfiguracion(instancia, configuracion, "persoEslogan");
            confWeb.persoEslogan = val;

            val = leerParametroConfiguracion(instancia, configuracion, "persoTextoImagenPersonal");
            confWeb.persoTextoImagenPersonal = val;

            val = leerParametroConfiguracion(instancia, configuracion, "persoAcercaDe");
            confWeb.persoAcercaDe = (!String.IsNullOrEmpty(val)) && val == "true" ? true : false;

            val = leerParametroConfiguracion(instancia, configuracion, "persoAcercaDeTitulo1");
            confWeb.persoAcercaDeTitulo1 = val;

            val = leerParametroConfiguracion(instancia, configuracion, "persoAcercaDeTexto1");
            confWeb.persoAcercaDeTexto1 = val;

            val = leerParametroConfiguracion(instancia, configuracion, "persoAcercaDeTitulo2");
            confWeb.persoAcercaDeTitulo2 = val;

            val = leerParametroConfiguracion(instancia, configuracion, "persoAcercaDeTexto2");
            confWeb.persoAcercaDeTexto2 = val;

            val = leerParametroConfiguracion(instancia, configuracion, "persoAcercaDeTitulo3");
            confWeb.persoAcercaDeTitulo3 = val;

            val = leerParametroConfiguracion(instancia, configuracion, "persoAcercaDeTexto3");
            confWeb.persoAcercaDeTexto3 = val;

            val = leerParametroConfiguracion(instancia, configuracion, "persoAcercaDeMasInfo");
            confWeb.persoAcercaDeMasInfo = val;

            val = leerParametroConfiguracion(instancia, configuracion, "persoOpinionesValoraciones");
            confWeb.persoOpinionesValoraciones = (!String.IsNullOrEmpty(val)) && val == "true" ? true : false;

            val = leerParametroConfiguracion(instancia, configuracion, "persoContactaCon");
            confWeb.persoContactaCon = (!String.IsNullOrEmpty(val)) && val == "true" ? true : false;

            val = leerParametroConfiguracion(instancia, configuracion, "persoContactaConCorreo");
            confWeb.persoContactaConCorreo = val;

            val = leerParametroConfiguracion(instancia, configuracion, "persoContactaConDireccion");
            confWeb.persoContactaConDireccion = val;

            val = leerParametroConfiguracion(instancia, configuracion, "persoCrearPotencial");
            confWeb.persoCrearPotencial = (!String.IsNullOrEmpty(val)) && val == "true" ? true : false;

            val = leerParametroConfiguracion(instancia, configuracion, "persoFooter");
            confWeb.persoFooter = (!String.IsNullOrEmpty(val)) && val == "true" ? true : false;

            val = leerParametroConfiguracion(instancia, configuracion, "persoFacebook");
            confWeb.persoFacebook = val;

            val = leerParametroConfiguracion(instancia, configuracion, "persoTwitter");
            confWeb.persoTwitter = val;

            val = leerParametroConfiguracion(instancia, configuracion, "persoGoogle");
            confWeb.persoGoogle = val;

            val = leerParametroConfiguracion(instancia, configuracion, "persoUbicacion");
            confWeb.persoUbicacion = val;

            val = leerParametroConfiguracion(instancia, configuracion, "persoImagenPrincipal");
            confWeb.persoImagenPrincipal = val;

            // Add throws if another thread added the instance meanwhile. The callers shown hold
            // the configuracionWeb lock.
            configuracionWeb.Add(instancia, confWeb);
        }
        #endregion
        public static void leerConfiguracion()
        {
            leerConfiguracion(new ProveedorConfiguracionAppConfig());
        }
        public static void leerConfiguracion(string asignarRutaPrograma)
        {
            leerConfiguracion(new ProveedorConfiguracionAppConfig(), asignarRutaPrograma);
        }
        public static void leerConfiguracion(string asignarRutaPrograma, bool comprobarLicencia)
        {
            leerConfiguracion(new ProveedorConfiguracionAppConfig(), asignarRutaPrograma, comprobarLicencia);
        }
        public static void leerConfiguracion(IProveedorConfiguracion proveedorConfiguracion)
        {
            leerConfiguracion(proveedorConfiguracion, null);
        }
        public static void leerConfiguracion(IProveedorConfiguracion proveedorConfiguracion, string asignarRutaPrograma)
        {
            leerConfiguracion(proveedorConfiguracion, asignarRutaPrograma, true);
        }
        /// <summary>
        /// This is the main loader. It fills the static settings, resolves the base folders, builds
        /// the connection template and works out the edition. It throws after logging when
        /// configuration is invalid.
        /// </summary>
        public static void leerConfiguracion(IProveedorConfiguracion proveedorConfiguracion, string asignarRutaPrograma, bool comprobarLicencia)
        {
            // The provider is stored before the try block, so IMAPMeses and
            // leerParametroConfiguracion use it even if loading fails partway through.
            ObtenerConfiguracion.proveedorConfiguracion = proveedorConfiguracion;

            try
            {
                dll = "System.Data.SqlClient";
                claveMaestra = string.IsNullOrEmpty(proveedorConfiguracion.claveMaestra) ? "" : proveedorConfiguracion.claveMaestra;
                multipleEmpresa = !string.IsNullOrEmpty(proveedorConfiguracion.multipleEmpresa) && proveedorConfiguracion.multipleEmpresa == "true";
                versionColectivos = !string.IsNullOrEmpty(proveedorConfiguracion.versionColectivos) && proveedorConfiguracion.versionColectivos == "true";
                if (string.IsNullOrEmpty(proveedorConfiguracion.nombreAplicacion))
                    nombreAplicacion = "WelleTo Cloud";
                else
                    nombreAplicacion = proveedorConfiguracion.nombreAplicacion;
                if (string.IsNullOrEmpty(proveedorConfiguracion.nombreDistribuidora))
                    nombreDistribuidora = "WelleTo";
                else
                    nombreDistribuidora = proveedorConfiguracion.nombreDistribuidora;
                if (string.IsNullOrEmpty(proveedorConfiguracion.logo))
                    logo = "cabecera.png";
                else
                    logo = proveedorConfiguracion.logo;
                if (string.IsNullOrEmpty(proveedorConfiguracion.logomobile))
                    logomobile = "logomobile.png";
                else
                    logomobile = proveedorConfiguracion.logomobile;
                if (string.IsNullOrEmpty(proveedorConfiguracion.webSoporte))
                    webSoporte = "http://www.software.example/soporte.asp";
                else
                    webSoporte = proveedorConfiguracion.webSoporte;
                if (string.IsNullOrEmpty(proveedorConfiguracion.rutaFavicon))
                    rutaFavicon = "~/Imagenes/Iconos/favicon2.ico";
                else
                    rutaFavicon = proveedorConfiguracion.rutaFavicon;
                urlAcuerdoLicencia = proveedorConfiguracion.urlAcuerdoLicencia;
                noPedirContrasena = proveedorConfiguracion.noPedirContrasena;
                directorioClientesActualizados = proveedorConfiguracion.directorioClientesActualizados;
                // An empty setting maps to -1. A non-numeric value throws FormatException, which
                // is logged and rethrown below.
                operadorClientesActualizados = string.IsNullOrEmpty(proveedorConfiguracion.operadorClientesActualizados) ? -1 : Convert.ToInt32(proveedorConfiguracion.operadorClientesActualizados);
                operadorSoftwareCrm = string.IsNullOrEmpty(proveedorConfiguracion.operadorSoftwareCrm) ? -1 : Convert.ToInt32(proveedorConfiguracion.operadorSoftwareCrm);
                QUADABEX = proveedorConfiguracion.QUADABEX == "1";
                VELNONIX = proveedorConfiguracion.VELNONIX == "1";
                MIRATO = proveedorConfiguracion.MIRATO == "1";
                TELNORIA = proveedorConfiguracion.TELNORIA == "1";
                PINTADO = proveedorConfiguracion.PINTADO == "1";
                AyG = proveedorConfiguracion.AyG == "1";
                BELRATOR = proveedorConfiguracion.BELRATOR == "1";
                DORNETEC = proveedorConfiguracion.DORNETEC == "1";
                MELVOLIO = proveedorConfiguracion.MELVOLIO == "1";
                WELLANIA = proveedorConfiguracion.WELLANIA == "1";
                int max;
                // MAX_URI_LENGTH is assigned only when the setting parses. Otherwise it keeps its
                // current value, which starts at 0.
                if (Int32.TryParse(proveedorConfiguracion.MAX_URI_LENGTH, out max))
                    MAX_URI_LENGTH = max;
                TORVEVEL = proveedorConfiguracion.TORVEVEL == "1";
                mostrarPopInfoAgenda = proveedorConfiguracion.mostrarPopInfoAgenda != "0";
                CssSkin = proveedorConfiguracion.CssSkin;
                bool usarCAPICOM = false;
                rutaPlanAppSettings = proveedorConfiguracion.RutaPlan;
                string ubicacionEnsamblado = Assembly.GetExecutingAssembly().Location;

                // Location can be empty for assemblies loaded from bytes, so the entry assembly is
                // used as a fallback. That fallback is null in non-desktop hosts.
                if (string.IsNullOrEmpty(ubicacionEnsamblado))
                    ubicacionEnsamblado = Assembly.GetEntryAssembly().Location;


                directorioLocalCorreo = Path.GetDirectoryName(ubicacionEnsamblado);
                // An explicit asignarRutaPrograma takes priority over RutaPlan and over the
                // assembly location.
                if (!string.IsNullOrEmpty(asignarRutaPrograma))
                    directorioPlanJuridico = asignarRutaPrograma;
                else
                {

                    if (string.IsNullOrEmpty(rutaPlanAppSettings))
                        directorioPlanJuridico = Directory.GetParent(directorioLocalCorreo).FullName;
                    else
                    {
                        directorioPlanJuridico = rutaPlanAppSettings;
                        //En caso de que la ejecutable de CRM se haya ejecutado desde un Launcher poder localizar los plantillasCRM
                        Environment.CurrentDirectory = Path.Combine(directorioPlanJuridico, "Correo");
                    }
                }

                // This guarantees the trailing backslash that every directory helper relies on.
                // For example, "C:\Plan" becomes "C:\Plan\", and "Correo\\" then joins to
                // "C:\Plan\Correo\".
                if (!directorioPlanJuridico.EndsWith(@"\"))
                    directorioPlanJuridico = directorioPlanJuridico + @"\";
                // Outside a desktop process, the entry-assembly folder is not the program folder.
                // In that case the mail folder is taken as "<base>\Correo" instead.
                if (!esEscritorio)
                    directorioLocalCorreo = Path.Combine(directorioPlanJuridico, "Correo");
                if (WelleToCRM)
                    claveRegistro = "WelleToCRM";
                else
                    claveRegistro = string.IsNullOrEmpty(proveedorConfiguracion.ClaveRegistro) ? (CloudClienteServidor ? "Plan Juridico Cloud" : "Plan Juridico Abogados") : proveedorConfiguracion.ClaveRegistro;
                usarCAPICOM = Dbconfig.autenticacionWindows;
                string password = Dbconfig.contrasenaBD;
                string user = Dbconfig.usuarioBD;

                // This is a second trailing-backslash check on the same field. Either one alone is
                // enough, so removing one keeps the invariant.
                if (directorioPlanJuridico[directorioPlanJuridico.Length - 1] != '\\')
                    directorioPlanJuridico += '\\';
                string plantilla = proveedorConfiguracion.sqlConnectionEmpresa;

                // conexionComun keeps the "(Empresa)" and "(Instancia)" placeholders.
                // getConexionBD fills them on each call, so one template serves master, the common
                // database and every company database.
                conexionComun = sustituirValores(plantilla, password, user, usarCAPICOM);
                // The cloud connection string is built from the same template. Its database is
                // fixed to "empresascloud", and its instance comes from Dbconfig alone, because no
                // DominiosCloud is passed.
                Cloud.ConfiguracionCloud.CadenaConexion = sustituirValores(plantilla, password, user, usarCAPICOM).Replace("(Empresa)", "empresascloud").Replace("(Instancia)", getCadenaInstancia(null));


                if (Dbconfig.puertoBD != "0")
                {
                    // A non-zero port forces the TCP network library, because the data source
                    // already carries ",port" from getCadenaInstancia. The cloud connection string
                    // gets the same suffix so both reach the server the same way.
                    conexionComun += "Network Library=dbmssocn;";
                    Cloud.ConfiguracionCloud.CadenaConexion += "Network Library=dbmssocn;";
                }

                // The application name is added to every connection string built after this point,
                // so it must be fixed before any connection string is requested.
                // cambiarNombreAplicacion refuses the change once conexionComun is set.
                string parametrosProceso = $"Application Name={ NombreProcesoBD};";
                conexionComun += parametrosProceso;

                //En los datos de Amazon de la empresa de alojamiento tiene que venir Encrypt=True y TrustServerCertificate=False (Ya se ponen en la configuración."
                if (CloudClienteServidor && !AuxCloudClienteServidor.EsCloudClienteServidorLocal)
                    conexionComun += "Encrypt=true;TrustServerCertificate=false;";

                ALOHA = (EtiquetasIni.aloha == "1" ? (true) : (false));
                // This runs last in the try block, after every path and connection value is set.
                // If anything earlier throws, versionPrograma and modalidadPrograma keep their
                // previous values.
                obtenerVersionPrograma();
            }
            catch (ConfigurationErrorsException ex)
            {
                LogManager.RecordMessage(Convert.ToString(ex), LogManager.MessageType.ERROR);
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + Convert.ToString(ex), LogManager.MessageType.ERROR);
                throw;
            }
            // The licence check runs outside the try block, so its exceptions are not logged here.
            // Cloud client-server installs skip it entirely.
            if (comprobarLicencia && !CloudClienteServidor)
                Licencia.comprobarLicenciaPrograma();
        }

        private static void borrarParametroAppSettings(string parametro)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(directorioPlanWeb + "appSettings.config");
            XmlElement rootElement = xmlDoc.DocumentElement;

            // Only the first matching key is removed. Comments and other non-element nodes are
            // skipped.
            for (int i = 0; i < rootElement.ChildNodes.Count; i++)
            {
                if (rootElement.ChildNodes[i] is XmlElement && ((XmlElement)(rootElement.ChildNodes[i])).Attributes["key"].Value == parametro)
                {
                    rootElement.RemoveChild(rootElement.ChildNodes[i]);
                    break;
                }
            }
            xmlDoc.Save(directorioPlanWeb + "appSettings.config");
        }

        /// <summary>
        /// Asigna una nueva configuración. Guarda en la tabla "confwelletoweb" o en el web.config en función del parámetro.
        /// </summary>
        public static void cambiarParametro(string instancia, string parametro, string valor)
        {
            // claveMaestra is the only parameter kept in appSettings.config. Every other name goes
            // to the confwelletoweb table and, if already loaded, to the cached object.
            if (parametro != "claveMaestra")
            {
                //1) ACTUALIZAR EL ATRIBUTO de la CLASE confwelletoweb (en memoria)
                if (estanParametrosCargados(instancia))
                {
                    // Permite guardar los parámetros definidos en Modelo.Entidades.confwelletoweb cuyo nombre sea distinto del que hay en la tabla Configuracion de confwelletoweb
                    string nombreParametroEnClase = parametro;
                    // Table names differ from the property names for these two parameters. Any new
                    // mismatch needs a case here, or the reflection lookup fails.
                    switch (parametro)
                    {
                        case "paginasGrid": nombreParametroEnClase = "tamanoPaginasGrid"; break;
                        case "contrasenaSkydrive": nombreParametroEnClase = "contraseñaSkydrive"; break;
                    }

                    System.Reflection.PropertyInfo propertyInfo = typeof(Modelo.Entidades.confwelletoweb).GetProperty(nombreParametroEnClase);
                    // An unknown property name throws before the table is written, so the table
                    // and the cache stay in step.
                    if (propertyInfo == null) throw new Exception("Parametro incorrecto " + parametro);
                    // getConfiguracionWeb takes the cache lock, but this update runs outside it.
                    confwelletoweb confWeb = getConfiguracionWeb(instancia);
                    object valActual = propertyInfo.GetValue(confWeb, null);
                    // Para hacer más rápida la actualización lo comprobamos antes
                    if (object.Equals(Convert.ChangeType(valActual, propertyInfo.PropertyType), Convert.ChangeType(valor, propertyInfo.PropertyType))) return;
                    propertyInfo.SetValue(confWeb, Convert.ChangeType(valor, propertyInfo.PropertyType), null);
                }
                //2) GUARDAR EL NUEVO PARÁMETRO EN LA TABLA "confwelletoweb"
                FactoriaDAOs.ComunDAO.actualizarParametroConfiguracionWelleToWeb(instancia, parametro, valor);
            }
            else
            {
                // Equal values return early, so appSettings.config is not rewritten.
                if (claveMaestra == valor) return;
                claveMaestra = valor;
                bool bAppSettingsExiste = false;

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(directorioPlanWeb + "appSettings.config");
                XmlElement rootElement = xmlDoc.DocumentElement;
                // The first element whose key matches is updated in place. If none matches, a new
                // "add" element is appended below.
                foreach (XmlNode hijo in rootElement.ChildNodes)
                {
                    // Every element child must carry a "key" attribute. An element without one
                    // throws a NullReferenceException here.
                    if (hijo is XmlElement && ((XmlElement)(hijo)).Attributes["key"].Value == parametro)
                    {
                        hijo.Attributes["value"].Value = valor;
                        bAppSettingsExiste = true;
                        break;
                    }
                }

                if (!bAppSettingsExiste)
                {
                    XmlElement newChild = xmlDoc.CreateElement("add");
                    XmlAttribute newKey = xmlDoc.CreateAttribute("key");
                    newKey.Value = parametro;
                    newChild.SetAttributeNode(newKey);
                    XmlAttribute newValue = xmlDoc.CreateAttribute("value");
                    newValue.Value = valor;
                    newChild.SetAttributeNode(newValue);

                    rootElement.AppendChild(newChild);
                }
                // The file is saved even when only an existing value changed. ConfigurationManager
                // keeps its cached values until it reloads the section.
                xmlDoc.Save(directorioPlanWeb + "appSettings.config");
            }
        }

        public static void asignarDirectorioWeb(string ruta)
        {
            directorioPlanWeb = ruta;
            // This throws on an empty path. Otherwise it guarantees the trailing '\' that the
            // appSettings.config paths depend on.
            if (directorioPlanWeb[directorioPlanWeb.Length - 1] != '\\')
                directorioPlanWeb += '\\';
        }

        public static bool versionConCitaOnline()
        {
            // Online appointments are never available with multiple companies, even when forced.
            return (versionPrograma == version.CRMclinicas || versionPrograma == version.CRModontólogos || proveedorConfiguracion.forzarCitaOnline == "1") && !multipleEmpresa;
        }

        #region instanciar nuevas conexiones
        public static string ModificarUsuarioContraseñaEnConnectionString(string ConnectionString, string usuario, string contraseña)
        {
            // This throws ArgumentException if the string is not a valid SQL Server connection
            // string.
            SqlConnectionStringBuilder stringbuilder = new SqlConnectionStringBuilder(ConnectionString);

            stringbuilder.UserID = usuario;
            stringbuilder.Password = contraseña;

            return stringbuilder.ConnectionString;
        }

        /// <summary>
        /// Para que estructura y version sean compatibles hay que usar el mismo usuario en todas las bases de datos
        /// </summary>
        /// <param name="usuario"></param>
        /// <param name="contrasenha"></param>
        public static void cambiarUsuario(string usuario, string contrasenha, bool contraseñaCifrada = true)
        {
            // The password is encrypted by default before it is stored in the connection string.
            // Passing false stores it unchanged.
            string contraseñaEncriptada = contraseñaCifrada ? Modelo.Conversores.Claves.encriptar(contrasenha) : contrasenha;
            // This changes only conexionComun. The cloud connection string keeps its original
            // credentials.
            conexionComun = ModificarUsuarioContraseñaEnConnectionString(conexionComun, usuario, contraseñaEncriptada);
        }



        #endregion

        /// <summary>
        /// Obtiene la estructura de directorios de Fax de Telefonía
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        public static string directorioFax(string instancia, int numEmpresa)
        {
            // This uses the instance folder without the company folder. The company number is a
            // subfolder even when it is 0.
            return DirectorioPlanJuridico(instancia) + string.Format(@"Fax\{0}\Documentos\", numEmpresa);
        }

        /// <summary>
        /// Obtiene la estructura de directorios de Fax de Telefonía
        /// </summary>
        public static string directorioAdjuntosFax(string instancia, int numEmpresa)
        {
            return DirectorioPlanJuridico(instancia) + string.Format(@"Fax\{0}\Adjuntos\", numEmpresa);
        }

        public static string obtenerLinkNovedades()
        {
            // The {0} placeholder gets a tag with a trailing comma before "General". For example,
            // the lawyers edition gives "tag=Abogados,General".
            string linkNovedades = @"http://www.software.example/onetoone2/novedades/?tag={0}General";
            switch (versionPrograma)
            {
                case version.abogados: linkNovedades = string.Format(linkNovedades, "Abogados,"); break;
                case version.procuradores: linkNovedades = string.Format(linkNovedades, "Procuradores,"); break;
                case version.CRMclinicas: linkNovedades = string.Format(linkNovedades, "Clinicas,"); break;
                case version.CRMformacion: linkNovedades = string.Format(linkNovedades, "Formación,"); break;
                case version.CRMlimpiezas: linkNovedades = string.Format(linkNovedades, "Limpieza,"); break;
                case version.CRMingenieros: linkNovedades = string.Format(linkNovedades, "Ingenieros,"); break;
                case version.CRMarquitectos: linkNovedades = string.Format(linkNovedades, "Arquitectos,"); break;
                default: linkNovedades = string.Format(linkNovedades, ""); break;
            }
            return linkNovedades;
        }
        public static void cambiarNombreAplicacion(string nuevoNombre)
        {
            // The name is assigned before the check, so a rejected call still changes the value
            // that NombreProcesoBD returns.
            _NombreProcesoBD = nuevoNombre;
            // Comprobación por si se intenta cambiar el nombre de la aplicacion después de haber establecido conexiones
            if (!Cadenas.strVacio(conexionComun))
                throw new Exception("No se puede cambiar el nombre de aplicación una vez inicializado el sistema");
        }

        /// <summary>
        /// Ruta al directorio donde está el fichero indice.cfs
        /// </summary>
        /// <returns></returns>
        public static string RutaIndices(string instancia, int numEmpresa)
        {
            // The third argument of Ficheros.PathCombine is passed as true in every call here. For
            // example, company 2 gives "<base>Indices\2".
            return Ficheros.PathCombine(DirectorioPlanJuridico(instancia), $"Indices\\{numEmpresa}", true);
        }

        public static string RutaIndices(string instancia, int numEmpresa, tipoDirectorio tipo)
        {
            // The enum name becomes the last folder, such as "Indices\2\Adjuntos".
            return Ficheros.PathCombine(DirectorioPlanJuridico(instancia), $"Indices\\{numEmpresa}\\{tipo}", true);
        }

        #region enum
        public enum moduloIndependiente
        {
            Aranceles
        }
        public enum tipoDirectorio
        {
            Adjuntos,
            DocumentosHistorial,
            AdjuntosHistorial,
            DocumentoMN, // éste no lo encontré en BBDD (No P4)
            AdjuntosCorreo,	// éste no lo encontré en BBDD pero sí en el código de Delphi
            AdjuntosLexnet,	// éste no lo encontré en BBDD pero sí en el código de Delphi
            AdjuntosActuPredef,	// éste no lo encontré en BBDD pero sí en el código de Delphi
            DocumentosOportunidad,
            AdjuntosOportunidad,
            AdjuntosFactura,
            AdjuntosProforma,
            OneDriveDocs,
            AdjuntosCobros,
            AdjuntosPrevias,
            AdjuntosPrevias1,
            AdjuntosPrevias2,
            AdjuntosPrevias3,
            Formularios,
            Links,
            Comunes,
            DocuActivedad,
            DescargaMultimedia,
            Invalido = -1
        }
        public enum modalidad
        {
            one, advance, premium, latamadvance, latampremium, enterprise, freemium, Profesional, SUPERVISOR_COMERCIAL, OFFICEZEN, Local
        }
        public enum version
        {
            [Description("Abogados")]
            abogados,
            [Description("Procuradores")]
            procuradores,
            [Description("Asesorías")]
            asesores,
            [Description("CRM")]
            CRMgenerico,
            [Description("Consulting")]
            CRMconsulting,
            [Description("Ingenieros")]
            CRMingenieros,
            [Description("Arquitectos")]
            CRMarquitectos,
            [Description("Clínicas")]
            CRMclinicas,
            [Description("Socialia")]
            CRMONG,
            [Description("Formación")]
            CRMformacion,
            [Description("Guarderías")]
            CRMguarderías,
            [Description("Odontólogos")]
            CRModontólogos,
            [Description("Ginecólogos")]
            CRMginecólogos,
            [Description("Pediatras")]
            CRMpediatras,
            [Description("ERP")]
            CRMERP,
            [Description("Distribución")]
            CRMDistribución,
            [Description("Seguros")]
            CRMseguros,
            [Description("Servicios y mantenimiento")]
            CRMServiciosYMantenimiento,
            [Description("Servicios")]
            CRMlimpiezas,
            [Description("Oftalmólogos")]
            CRMOftalmólogos,
            [Description("Residencias")]
            CRMResidencias,
            [Description("Auditorías")]
            CRMAuditorías,
            [Description("Veterinarias")]
            CRMVeterinarias,
            AplicacionWeb = 100,
            Contabilidad,
            ServicioPropio,
            ServicioInternet,
            Sql,
            Premium,
            Enterprice,
            CALMEVO_IP,
            Admin_03 = 200,
            Admin_12 = 201,
            BELRATOR = 202,
            autoescuela = 203,
            Tradicional = 204,
            ClienteServidor = 205,
            mediagua = 206,
            ixverix = 207,
            tms = 208,
            Classroom = 209,
            Xedu = 210,
            PriveLin = 211,
            DORBEVAN = 212,
            WELBETEC = 213,
            GestJuri = 214,
            GJDespachos = 215,
            GestJuriClinicas = 216,
            GestJuriClinicasLimitado = 217,
            GestJuriFormacion = 218,
            AsesoriaLitigiosMutua = 219,
            GestJuriGestion = 220,
            Base = 221,
            LorvorioPlus = 222,
            PROF = 223,
            AP = 224,
            APDCartera = 225
        }
        #endregion
    }
}
