/*
 * Holds the process-wide state of a desktop client and drives its start-up: exception hooks,
 * visual styles and a single-instance check, then the model configuration, then login from
 * command-line credentials or a login form, then company selection and the message loop. The
 * current instance, operator and company live in the shared ContextoUsu. Most settings are read
 * lazily from the configuration services and cached in static fields. Setting numEmpresa to a new
 * value clears the company-dependent caches. Cloud logins also resolve server subdomains from the
 * registry or a web API. Initialize must run before login, which needs the ApplicationContext it
 * creates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.CloudClienteServidor.Auxiliar;
using Comun.Documentacion;
using Comun.LogIn;
using Comun.Properties;
using Comun.Seleccion.Empresa;
using Controles;
using Controles.IxraLix;
using DevExpress.Skins;
using Microsoft.Win32;
using Modelo;
using Modelo.Auxiliar.Excepciones;
using Modelo.Auxiliar.Extensiones;
using Modelo.CloudClienteServidor;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.GoogleApi;
using Modelo.Logs;
using Modelo.MicrosoftGraph.Context;
using Modelo.OneDrive;
using Modelo.OneDrive.Excepciones;
using Modelo.Requests;
using Modelo.Servicios;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioComun.Exceptions;
using Modelo.Servicios.ServicioOperador;
using static Modelo.Logs.LogManager;
using System.Configuration;
using Conversores = Modelo.Conversores;
using Factorias = Modelo.Factorias.Servicios;

namespace Comun.AppContext
{
    /// <summary> Entidad con datos globales de la aplicación </summary>
    public static partial class AppContext
    {
        /// <summary>
        /// Registry folder and value name that NoVerMensajeEjecutarOneDrive reads and
        /// ComprobarOneDriveEjecutandose writes; a stored 1 suppresses the prompt to start
        /// OneDrive.
        /// </summary>
        private const string CarpetaRegistroOneDrive = "OneDrive";
        private const string ClavenoVerMenIniciarOneDrive = "noVerMenIniciarOneDrive";
        /// <summary>
        /// User-facing texts shown when a module, a cloud-only option or a permission is
        /// unavailable, or when the chosen company cannot be loaded; InicializarEmpresa shows
        /// ERROR_CARGA_EMPRESA before it falls back to the main company.
        /// </summary>
        public const string MODULO_NO_DISPONIBLE = "Esta opción no está disponible para su actual versión. Si desea activar este módulo o información acerca de versiones superiores, llámenos al 900 000 000";
        public const string OPCION_SOLO_CLOUD = "Esta opción sólo está disponible en nuestro producto Cloud";
        public const string ERROR_CARGA_EMPRESA = "No se ha podido cargar la Empresa seleccionada. Se cargará la Empresa de prueba";
        public const string SIN_PERMISO = "No tienes permiso para realizar esta acción";
        public const string SIN_PERMISO_MODULO = "No tienes permiso para acceder a este módulo";

        /// <summary>
        /// Shortcuts that fetch each service from the factory on every read, so the code below and
        /// outside callers go through the same entry point.
        /// </summary>
        public static ServicioComun servicioComun => Factorias.ServicioComun;
        public static ServicioOperador servicioOperador => Factorias.ServicioOperador;
        public static ServicioClientes servicioClientes => Factorias.ServicioClientes;

        /// <summary>
        /// Backing field for the lazily built calendar service; assigning null through the setter
        /// makes the next read build a new one from the current configuration.
        /// </summary>
        private static GoogleCalendarV3 _GoogleCalendarSvc;
        public static GoogleCalendarV3 GoogleCalendarSvc
        {
            get
            {
                // Built on first read from the logged-in operator's agenda configuration, so
                // operador must already be set; both ConfiguracionAgenda and operador.CodOpe
                // dereference it.
                if (_GoogleCalendarSvc == null)
                {
                    _GoogleCalendarSvc = new GoogleCalendarV3();
                    confagenda AgendaConfig = ConfiguracionAgenda;
                    // A stored value becomes the refresh token only when it is longer than 30
                    // characters; shorter or empty values leave the authentication without a
                    // token.
                    if (!String.IsNullOrEmpty(AgendaConfig.syncGoogleContrasena) && AgendaConfig.syncGoogleContrasena.Length > 30)
                        _GoogleCalendarSvc.servicioAuthentication.RefreshToken = AgendaConfig.syncGoogleContrasena;
                    _GoogleCalendarSvc.servicioAuthentication.instancia = instancia;
                    _GoogleCalendarSvc.servicioAuthentication.CodOpe = operador.CodOpe;
                }

                return _GoogleCalendarSvc;
            }
            set
            {
                _GoogleCalendarSvc = value;
            }
        }

        public static ContextoCom ContextoCom => ContextoUsu;
        /// <summary>
        /// Returns the live ContextoUsu for the current company and, for any other number, a
        /// context created once and then kept in CacheContextos. Example: with numEmpresa 2, asking
        /// for 2 returns ContextoUsu; asking for 5 builds ContextoUsu(instancia, 5, operador) on
        /// the first call and returns that same object afterwards, even if instancia or operador
        /// change later.
        /// </summary>
        public static ContextoUsu GetContextoEmpresa(int pnumEmpresa)
        {
            if (pnumEmpresa == numEmpresa) return ContextoUsu;
            if (!CacheContextos.ContainsKey(pnumEmpresa)) CacheContextos.Add(pnumEmpresa, new ContextoUsu(instancia, pnumEmpresa, operador));
            return CacheContextos[pnumEmpresa];
        }
        /// <summary>
        /// Starts as an empty context with no instance, company 0 and no operator; login fills in
        /// its values, and VerificarClave replaces the object itself.
        /// </summary>
        public static ContextoUsu ContextoUsu = new ContextoUsu(null, 0, null);
        /// <summary>
        /// Per-company contexts handed out by GetContextoEmpresa; the only entry ever removed is
        /// the one dropped by the numEmpresa setter.
        /// </summary>
        private static Dictionary<int, ContextoUsu> CacheContextos = new Dictionary<int, ContextoUsu>();

        /// <summary> Objeto .Net que controla el ciclo de vida de un programa </summary>
        public static ApplicationContext context { get; set; }
        /// <summary> Instancia de BBDD principal (OLD) </summary>
        public static string instancia { get => ContextoUsu.instancia; set => ContextoUsu.instancia = value; }

        public static bool esBetaCloud { get => ObtenerConfiguracion.esBetaMN(ContextoUsu?.instancia); }
        /// <summary> Operador que ha realizado login </summary>
        public static Operador operador
        {
            get { return ContextoUsu.operador; }
            // Besides storing the operator, copies the operator's bNoEditarDesplegables into the
            // global CustomizableComboBox flag, so assigning an operator also switches list
            // editing for every such combo.
            set
            {
                ContextoUsu.operador = value;
                Controles.CustomizableComboBox.permitirEditarDesplegable = !operador.bNoEditarDesplegables;
            }
        }
        public static int Codusu => ContextoUsu.Codusu;
        public static int CodSubUsuario => ContextoUsu.CodSubUsuario;

        public static string EtiquetaNif => ContextoUsu.EtiquetaNif;
        public static int numEmpresa
        {
            get
            {
                return ContextoUsu.numEmpresa;
            }
            set
            {
                // Setting the same number again does nothing, so the caches survive a no-op
                // assignment.
                if (ContextoUsu.numEmpresa != value)
                {
                    // Drops any cached context for the company being entered, because ContextoUsu
                    // now serves it; after a later switch away, that company's cached context is
                    // built from scratch.
                    if (CacheContextos.ContainsKey(value)) CacheContextos.Remove(value);
                    ContextoUsu.numEmpresa = value;
                    // Clears every company-dependent cache so that the next read goes back to the
                    // services with the new number; _ejercicio at -1 forces the year to be read
                    // again and checked for this company.
                    _ejercicio = -1;
                    _ConfigColorSeleccion = null;
                    _TiempoActualizarAgenda = null;
                    _gestorDocumentacion = null;
                    _EstadoCitaRealizada = null;
                    _DesviacionKanban = null;
                    _OperadoresConCierreDeModulos = null;
                }
            }
        }

        /** Número de empresa guardada en el registro **/
        public static int numEmpresaEnRegistro
        {
            get
            {
                // The registry stores the company as text such as \Usu3; Substring(4) drops the
                // four-character \Usu prefix, so \Usu3 gives 3. A missing key yields 1 through the
                // null-coalescing, a missing value uses the default \Usu1, and any parse failure
                // keeps the initial 1.
                const string REG_EMPRESA_SEL = "edDirUsuario";
                int numempresa = 1;
                try
                {
                    RegistryKey key = Registry.CurrentUser.OpenSubKey(ClaveRegistro);
                    numempresa = Convert.ToInt32((key?.GetValue(REG_EMPRESA_SEL, "\\Usu1").ToString().Substring(4)) ?? "1");
                }
                catch
                {
                    // no pasa nada
                }
                return numempresa;
            }
            set
            {
                // Writes the same \Usu{n} format that the getter parses, creating the key when it
                // does not exist.
                RegistryKey key = Registry.CurrentUser.CreateSubKey(ClaveRegistro);
                key?.SetValue("edDirUsuario", string.Format("\\Usu{0}", value));
            }
        }

        private static int _ejercicio = -1;
        /// <summary> Último ejercicio usado </summary>
        public static int ejercicio
        {
            get
            {
                // Any value of zero or less counts as not loaded; this is how the numEmpresa
                // setter and this property's setter force a refresh.
                if (_ejercicio <= 0)
                {
                    // Reads the last used year from the registry, with the current year as
                    // default; registry values come back as strings, hence Convert.ToInt32.
                    var year = Registry.CurrentUser.OpenSubKey(ClaveRegistro)?.GetValue("edAnoUsuario", DateTime.Now.Year);
                    if (year == null)
                    {
                        year = DateTime.Now.Year;
                    }

                    _ejercicio = Convert.ToInt32(year);
                    // With a positive year now cached, the nested read of ejercicio returns that
                    // cached value. If this instance and company have no entry for that year, the
                    // latest available year up to the current one is used instead.
                    if (Factorias.ServicioComun.buscarEjercici(instancia, numEmpresa, ejercicio) == null)
                        _ejercicio = Factorias.ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);
                }

                return _ejercicio;
            }
            set
            {
                // Always persists the value but invalidates the cache only when the value differs,
                // so the next read repeats the registry read and the year check instead of
                // trusting the assigned value.
                RegistryKey key = Registry.CurrentUser.CreateSubKey(ClaveRegistro);
                key?.SetValue("edAnoUsuario", Convert.ToString(value));
                if (_ejercicio != value)
                    _ejercicio = -1;
            }
        }

        /// <summary> Datos de configuración del usuario </summary>
        public static config configuracion => ContextoUsu.configuracion;
        /// <summary> Datos de configuración general </summary>
        public static configgenerales configgenerales => ContextoUsu.confGeneral;
        /// <summary> Icono definido para el programa </summary>
        public static Icon icono { get; set; }

        /// <summary>
        /// Object deserialized from the JSON file passed to login(formHandler, configType); it
        /// stays null unless that path ran, and getProgramParam reads it.
        /// </summary>
        private static object _configPrograma = null;
        public static object ConfigPrograma
        {
            get
            {
                return _configPrograma;
            }
        }
        /// <summary> Indica si se lanza el programa en modo 'Supervisores' </summary>
        public static bool SoloSupervisor { get; set; }
        /** Informa si se ha realizado el login por parámetros**/
        public static bool LoginRealizadoPorParametros { get; private set; }
        /// <summary>
        /// Creates a new Font on every read from the notes font name and size, so each caller gets
        /// its own object.
        /// </summary>
        public static Font fuenteLetraPersonalizada => new Font(FuenteLetraNotas, TamanhoFuenteNotas);
        /// <summary>
        /// Every registry value in this class lives under HKEY_CURRENT_USER\Software\ followed by
        /// the configured key name.
        /// </summary>
        private static string ClaveRegistro => $@"Software\{ObtenerConfiguracion.claveRegistro}";
        public static string NombreUsuarioEnRegistro
        {
            get
            {
                // Without a stored name the default is empty in cloud mode and Supervisor
                // otherwise; string.Concat turns the registry object into text and a null into an
                // empty string. SetServidorCloud compares the login e-mail with this value.
                string operarorDefecto = ObtenerConfiguracion.CloudClienteServidor ? "" : "Supervisor";
                return string.Concat(Registry.CurrentUser.OpenSubKey(ClaveRegistro)?.GetValue("edOperador", operarorDefecto) ?? operarorDefecto);
            }
            set
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey(ClaveRegistro);
                key?.SetValue("edOperador", value);
            }
        }
        /// <summary>
        /// Registry value names for the cloud routing cache, written by GuardarSubdominioRegistro
        /// and read by SetServidorCloud.
        /// </summary>
        private const string NombreSubdominioInvalidado = "SubdominioInvalidado";
        private const string NombreSubdominioCloud = "SubdominioCloud";
        private const string NombreSubdominioBdCloud = "SubdominioBdCloud";
        private const string NombrePuertoCloud = "PuertoCloud";
        /// <summary>
        /// Returns an empty string when the key or the value is missing, because string.Concat of
        /// null gives an empty string.
        /// </summary>
        public static string Subdominio => string.Concat(Registry.CurrentUser.OpenSubKey(ClaveRegistro)?.GetValue(NombreSubdominioCloud));
        public static int IcodcliInstalacion
        {
            set
            {
                // Write-only property: stores the number as text under the program's registry key.
                RegistryKey key = Registry.CurrentUser.CreateSubKey(ClaveRegistro);
                key?.SetValue("edIcodcli", value.ToString());
            }
        }
        public static miusuario MiUsuario { get; set; }
        public static DominiosCloud DominiosAsignados { get; set; }
        public static bool MostrarGestorConsultaMinimizado { get; set; }

        #region Inicialización:
        /// <summary>
        /// Convenience overloads that use the default logo as icon; the first always checks the
        /// licence, the second lets the caller decide.
        /// </summary>
        public static bool Initialize(bool permitirVariasEjecuciones)
        {
            return Initialize(Resources.logomn3, permitirVariasEjecuciones, false, true, true);
        }
        public static bool Initialize(bool permitirVariasEjecuciones, bool comprobarLicencia)
        {
            return Initialize(Resources.logomn3, permitirVariasEjecuciones, false, comprobarLicencia, true);
        }
        /// <summary>
        /// Sets instancia and numEmpresa before the full overload runs, and sets instancia again
        /// afterwards because the full overload sets it to null. Assigning numEmpresa here also
        /// clears the company caches.
        /// </summary>
        public static bool Initialize(string instancia, int numEmpresa, Icon iconoDefecto, bool permitirVariasEjecuciones)
        {
            AppContext.instancia = instancia;
            AppContext.numEmpresa = numEmpresa;
            bool resultado = Initialize(iconoDefecto, permitirVariasEjecuciones, false, true, true);
            AppContext.instancia = instancia;
            return resultado;
        }
        public static bool Initialize(Icon iconoDefecto, bool permitirVariasEjecuciones, bool soloSupervisor = false, bool comprobarLicencia = true, bool CallSetVisualStyles = true)
        {
            // The exception hooks are attached first so that failures in the steps below are
            // logged and shown.
            Application.ThreadException += Application_ThreadException;

            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.UnhandledException += CurrentDomain_UnhandledException;

            // Hosts that have already configured visual styles pass false;
            // Application.SetCompatibleTextRenderingDefault throws once a window has been created,
            // so it has to run before any form exists.
            if (CallSetVisualStyles) SetVisualStyles();

            // An earlier copy of the program in the same folder and session is brought to the
            // front, and this start-up returns false so the caller can stop.
            if (!permitirVariasEjecuciones && !ComprobarEjecucionUnica())
                return false;

            // InicializarConfiguracionModelo has already reported any failure to the user;
            // returning false lets the caller end start-up.
            if (!InicializarConfiguracionModelo(comprobarLicencia))
                return false;

            // Clears the instance so that login sets it. login and CrearFormLogin need the
            // ApplicationContext created here, so Initialize must run before them.
            instancia = null;
            context = new ApplicationContext();
            icono = iconoDefecto;
            SoloSupervisor = soloSupervisor;
            return true;
        }

        /// <summary>
        /// Aplica los estilos visuales necesarios y define controles/comprobaciones mínimas para algunos aspectos de la interfaz
        /// </summary>
        public static void SetVisualStyles()
        {
            // The custom skin assemblies and the tab paint style are registered before any control
            // is created, so forms built later can use them.
            SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.WelleToSkin).Assembly);
            SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.SkinConfigGenerales).Assembly);

            DevExpress.XtraTab.Registrator.PaintStyleCollection.DefaultPaintStyles.Add(new XtraTabWithButtons.SkinViewInfoRegistratorDescendant());

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }

        /// <summary>
        /// Factory that login calls to build the main form; a null result leaves no main form in
        /// login and keeps the login form in CrearFormLogin.
        /// </summary>
        public delegate Form FormCreateHandler();

        /// <summary>
        /// Once true, cloud logins stop asking the web API to unblock the client's IP. It is set
        /// after a login from parameters is attempted, after any successful user lookup and after a
        /// successful unblock, so only the earliest logins can use the unblock retry.
        /// </summary>
        private static bool DesactivarAltaIPsFirewallEscritorioCloud = false;
        /// <summary>
        /// Result of DesbloquearIPFirewallEscritorioCloud, decided by the first character of the
        /// API message.
        /// </summary>
        public enum EDesbloqueoIP
        {
            Exito,
            ContrasenaIncorrecta,
            Error
        }


        /// <summary>
        /// How a key travels in login parameters: Defecto uses the SINCLAVE marker and Md5Cifrado
        /// uses a DPAPI-protected operator key.
        /// </summary>
        private enum ETipoLoginConParametros
        {
            Defecto,
            Md5Cifrado
        }
        /// <summary>
        /// Chosen once, when the type is loaded, from the LoginCifrado app setting; only the exact
        /// text 1 selects Md5Cifrado, and any other or missing value gives Defecto.
        /// </summary>
        private static ETipoLoginConParametros TipoLoginSinParametros = ConfigurationManager.AppSettings["LoginCifrado"] == "1" ? ETipoLoginConParametros.Md5Cifrado : ETipoLoginConParametros.Defecto;

        /// <summary>
        /// Starts the message loop with either the main form or the login form. The licence is
        /// checked only on request. If the command line carries credentials that VerificarClave
        /// accepts, the main form opens directly. Otherwise a passing DPA check opens it, and
        /// failing that the login form is shown. With RealizarLogin false, the main form is created
        /// without any authentication.
        /// </summary>
        public static void login(FormCreateHandler formHandler, bool PermitirLoginSinClave = true, bool MainFormInvisible = false, int posicionParametrosLogin = 1, Action BeforeShowingLoginForm = null, bool RealizarLogin = true, bool checkDPA = false, bool comprobarLicencia = false)
        {
            if (comprobarLicencia)//Para validación de la licencia, solo cuando arrancamos Cliente/Servidor NO CLOUD.
            {
                if (!LicenciaValida()) return;
            }
            if (RealizarLogin)
            {
                // GetCommandLineArgs puts the executable path at index 0, so with the default
                // posicionParametrosLogin of 1 the user is args[1] and the key is args[2], and at
                // least 1 + 2 = 3 entries are needed.
                string[] args = Environment.GetCommandLineArgs();
                Operador OperadorPermitido = null;

                if (PermitirLoginSinClave && args.Length >= posicionParametrosLogin + 2 && VerificarClave(args[posicionParametrosLogin], args[posicionParametrosLogin + 1], out OperadorPermitido))
                {
                    // In supervisor-only mode, an accepted operator who is not a supervisor still
                    // gets the login form, which is told to require a supervisor.
                    if (!SoloSupervisor || OperadorPermitido.EsSupervisor)
                        context.MainForm = formHandler();
                    else
                        CrearFormLogin(formHandler, BeforeShowingLoginForm);
                }
                else // no se ha autenticado por parámetros
                {
                    if (checkDPA && Comun.CloudClienteServidor.Auxiliar.Contraseñas.VerificarDPALogin("ServicioWelleTo"))// Comprobamos el DPA
                    {
                        context.MainForm = formHandler();
                    }
                    else
                    {
                        // The login form is put in DPA mode only in cloud mode, and only when the
                        // DPA check was requested but did not pass.
                        CrearFormLogin(formHandler, BeforeShowingLoginForm, ObtenerConfiguracion.CloudClienteServidor && checkDPA);
                    }
                }
            }
            else
            {
                context.MainForm = formHandler();
            }

            // MainForm stays null when formHandler returned null; in that case the application
            // loop is not started.
            if (context.MainForm != null)
            {
                context.MainForm.Icon = icono;
                context.MainForm.ShowInTaskbar = true;
                if (MainFormInvisible)
                {
                    // An invisible main form is moved off screen, minimized, removed from the
                    // taskbar and hidden, so the loop runs without any visible window.
                    context.MainForm.StartPosition = FormStartPosition.Manual;
                    context.MainForm.Location = new Point(-1000, -1000);
                    context.MainForm.WindowState = FormWindowState.Minimized;
                    context.MainForm.ShowInTaskbar = false;
                    context.MainForm.Hide();
                }

                // The login form gets no close handler here, because its LoggedIn handler attaches
                // one to the real main form it creates.
                if (!(context.MainForm is frmLoginWelleTo))
                {
                    context.MainForm.FormClosed += (sender, e) =>
                    {
                        Finalizar();
                    };
                }

                // ApplicationContext ends the loop when its current MainForm closes.
                // CrearFormLogin swaps MainForm to the real form before the login form closes, so
                // the program keeps running after a successful login.
                Application.Run(context);
            }
        }

        /// <summary>
        /// Variant for programs started either with credentials in args[1] and args[2] or with a
        /// single argument naming a JSON file that is deserialized into configType. A positive
        /// codOpe in that file selects the operator directly and skips the login form; every other
        /// case shows the login form.
        /// </summary>
        public static void login(FormCreateHandler formHandler, Type configType)
        {
            string[] args = Environment.GetCommandLineArgs();
            bool CrearFormsLogin = true;
            Operador OperadorPermitido = null;

            // When three or more arguments are given but VerificarClave rejects them, the file
            // branch is not tried and the login form is shown.
            if (args.Length >= 3 && VerificarClave(args[1], args[2], out OperadorPermitido))
            {
                if (OperadorPermitido != null)
                {
                    context.MainForm = formHandler();
                    CrearFormsLogin = false;
                }
            }
            else if (configType != null && args.Length == 2) // se indica la ruta de un archivo con valores a utilizar en el programa
            {
                // A path that does not exist falls through to the login form; the deserialized
                // object stays in _configPrograma for getProgramParam.
                if (File.Exists(args[1]))
                {
                    byte[] content = File.ReadAllBytes(args[1]);
                    _configPrograma = content.DeserializeWithJsonNet(configType);
                    // A missing codOpe property gives 0 from getProgramParam, which skips the
                    // direct login.
                    int codOpe = getProgramParam<int>("codOpe");
                    if (codOpe > 0)
                    {
                        try
                        {
                            // If the lookup fails, the user is told that the database could not be
                            // reached and the method returns without starting the application.
                            operador = servicioOperador.buscarOperador(instancia, codOpe);
                        }
                        catch
                        {
                            MessageBox.Show("No se ha podido conectar con la base de datos", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        if (operador != null)
                        {
                            // The company is initialised before the main form is built, so the
                            // form is created with the company already selected.
                            numEmpresa = InicializarEmpresa();
                            context.MainForm = formHandler();
                            CrearFormsLogin = false;
                        }
                    }
                }
            }

            if (CrearFormsLogin) CrearFormLogin(formHandler);
            context.MainForm.Icon = icono;
            context.MainForm.ShowInTaskbar = true;
            Application.Run(context);
        }

        /// <summary>
        /// Returns default(T) when no file was loaded or the property is absent: 0 for int and null
        /// for reference types.
        /// </summary>
        public static T getProgramParam<T>(string param)
        {
            if (_configPrograma != null && _configPrograma.HasProp(param)) return _configPrograma.GetProp<T>(param);
            else return default(T);
        }

        /// <summary> Inicializa la clase Configuracion del Modelo </summary>
        private static bool InicializarConfiguracionModelo(bool comprobarLicencia)
        {
            // The web directory is set to the executable's folder before the configuration is
            // read.
            Assembly entryAssembly = Assembly.GetEntryAssembly();
            ObtenerConfiguracion.asignarDirectorioWeb(Path.GetDirectoryName(entryAssembly.Location));
            try
            {
                ObtenerConfiguracion.leerConfiguracion(null, comprobarLicencia);
            }
            catch (NoMoreLicensesException ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Error al leerConfiguracion(): " + ex.ToString(), MessageType.Error);
                MessageBox.Show($"Ha ocurrido un error, la aplicación se cerrará.{Environment.NewLine + Environment.NewLine}Mensaje de error: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary> Inicializa los valores de Empresa de la aplicación </summary>
        private static int InicializarEmpresa()
        {
            return InicializarEmpresa(instancia, operador);
        }

        /// <summary>
        /// Selects and activates the company for an operator. It takes the operator's only company;
        /// otherwise the registry value if the operator may use it; otherwise the operator's first
        /// company, or 1 when the list is empty. Example: companies [3, 5] with registry 7 give 3,
        /// registry 5 gives 5, and [4] gives 4. A company that does not exist falls back with a
        /// warning. In Profesional modality, company 2 wins whenever it exists.
        /// </summary>
        public static int InicializarEmpresa(string instancia, Operador operador)
        {
            int seleccionarEmpresa;
            int empresaPrincipal = 1;
            // Sets the shared operator first, which also updates the combo edit flag.
            AppContext.operador = operador;
            List<int> empresas = Factorias.ServicioComun.GetEmpresasOperador(instancia, operador.CodOpe);
            if (empresas.Count == 1) seleccionarEmpresa = empresas[0];
            else
            {
                if (empresas.Count > 0) empresaPrincipal = empresas[0];
                try
                {
                    seleccionarEmpresa = numEmpresaEnRegistro; // obtenemos el número de empresa guardado en el registro
                    // With an empty list, the registry company is kept without checking it against
                    // the operator's access.
                    if (empresas.Count > 0 && !empresas.Contains(seleccionarEmpresa))  //El operador puede que no tenga acceso a la empresa guardada en registro
                        seleccionarEmpresa = empresaPrincipal;
                }
                catch
                {
                    seleccionarEmpresa = empresaPrincipal;
                }
            }
            if (!Factorias.ServicioComun.existeEmpresa(instancia, seleccionarEmpresa))
            {
                MessageBoxHelper.ShowWarning(ERROR_CARGA_EMPRESA);
                seleccionarEmpresa = empresaPrincipal;
            }

            // The program modality overrides every choice above whenever company 2 exists, even if
            // the operator's list does not contain it.
            if (seleccionarEmpresa != 2 && ObtenerConfiguracion.modalidadPrograma == ObtenerConfiguracion.modalidad.Profesional)
            {
                if (Factorias.ServicioComun.existeEmpresa(instancia, 2))
                    seleccionarEmpresa = 2;
            }
            // Activates the chosen company now so the context points at it; the later assignment
            // applies any change made in the selection dialog.
            numEmpresa = seleccionarEmpresa;
            if (!LoginRealizadoPorParametros)
            {
                // The selection dialog appears only in interactive logins that ended on company 1,
                // except when the operator's list is exactly [1], and only when the instance has
                // more than one company row. Parameter logins set LoginRealizadoPorParametros to
                // skip it.
                if (seleccionarEmpresa == 1 && (empresas.Count != 1 || empresas[0] != 1))
                {
                    DataTable tablaEmpresas = Factorias.ServicioComun.obtenerEmpresas(instancia);
                    if (tablaEmpresas.Rows.Count > 1)
                    {
                        using (var SeleccionarEmpresa = new Comun.Seleccion.Empresa.frmSeleccionEmpresa(false))
                        {
                            if (SeleccionarEmpresa.ShowDialog() == DialogResult.OK)
                                seleccionarEmpresa = SeleccionarEmpresa.EmpresaSeleccionada.icodprocu;
                        }
                    }
                }
            }
            // The documentation tools skip this check; otherwise the configuration program
            // launched below would block on its own missing configuration.
            if (!EsEjecutableSinDocumentacionCloud())
            {
                // Without a valid custom attachment path, the configuration program is launched
                // with the company passed as Usu#n and this process exits, so no main form is
                // shown for an unconfigured company.
                if (!ConfiguracionRutaAdjuntosPersonalizada.GetInstance(instancia, false).VerificarConfiguracion(seleccionarEmpresa, false))
                {
                    MessageBoxHelper.ShowInfo($"Antes de entrar en la Empresa {seleccionarEmpresa} es necesario configurar la ruta de documentación personalizada. Se abrirá la ventana de configuración");
                    string parametros = $"\"PERSONALIZADA\" \"Usu#{seleccionarEmpresa}\"";
                    EnviarDatos.AbrirNetApp(operador, "ConfigOneDrive.exe", "", 30, true, parametros, true, true);
                    Environment.Exit(0);
                }
            }
            // The styles and the combo order are applied after this final assignment, so they run
            // with the company actually entered.
            numEmpresa = seleccionarEmpresa;
            aplicaEstilos();
            ordenCombos(configuracion.bUsarOrdenAlfabeticoCombos);
            return seleccionarEmpresa;
        }

       


        /// <summary>
        /// Runs whenever the main form closes, whichever login path created it.
        /// </summary>
        private static void Finalizar()
        {
            EnviarDatos.CerrarPlajuSiSeHaAbierto();
        }
        #endregion

        #region propiedades almacenadas en registro


        #region no dependientes de empresa
        /// <summary>
        /// A global setting that is not tied to a company: it stays cached until set again and the
        /// numEmpresa setter does not clear it. Reads clamp to at least 8, so a stored 6 reads as 8
        /// and 12 stays 12; the setter stores and caches the value without clamping.
        /// </summary>
        public static int TamanhoFuenteGrids
        {
            get
            {
                if (_tamanhoFuenteGrids != null) return _tamanhoFuenteGrids.Value;

                int valor = Factorias.ServicioComun.obtenerConfiguracion<int?>(instancia, "general", "TamañoFuenteGrids") ?? 8;
                _tamanhoFuenteGrids = (valor <= 8 ? 8 : valor);
                return (int)_tamanhoFuenteGrids;
            }
            set
            {
                Factorias.ServicioComun.guardarConfiguracion(instancia, "general", "TamañoFuenteGrids", value);
                _tamanhoFuenteGrids = value;
            }
        }
        public static int? _tamanhoFuenteGrids;

        /// <summary>
        /// A missing setting is written back as true on its first read, so later reads find it
        /// stored.
        /// </summary>
        public static bool BotoneraArriba
        {
            get
            {
                if (_botoneraArriba != null) return _botoneraArriba.Value;
                var verBotoneraArriba = Factorias.ServicioComun.obtenerConfiguracion<bool?>(instancia, "general", "BotoneraArriba");
                if (!verBotoneraArriba.HasValue) Factorias.ServicioComun.guardarConfiguracion(instancia, "general", "BotoneraArriba", true);
                // Null-coalescing binds tighter than the conditional operator, so this reads as
                // (value ?? true) ? 1 : 0.
                int valor = verBotoneraArriba ?? true ? 1 : 0;
                _botoneraArriba = valor == 1;
                return (bool)_botoneraArriba;
            }
            set
            {
                Factorias.ServicioComun.guardarConfiguracion(instancia, "general", "BotoneraArriba", value);
                _botoneraArriba = value;
            }
        }
        public static bool? _botoneraArriba;

        /// <summary> Indica si las agendas se abren con la barra lateral de Accesos Rápidos mostrada </summary>
        public static bool BarraAccionesRapidas
        {
            // A missing setting defaults to true and is persisted. The getter's local constant and
            // the setter's class constant hold the same key text.
            get
            {
                const string clavebar = "BarraAccionesRapidas";
                if (_BarraAccionesRapidas == null)
                {
                    bool? mostrarBar = Factorias.ServicioComun.obtenerConfiguracion<bool?>(instancia, "general", clavebar);
                    if (mostrarBar == null) Factorias.ServicioComun.guardarConfiguracion(instancia, "general", clavebar, true);
                    _BarraAccionesRapidas = mostrarBar ?? true;
                }
                return (bool)_BarraAccionesRapidas;
            }
            set
            {
                Factorias.ServicioComun.guardarConfiguracion(instancia, "general", ClaveBarraAccionesRapidas, value);
                _BarraAccionesRapidas = value;
            }
        }
        private const string ClaveBarraAccionesRapidas = "BarraAccionesRapidas";
        public static bool? _BarraAccionesRapidas;

        public static int NumEtapasAccionesRapidas
        {
            // Stored as text; a missing or non-numeric value becomes 0 through int.TryParse and is
            // cached as 0.
            get
            {
                const string claveetapaAccionesRapidas = "NumEtapasAccionesRapidas";

                if (_NumEtapasAccionesRapidas == null)
                {
                    string etapas = Factorias.ServicioComun.obtenerConfiguracion<string>(instancia, "general", claveetapaAccionesRapidas);
                    int num = 0;
                    int.TryParse(etapas, out num);
                    _NumEtapasAccionesRapidas = num;
                }
                return (int)_NumEtapasAccionesRapidas;
            }
            set
            {
                Factorias.ServicioComun.guardarConfiguracion(instancia, "general", ClaveEtapasAccionesRapidas, value);
                _NumEtapasAccionesRapidas = value;
            }
        }
        private const string ClaveEtapasAccionesRapidas = "NumEtapasAccionesRapidas";
        private static int? _NumEtapasAccionesRapidas;

        #endregion

        #region dependientes de empresa 
        /// <summary>
        /// Company-dependent and cleared by the numEmpresa setter. When the company has no entry, a
        /// default value is written through the service and then read back, so the returned object
        /// comes from the store. The setter only replaces the cache.
        /// </summary>
        public static ConfigValores ConfigColorSeleccion
        {
            get
            {
                if (_ConfigColorSeleccion == null)
                {
                    _ConfigColorSeleccion = Factorias.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, "ColorSeleccionAgenda");
                    if (_ConfigColorSeleccion == null)
                    {
                        Factorias.ServicioConfigValores.actualizarValorConfigValores(instancia, numEmpresa, "ColorSeleccionAgenda", 3986065);
                        _ConfigColorSeleccion = Factorias.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, "ColorSeleccionAgenda");
                    }
                }
                return _ConfigColorSeleccion;
            }
            set
            {
                _ConfigColorSeleccion = value;
            }
        }

        private static ConfigValores _ConfigColorSeleccion;

        #endregion
        #endregion

        #region Propiedades de color y estilos
        /// <summary>
        /// Resolved once, in this order: the operator's grid colour, then the configuration's grid
        /// colour, then AuxMNStyle.AzulW. Stored colours are converted by DelphiColorToColor. There
        /// is no setter and the numEmpresa setter does not clear it, so the first resolved colour
        /// stays for the process.
        /// </summary>
        public static Color colorSeleccionado
        {
            get
            {
                if (_colorSeleccionado == null)
                {
                    if (configuracion != null)
                    {
                        if (operador != null)
                        {
                            if (!string.IsNullOrEmpty(operador.colorSeleccionGrid))
                            {
                                _colorSeleccionado = Conversores.Colores.DelphiColorToColor(operador.colorSeleccionGrid);
                            }
                        }
                        if (_colorSeleccionado == null && !string.IsNullOrEmpty(configuracion.colorSeleccionGrid))
                        {
                            _colorSeleccionado = Conversores.Colores.DelphiColorToColor(configuracion.colorSeleccionGrid);
                        }
                    }
                    if (_colorSeleccionado == null)
                    {
                        _colorSeleccionado = AuxMNStyle.AzulW;
                    }
                }

                return _colorSeleccionado.Value;
            }
        }
        private static Color? _colorSeleccionado = null;
        #endregion

        #region Propiedades AgendaConfig
        /// <summary>
        /// Same create-if-missing pattern as ConfigColorSeleccion, seeded with
        /// TIEMPO_ACTUALIZACION_AGENDA and cleared on every company change.
        /// </summary>
        public static ConfigValores TiempoActualizarAgenda
        {
            get
            {
                if (_TiempoActualizarAgenda == null)
                {
                    _TiempoActualizarAgenda = Factorias.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, "TiempoActualizarAgenda");
                    if (_TiempoActualizarAgenda == null)
                    {
                        Factorias.ServicioConfigValores.actualizarValorConfigValores(instancia, numEmpresa, "TiempoActualizarAgenda", TIEMPO_ACTUALIZACION_AGENDA);
                        _TiempoActualizarAgenda = Factorias.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, "TiempoActualizarAgenda");
                    }
                }
                return _TiempoActualizarAgenda;
            }
            set { _TiempoActualizarAgenda = value; }
        }
        private static ConfigValores _TiempoActualizarAgenda = null;

        public const int OperadorCuadroMandos = 1;
        public const int TIEMPO_ACTUALIZACION_AGENDA = 5;

        /// <summary>
        /// Same pattern, seeded with POR_DESVIACION. Unlike the other company values, the setter
        /// also persists the whole object before caching it.
        /// </summary>
        public static ConfigValores DesviacionKanban
        {
            get
            {
                if (_DesviacionKanban == null)
                {
                    _DesviacionKanban = Factorias.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, "DesviacionKanban");
                    if (_DesviacionKanban == null)
                    {
                        Factorias.ServicioConfigValores.actualizarValorConfigValores(instancia, numEmpresa, "DesviacionKanban", POR_DESVIACION);
                        _DesviacionKanban = Factorias.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, "DesviacionKanban");
                    }
                }
                return _DesviacionKanban;
            }
            set
            {
                Factorias.ServicioConfigValores.actualizarConfigValores(instancia, numEmpresa, value);
                _DesviacionKanban = value;
            }
        }
        private static ConfigValores _DesviacionKanban = null;
        public const int POR_DESVIACION = 0;

        /// <summary>
        /// Stored as the integer 1 or 0; anything other than 1 reads as false, and a missing value
        /// reads as false without being written back.
        /// </summary>
        public static bool ActuacionCompletaPorDefecto
        {
            get
            {
                if (_ActuacionCompletaPorDefecto == null)
                {
                    int? valor = Factorias.ServicioComun.obtenerConfiguracion<int?>(instancia, "general", "ActuacionCompletaPorDefecto");
                    _ActuacionCompletaPorDefecto = valor != null ? valor.Value == 1 : false;
                }
                return (bool)_ActuacionCompletaPorDefecto;
            }
            set
            {
                Factorias.ServicioComun.guardarConfiguracion(instancia, "general", "ActuacionCompletaPorDefecto", Convert.ToInt32(value));
                _ActuacionCompletaPorDefecto = value;
            }
        }
        public static bool? _ActuacionCompletaPorDefecto = null;

        /// <summary>
        /// Same integer encoding, but a missing value reads as true.
        /// </summary>
        public static bool ActuacionMostrarVentanaModificarPeriodicas
        {
            get
            {
                if (_ActuacionMostrarVentanaModificarPeriodicas == null)
                {
                    int? valor = Factorias.ServicioComun.obtenerConfiguracion<int?>(instancia, "general", "ActuacionMostrarVentanaModificarPeriodicas");
                    _ActuacionMostrarVentanaModificarPeriodicas = valor != null ? valor.Value == 1 : true;
                }
                return (bool)_ActuacionMostrarVentanaModificarPeriodicas;
            }
            set
            {
                Factorias.ServicioComun.guardarConfiguracion(instancia, "general", "ActuacionMostrarVentanaModificarPeriodicas", Convert.ToInt32(value), true);
                _ActuacionMostrarVentanaModificarPeriodicas = value;
            }
        }
        public static bool? _ActuacionMostrarVentanaModificarPeriodicas = null;

        /// <summary>
        /// An empty or missing value triggers a new lookup on every read, and Curso is returned
        /// while nothing is stored.
        /// </summary>
        public static string TipoClasePorDefecto
        {
            get
            {
                if (String.IsNullOrEmpty(_TipoClasePorDefecto))
                    _TipoClasePorDefecto = Factorias.ServicioComun.obtenerConfiguracion<string>(instancia, "ControlClases", "TipoClasePorDefecto");
                return _TipoClasePorDefecto ?? "Curso";
            }
            set
            {
                Factorias.ServicioComun.guardarConfiguracion(instancia, "ControlClases", "TipoClasePorDefecto", value);
                _TipoClasePorDefecto = value;
            }
        }

        public static string _TipoClasePorDefecto;

        /// <summary>
        /// The token and the calendar id are read lazily and looked up again while they are empty;
        /// the setters persist the value and cache it.
        /// </summary>
        public static string ConfigOutlookToken
        {
            get
            {
                if (String.IsNullOrEmpty(_ConfigOutlookToken))
                {
                    _ConfigOutlookToken = Factorias.ServicioComun.obtenerConfiguracion<string>(instancia, "Outlook", "Token");
                }

                return _ConfigOutlookToken;
            }
            set
            {
                Factorias.ServicioComun.guardarConfiguracion(instancia, "OUTLOOK", "TOKEN", value);
                _ConfigOutlookToken = value;
            }
        }


        public static string _ConfigOutlookToken;

        public static string ConfigOutlookIdCalendario
        {
            get
            {
                if (String.IsNullOrEmpty(_ConfigOutlookIdCalendario))
                {
                    _ConfigOutlookIdCalendario = Factorias.ServicioComun.obtenerConfiguracion<string>(instancia, "OUTLOOK", "IDCALENDARIO");
                }

                return _ConfigOutlookIdCalendario;
            }
            set
            {
                Factorias.ServicioComun.guardarConfiguracion(instancia, "OUTLOOK", "IDCALENDARIO", value);
                _ConfigOutlookIdCalendario = value;
            }
        }


        public static string _ConfigOutlookIdCalendario;
        #endregion

        #region propiedades InstalacionConfigValores
        private static string _OperadoresConCierreDeModulos;
        /// <summary>
        /// Company-dependent list of operator codes separated by semicolons. It is null when the
        /// company has no entry and is cleared on every company change; the setter writes only when
        /// the text changes.
        /// </summary>
        public static string OperadoresConCierreDeModulos
        {
            get
            {
                if (_OperadoresConCierreDeModulos == null)
                {
                    var cv = Factorias.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, "OperadoresCierreModulos");
                    _OperadoresConCierreDeModulos = cv?.valorstring;
                }
                return _OperadoresConCierreDeModulos;
            }
            set
            {
                if (_OperadoresConCierreDeModulos != value)
                {
                    _OperadoresConCierreDeModulos = value;
                    Factorias.ServicioConfigValores.actualizarValorConfigValores(instancia, numEmpresa, "OperadoresCierreModulos", value);
                }
            }
        }

        public static bool EsOperadorConCierreDeModulos
        {
            get
            {
                // Matching is exact after the split: with 3;12, operator 12 matches but operator 1
                // does not. Requires operador to be set.
                List<string> lst = string.IsNullOrEmpty(OperadoresConCierreDeModulos) ? new List<string>() : OperadoresConCierreDeModulos.Split(';').ToList();
                return lst.Contains(operador.CodOpe.ToString());
            }
        }
        #endregion

        #region propiedades VisualizacionConfigValores

        #region Aplicar estilos
        /// <summary>
        /// Pushes the grid font size and the selection colour into the static GarraNix settings.
        /// The tab header option comes from the app settings, and only the exact text 1 enables it.
        /// Called at the end of InicializarEmpresa.
        /// </summary>
        public static void aplicaEstilos()
        {
            GarraNix.FontSize = TamanhoFuenteGrids;
            GarraNix.colorSeleccionado = colorSeleccionado;
            MNTabControl.MejorarVisibilidadCabeceras = System.Configuration.ConfigurationManager.AppSettings["MejorarVisibilidadCabeceras"] == "1";
        }
        #endregion

        #region ordenCombos
        /// <summary>
        /// Sets the alphabetical-order flag on both combo classes together, so all lists sort the
        /// same way.
        /// </summary>
        private static void ordenCombos(bool alfabetico)
        {
            CustomizableComboBox.ordenAlfabetico = alfabetico;
            MNCheckedComboBoxEdit.ordenAlfabetico = alfabetico;
        }
        #endregion

        #region Notas y documentación
        /// <summary>
        /// A missing setting reads as true and is not written back.
        /// </summary>
        public static bool MsgIndicadores
        {
            get
            {
                if (_msgIndicadores == null)
                {
                    bool? verValorPanelHistorial = Factorias.ServicioComun.obtenerConfiguracion<bool?>(instancia, "general", "MensajeIndicadores");
                    _msgIndicadores = verValorPanelHistorial ?? true;
                }
                return (bool)_msgIndicadores;
            }
            set
            {
                Factorias.ServicioComun.guardarConfiguracion(instancia, "general", "MensajeIndicadores", value);
                _msgIndicadores = value;
            }
        }
        private static bool? _msgIndicadores = null;

        /// <summary>
        /// Clamped like the grid font but with a floor and default of 10. A real change is
        /// persisted and clears the cached RTF header, so NotasFuentePersonalizada picks up the new
        /// size.
        /// </summary>
        public static int TamanhoFuenteNotas
        {
            get
            {
                if (_tamanhoFuenteNotas != null) return _tamanhoFuenteNotas.Value;

                int valor = Factorias.ServicioComun.obtenerConfiguracion<int?>(instancia, "general", "TamañoFuenteNotas") ?? 10;
                _tamanhoFuenteNotas = (valor <= 10 ? 10 : valor);
                return (int)_tamanhoFuenteNotas;
            }
            set
            {
                if (_tamanhoFuenteNotas != value)
                {
                    Factorias.ServicioComun.guardarConfiguracion(instancia, "general", "TamañoFuenteNotas", value);
                    _tamanhoFuenteNotas = value;
                    _notasFuentePersonalizada = null;
                }
            }
        }
        private static int? _tamanhoFuenteNotas = null;

        /// <summary>
        /// Falls back to a fixed font name when nothing is stored; a real change is persisted and
        /// also clears the cached RTF header.
        /// </summary>
        public static string FuenteLetraNotas
        {
            get
            {
                if (_fuenteLetraNotas != null) return _fuenteLetraNotas;

                string valor = Factorias.ServicioComun.obtenerConfiguracion<string>(instancia, "general", "FuenteLetraNotas") ?? "Microsoft Sans Serif";
                _fuenteLetraNotas = valor;
                return _fuenteLetraNotas;
            }
            set
            {
                if (_fuenteLetraNotas != value)
                {
                    Factorias.ServicioComun.guardarConfiguracion(instancia, "general", "FuenteLetraNotas", value);
                    _fuenteLetraNotas = value;
                    _notasFuentePersonalizada = null;
                }
            }
        }
        private static string _fuenteLetraNotas = null;
        /// <summary>
        /// Company-dependent and cleared on every company change; a missing entry gives null, and
        /// the setter writes only when the value changes.
        /// </summary>
        public static string EstadoCitaRealizada
        {
            get
            {
                if (_EstadoCitaRealizada == null)
                {
                    ConfigValores cv = Factorias.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, "EstadoCitaRealizada");
                    _EstadoCitaRealizada = cv?.valorstring;
                }
                return _EstadoCitaRealizada;
            }
            set
            {
                if (_EstadoCitaRealizada != value)
                {
                    _EstadoCitaRealizada = value;
                    Factorias.ServicioConfigValores.actualizarValorConfigValores(instancia, numEmpresa, "EstadoCitaRealizada", value);
                }
            }
        }
        private static string _EstadoCitaRealizada = null;

        /// <summary>
        /// Produces the RTF of an empty text in the notes font by letting a temporary RichTextBox
        /// write it. It stays cached until the notes font name or size changes, and those setters
        /// null the cache.
        /// </summary>
        public static string NotasFuentePersonalizada
        {
            get
            {
                if (String.IsNullOrWhiteSpace(_notasFuentePersonalizada))
                {
                    using (RichTextBox rtf = new RichTextBox())
                    {
                        rtf.Font = fuenteLetraPersonalizada;
                        rtf.Text = "";
                        _notasFuentePersonalizada = rtf.Rtf;
                    }
                }
                return _notasFuentePersonalizada ?? "";
            }
        }
        private static string _notasFuentePersonalizada = null;
        #endregion

        #endregion

        #region Login CloudClienteServidor

        /// <summary>
        /// Shows the login form as MainForm and leaves the rest to its LoggedIn event. On login,
        /// the shared instancia and operador are set, the company is initialised and first-run work
        /// is done; only then is the main form built, swapped in as MainForm and shown. A null main
        /// form leaves the login form as MainForm.
        /// </summary>
        private static void CrearFormLogin(FormCreateHandler formHandler, Action BeforeShowingLoginForm = null, bool DPALogin = false)
        {
            // Callers use this hook for work that must happen just before the login form appears.
            if (BeforeShowingLoginForm != null) BeforeShowingLoginForm.Invoke();
            var frmAlt = new frmLoginWelleTo();
            frmAlt.SoloSupervisor = SoloSupervisor;
            frmAlt.DPALogin = DPALogin;
            frmAlt.LoggedIn += (object sender, LoggedInEventArgs e) =>
            {
                // Order matters: InicializarEmpresa reads instancia and operador, and
                // ConfiguracionesPreviasAlMainForm uses the configuration and the company that
                // InicializarEmpresa selects.
                instancia = e.ContextoUsu.instancia;
                operador = e.ContextoUsu.operador;
                numEmpresa = InicializarEmpresa();
                ConfiguracionesPreviasAlMainForm();
                Form MainForm = formHandler();
                if (MainForm != null)
                {
                    context.MainForm = MainForm;
                    MainForm.ShowInTaskbar = true;
                    MainForm.Icon = icono;
                    MainForm.StartPosition = FormStartPosition.CenterScreen;
                    MainForm.FormClosed += (sender2, e2) =>
                    {
                        Finalizar();
                    };
                    MainForm.Show();
                }
            };
            // Set before Application.Run, so the login form becomes the first main form; the
            // LoggedIn handler swaps it for the real one later.
            context.MainForm = (Form)frmAlt;
        }
        #region Configuración inicial
        #region Ini
        // EtiquetasIni: Modelo's labels are one static class; AppContext.EtiquetasIni.X reaches them (AppContext.EtiquetasIni.cs).
        #endregion
        #region NavBar
        public static confagenda ConfiguracionAgenda
        {
            get
            {
                // Loaded on first read through RecargarConfagenda, which needs operador. Company
                // changes do not clear it, so callers use RecargarConfagenda to refresh it.
                if (_configuracionAgenda == null)
                {
                    RecargarConfagenda();
                    return _configuracionAgenda;
                }
                else
                    return _configuracionAgenda;
            }
            set
            {
                _configuracionAgenda = value;
            }
        }

        private static confagenda _configuracionAgenda;
        public static void RecargarConfagenda()
        {
            // Replaces the cached agenda configuration with a fresh copy for the current operator
            // and program version.
            _configuracionAgenda = Factorias.ServicioComun.obtenerConfiguracionAgenda(instancia, operador.CodOpe, ObtenerConfiguracion.versionPrograma);
        }
        #endregion

        #region Limite Actuaciones Mostrar
        public static int LimiteActuacionesMostrar
        {
            get
            {
                // A missing setting reads as 0; the setter writes only when the value differs from
                // the cache.
                if (_LimiteActuacionesMostrar != null) return _LimiteActuacionesMostrar.Value;

                _LimiteActuacionesMostrar = Factorias.ServicioComun.obtenerConfiguracion<int?>(instancia, "general", "LimiteActuacionesMostrar") ?? 0;
                return (int)_LimiteActuacionesMostrar;
            }
            set
            {
                if (_LimiteActuacionesMostrar != value)
                {
                    Factorias.ServicioComun.guardarConfiguracion(instancia, "general", "LimiteActuacionesMostrar", value);
                    _LimiteActuacionesMostrar = value;
                }
            }
        }
        private static int? _LimiteActuacionesMostrar = null;
        #endregion
        #endregion

        #region Nombre modulo tareas customizable
        public static string nombreModuloSingular
        {
            get
            {
                // Customisable module names: empty values are looked up again on every read and
                // fall back to fixed singular and plural labels. nombreModuloFem defaults to true
                // and persists that default.
                if (String.IsNullOrEmpty(_nombreModuloSingular))
                    _nombreModuloSingular = Factorias.ServicioComun.obtenerConfiguracion<string>(instancia, "tareas", "nombreModuloSingular");
                return _nombreModuloSingular ?? "Tarea-Plazo";
            }
            set
            {
                Factorias.ServicioComun.guardarConfiguracion(instancia, "tareas", "nombreModuloSingular", value);
                _nombreModuloSingular = value;
            }
        }

        public static string nombreModuloPlural
        {
            get
            {
                if (String.IsNullOrEmpty(_nombreModuloPlural))
                    _nombreModuloPlural = Factorias.ServicioComun.obtenerConfiguracion<string>(instancia, "tareas", "nombreModuloPlural");
                return _nombreModuloPlural ?? "Tareas-Plazos";
            }
            set
            {
                Factorias.ServicioComun.guardarConfiguracion(instancia, "tareas", "nombreModuloPlural", value);
                _nombreModuloPlural = value;
            }
        }

        public static bool nombreModuloFem
        {
            get
            {
                if (_nombreModuloFem == null)
                {
                    bool? valor = Factorias.ServicioComun.obtenerConfiguracion<bool?>(instancia, "tareas", "nombreModuloFem");
                    if (valor == null) Factorias.ServicioComun.guardarConfiguracion(instancia, "tareas", "nombreModuloFem", true);
                    _nombreModuloFem = valor ?? true;
                }
                return (bool)_nombreModuloFem;
            }
            set
            {
                Factorias.ServicioComun.guardarConfiguracion(instancia, "tareas", "nombreModuloFem", value);
                _nombreModuloFem = value;
            }
        }

        public static string _nombreModuloSingular;
        public static string _nombreModuloPlural;
        public static bool? _nombreModuloFem;
        #endregion
        #region Unica ejecución
        static String UniqueId
        {
            get
            {
                // The fixed prefix joined to the full display name of the entry assembly;
                // GetRutaMensaje parses it back with AssemblyName and keeps only the Name part.
                if (_uniqueID == null)
                    _uniqueID = "WelleTo" + Assembly.GetEntryAssembly().GetName();

                return _uniqueID;
            }
        }
        private static string _uniqueID = null;

        public static bool ComprobarEjecucionUnica(Func<Process, string, bool> validacionAdicional = null, string parametrosAdicionales = null)
        {
            // When multiple executions are not allowed, finds an earlier copy, brings its window
            // to the front and returns false. The optional validator and parameters let callers
            // add their own test for each candidate.
            bool CuentaConVariasEjecucionesActiva = ObtenerConfiguracion.PermitirMultiplesEjecuciones;
            if (!CuentaConVariasEjecucionesActiva)
            {
                Process PriorProcesos = PriorProcess(validacionAdicional, parametrosAdicionales: parametrosAdicionales);
                if (PriorProcesos != null)
                {
                    EnviarDatos.TraerVentanaAlFrente(PriorProcesos.MainWindowHandle, true);
                    return false;
                }
            }
            return true;
        }
        public static Process PriorProcess(Func<Process, string, bool> validacionAdicional = null, string nombreProceso = null, string parametrosAdicionales = null)
        {
            // Uses the current process's name, folder, id and session, so the current process is
            // ignored and only the same Windows session counts.
            Process curProcess = Process.GetCurrentProcess();
            if (nombreProceso == null) nombreProceso = curProcess.ProcessName;
            string processPath = Path.GetDirectoryName(curProcess.MainModule.FileName);
            return PriorProcess(processPath, validacionAdicional, nombreProceso, parametrosAdicionales, curProcess.Id, curProcess.SessionId);
        }

        public static Process PriorProcess(string processPath, Func<Process, string, bool> validacionAdicional = null, string nombreProceso = null, string parametrosAdicionales = null, int idProcesoIgnorar = -1, int windowsSessionIdActual = -1)
        {
            // A candidate must share the name, differ from idProcesoIgnorar, be in the same
            // session unless -1 is passed, live in the same folder and pass the optional
            // validator. The first match is returned, and null means none was found.
            Process[] Procesos = Process.GetProcessesByName(nombreProceso);
            foreach (Process p in Procesos)
            {
                // ignoramos el proceso actual
                // comprobamos si otra instancia de nuestro programa se encuentra ya en ejecución
                if (p.Id != idProcesoIgnorar && (windowsSessionIdActual == -1 || p.SessionId == windowsSessionIdActual) && esMismaRuta(p, processPath) && (validacionAdicional == null || validacionAdicional(p, parametrosAdicionales)))
                {
                    return p;
                }
            }
            return null;
        }
        private static bool esMismaRuta(Process p, string rutaComparar)
        {
            // The folder comparison ignores case, and a matching process counts only if its window
            // is visible or not minimized. Reading MainModule can throw for processes the caller
            // cannot inspect, and any such failure makes the candidate not count.
            try
            {
                if (Path.GetDirectoryName(p.MainModule.FileName).Equals(rutaComparar, StringComparison.CurrentCultureIgnoreCase))
                {
                    return Win32API.IsWindowVisible(p.MainWindowHandle) || Win32API.IsIconic(p.MainWindowHandle) == IntPtr.Zero;
                }
            }
            catch
            {

            }
            return false;
        }
        #endregion
        #endregion
        #region Funciones de manejo
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // UI-thread exceptions are logged with their full text and shown to the user; the
            // application keeps running after the message.
            LogManager.RecordMessage(e.Exception.ToString(), MessageType.Error);
            MessageBox.Show($"Ha ocurrido un error:{Environment.NewLine}{e.Exception.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Only logs and shows exceptions raised outside the UI thread; it does not handle
            // them.
            LogManager.RecordMessage((e.ExceptionObject as Exception).ToString(), MessageType.Error);
            MessageBox.Show($"Ha ocurrido un error:{Environment.NewLine}{((Exception)e.ExceptionObject).Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }


        /// <summary>Ruta del fichero temporal usado para intercambiar mensajes</summary>
        private static string GetRutaMensaje()
        {
            // The file sits in the temp folder and is named after the prefix plus the entry
            // assembly's simple name, so the writer and the reader must share that name to find
            // each other's messages.
            return Path.Combine(Path.GetTempPath(), $"{new AssemblyName(UniqueId).Name}.json");
        }

        /// <summary> Retorna el mensaje leído del fichero temporal </summary>
        /// <typeparam name="T">Tipo de objeto del mensaje</typeparam>
        /// <returns>Mensaje enviado</returns>
        public static T LeerMensaje<T>()
        {
            // Reads the whole file as UTF-8 JSON and deletes it, so each message can be read only
            // once; opening a missing file throws.
            var rutaFichero = GetRutaMensaje();
            byte[] content;
            using (var f = new FileStream(rutaFichero, FileMode.Open))
            {
                content = new byte[f.Length];
                f.Read(content, 0, content.Length);
            }
            if (File.Exists(rutaFichero)) File.Delete(rutaFichero);
            return JsonHelper<T>.DeserializeWithJsonNet(Encoding.UTF8.GetString(content));
        }

        /// <summary> Nos envía un mensaje a otro proceso (fichero temporal) </summary>
        /// <typeparam name="T">Tipo de objeto a enviar en mensaje</typeparam>
        /// <param name="mensaje">Mensaje a enviar</param>
        public static void EscribirMensaje<T>(T mensaje)
        {
            // FileMode.Create overwrites any unread message, so only the latest one is kept.
            var rutaFichero = GetRutaMensaje();
            var contenidoFichero = JsonHelper<T>.SerializeWithJsonNet(mensaje);
            using (var f = new FileStream(rutaFichero, FileMode.Create))
            {
                var info = Encoding.UTF8.GetBytes(contenidoFichero);
                f.Write(info, 0, info.Length);
            }
        }

        private static bool EsEjecutableSinDocumentacionCloud()
        {
            var Proceso = Process.GetCurrentProcess();
            // Process-name prefixes of the documentation configuration tool and the migration
            // tool, which must run before documentation is configured.
            return Proceso.ProcessName.StartsWith("ConfigOneDrive") || Proceso.ProcessName.StartsWith("MigradorActualizacion");
        }

        private static void VerificarConfiguracionOneDrive(string instancia)
        {
            // Throws OneDriveConfigMissingException when the cloud configuration is incomplete,
            // and VerificarClave turns that into a failed login. The check that OneDrive is
            // running is skipped when documentation is separate or the user chose not to be asked.
            if (!EsEjecutableSinDocumentacionCloud())
            {
                ConfiguracionCloudBase config = FactoriaConfiguracionCloudBase.GetInstance(instancia, null, false);
                if (!config.VerificarConfiguracion())
                    throw new OneDriveConfigMissingException();

                if (!ObtenerConfiguracion.DocumentacionSeparada(instancia) && !NoVerMensajeEjecutarOneDrive())
                    ComprobarOneDriveEjecutandose();
            }
        }

        private static bool NoVerMensajeEjecutarOneDrive()
        {
            const string claveOneDriveEjecutandose = "noVerMenIniciarOneDrive";

            string valor = Modelo.Configuracion.Registro.leerClave(CarpetaRegistroOneDrive, claveOneDriveEjecutandose);
            // Only the exact text 1 counts as having opted out.
            return valor == "1";
        }

        private static void ComprobarOneDriveEjecutandose()
        {
            // GetFileNameWithoutExtension gives the bare process name without .exe, which is what
            // GetProcessesByName expects.
            Process[] Procesos = Process.GetProcessesByName(Path.GetFileNameWithoutExtension("OneDrive.exe"));
            if (Procesos.Length == 0)
            {
                frmMessageBoxAuxiliar frm = new frmMessageBoxAuxiliar("Aviso", "Se ha detectado que OneDrive no está iniciado en este equipo.¿Deseas iniciarlo ahora?", SystemIcons.Question, MessageBoxButtons.YesNo);
                frm.TextoCheck = "No volver a mostrar este Aviso.";
                frm.ShowDialog();

                // The checkbox is saved only with a No answer. Any other answer tries to start
                // OneDrive from two per-user install folders in turn and informs the user when
                // neither exists.
                if (frm.DialogResult == DialogResult.No)
                {
                    if (frm.CheckSeleccionado())
                    {
                        Modelo.Configuracion.Registro.modificarClave(CarpetaRegistroOneDrive, ClavenoVerMenIniciarOneDrive, 1);
                    }
                }
                else
                {
                    string carpetaUsuario = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                    string RutaCompletaOneDrive = Path.Combine(carpetaUsuario, @"AppData\Local\Microsoft\OneDrive", "OneDrive.exe");
                    if (File.Exists(RutaCompletaOneDrive))
                    {
                        Process.Start(RutaCompletaOneDrive);
                    }
                    else
                    {
                        RutaCompletaOneDrive = Path.Combine(carpetaUsuario, @"AppData\Local\OneDrive\bin", "OneDrive.exe");
                        if (File.Exists(RutaCompletaOneDrive))
                        {
                            Process.Start(RutaCompletaOneDrive);
                        }
                        else
                        {
                            MessageBoxHelper.ShowInfo($"No se ha podido localizar el ejecutable {"OneDrive.exe"}. Debes iniciar el servicio de OneDrive para acceder a la documentación");
                        }
                    }
                }
            }
        }

        public static ContextoCom LoginCloudClienteServidor(string correo, string contraseña, bool IntentoLoginPorParametros = false)
        {
            // A login started from command-line parameters turns the IP unblock retry off for
            // good, and the flag is passed down as reintentarEnTimeout.
            if (IntentoLoginPorParametros) DesactivarAltaIPsFirewallEscritorioCloud = true;
            return AuxLoginCloudClienteServidor(correo, contraseña, !DesactivarAltaIPsFirewallEscritorioCloud);
        }

        private static void InvalidarSubdominioRegistro()
        {
            GuardarSubdominioRegistro(false);
        }
        private static void GuardarSubdominioRegistro(bool valido, string subdominio = null, string subdominiobd = null, int? puerto = null)
        {
            // Always writes the invalidation flag but writes the subdomains and the port only when
            // they are given, so InvalidarSubdominioRegistro keeps the old values while marking
            // them as not to be reused.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(ClaveRegistro);
            key?.SetValue(NombreSubdominioInvalidado, valido ? "0" : "1");
            if (subdominio != null) key?.SetValue(NombreSubdominioCloud, subdominio);
            if (subdominiobd != null) key?.SetValue(NombreSubdominioBdCloud, subdominiobd);
            if (puerto != null) key?.SetValue(NombrePuertoCloud, puerto.Value);
        }

        private static void SetServidorCloud(string correo)
        {
            // Chooses the server routing before any SQL connection is made. Registry values are
            // reused only when the e-mail equals the stored user name ignoring case, the cache is
            // not invalidated, both subdomains are non-empty and the database subdomain ends with
            // the other one. Otherwise the info API is queried with the URL-encoded e-mail, and
            // its answer is cached as valid.
            string subdominio = null;
            string subdominiobd = null;
            int puerto = 0;
            bool consultarDominios = true;

            if (correo.Equals(NombreUsuarioEnRegistro, StringComparison.CurrentCultureIgnoreCase))
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(ClaveRegistro);
                if (key?.GetValue(NombreSubdominioInvalidado) as string != "1")
                {
                    subdominio = string.Concat(key?.GetValue(NombreSubdominioCloud));
                    subdominiobd = string.Concat(key?.GetValue(NombreSubdominioBdCloud));
                    string port = string.Concat(key?.GetValue(NombrePuertoCloud));
                    int.TryParse(port, out puerto);

                    // Example: subdominio a with subdominiobd db.a skips the query; an empty
                    // subdominio, or a database value that does not end with it, forces the query.
                    consultarDominios = !(!string.IsNullOrEmpty(subdominio) && !string.IsNullOrEmpty(subdominiobd) && subdominiobd.EndsWith(subdominio));
                }
            }

            if (consultarDominios)
            {
                InfoUsuarioDTO InfoUsuario = RequestHandler.GetRequest<InfoUsuarioDTO>(AuxCloudClienteServidor.URL_API_INFO_USUARIO + $"?u={HttpUtility.UrlEncode(correo)}");
                // A null response or an error result aborts the login with an exception carrying
                // the API message; AuxLoginCloudClienteServidor does not catch it.
                if (InfoUsuario == null || InfoUsuario.resultado == EResultado.error) throw new Exception("Error al obtener la información del usuario: " + InfoUsuario?.mensaje);

                subdominio = InfoUsuario.SD ?? "";
                subdominiobd = InfoUsuario.SDB ?? "";
                puerto = InfoUsuario.P;

                GuardarSubdominioRegistro(true, subdominio, subdominiobd, puerto);
            }

            // Published to AuxCloudClienteServidor, and the connections opened after this point
            // use these domains.
            DominiosAsignados = new DominiosCloud(subdominio, subdominiobd, puerto);
            AuxCloudClienteServidor.SetDominios(DominiosAsignados);
        }
        /// <summary>
        /// Connection timeout for the first SQL attempt when a retry is allowed; when no retry is
        /// allowed, null is passed instead.
        /// </summary>
        private const int TIMEOUT_PRIMERA_CONEXION_SQL_ESCRITORIO_CLOUD = 10;
        private const int TIMEOUT_API_DESBLOQUEO_IPS = 20;
        public const string SINCLAVE = "sinclave";
        /// <summary>
        /// Logs in against the cloud database. It sets the database user (e-mail plus the
        /// configured suffix) and password, resolves the servers, reads the user record, finds the
        /// matching operator and applies version, modality and licence. It returns a context on
        /// success, and null when the operator is missing or the password is rejected. A
        /// first-connection timeout triggers one IP unblock request and, on success, a single retry
        /// with retrying turned off.
        /// </summary>
        private static ContextoCom AuxLoginCloudClienteServidor(string correo, string contraseña, bool reintentarEnTimeout)
        {
            string sufijo = ObtenerConfiguracion.SufijoLoginAzure;
            Dbconfig.CambiarUsuarioClave($"{correo}{sufijo}", contraseña);

            try
            {
                SetServidorCloud(correo);
                // The short timeout applies only to the first attempt, so a blocked IP fails fast
                // and the unblock path runs.
                int? timeout = reintentarEnTimeout ? TIMEOUT_PRIMERA_CONEXION_SQL_ESCRITORIO_CLOUD : (int?)null;
                miusuario miusuario = MiUsuario = Factorias.ServicioCloudClienteServidor.buscarMiusuario(timeout);
                string instancia = AuxCloudClienteServidor.ToInstancia(miusuario.idEmpresa);
                // Once the database has been reached, unblocking is turned off for later logins.
                DesactivarAltaIPsFirewallEscritorioCloud = true;

                Operador OperadorCorrespondiente = Factorias.ServicioOperador.buscarOperador(instancia, miusuario.CodOpe);
                if (OperadorCorrespondiente != null)
                {
                    // The version and modality come from the user record and are set before the
                    // licence check, because LicenciaECloud rebuilds itself when modalidadPrograma
                    // changes.
                    ObtenerConfiguracion.versionPrograma = (ObtenerConfiguracion.version)(int)miusuario.colectivo;
                    ObtenerConfiguracion.modalidadPrograma = (ObtenerConfiguracion.modalidad)(int)miusuario.modalidad;
                    ObtenerConfiguracion.VersionUsuarioCloud = miusuario.version;
                    // Runs only when OneDrive is not used through the API; its exception
                    // propagates to the caller.
                    if (!ObtenerConfiguracion.ApiOneDrive) VerificarConfiguracionOneDrive(instancia);
                    if (!LicenciaECloud.ComprobarProceso()) throw new Exception("Esta característica no está disponible en tu licencia actual.");
                    ObtenerConfiguracion.instanciaActual = instancia;

                    return new ContextoCom(instancia, OperadorCorrespondiente);
                }
            }
            catch (SqlException ex)
            {
                // Every failure path marks the cached subdomains as invalid, so the next login
                // asks the API again; a rejected password returns null instead of throwing.
                if (reintentarEnTimeout && ex.Number == 258) // Timeout
                {
                    var resultado = DesbloquearIPFirewallEscritorioCloud(correo, contraseña);
                    switch (resultado)
                    {
                        case EDesbloqueoIP.Exito:
                            return AuxLoginCloudClienteServidor(correo, contraseña, false);
                        case EDesbloqueoIP.ContrasenaIncorrecta:
                            InvalidarSubdominioRegistro();
                            return null;
                        default:
                            InvalidarSubdominioRegistro();
                            // Inside the catch block, a bare throw rethrows the original
                            // SqlException with its stack trace intact.
                            throw;
                    }
                }
                else if (ex.Number == 18456) // Fallo de autenticación para el usuario.
                {
                }
                else
                {
                    // Any SQL error other than the handled timeout and the authentication failure
                    // invalidates the routing cache and propagates. The authentication failure
                    // falls through to the invalidate-and-return-null at the end.
                    InvalidarSubdominioRegistro();
                    throw;
                }
            }
            catch (System.InvalidOperationException ex)
            {
                // The connection pool's TryGetConnection throws InvalidOperationException when no
                // connection could be obtained in time. This is detected through the target site
                // and treated like the SQL timeout; other InvalidOperationExceptions end in
                // invalidate and null.
                if (reintentarEnTimeout && ex.TargetSite?.DeclaringType?.Name == "DbConnectionFactory" && ex.TargetSite?.Name == "TryGetConnection")
                {
                    var resultado = DesbloquearIPFirewallEscritorioCloud(correo, contraseña);
                    switch (resultado)
                    {
                        case EDesbloqueoIP.Exito:
                            return AuxLoginCloudClienteServidor(correo, contraseña, false);
                        case EDesbloqueoIP.ContrasenaIncorrecta:
                            InvalidarSubdominioRegistro();
                            return null;
                        default:
                            InvalidarSubdominioRegistro();
                            throw;
                    }
                }
            }
            // Reached when no operator matched or when an exception above was swallowed.
            InvalidarSubdominioRegistro();
            return null;
        }

        public static EDesbloqueoIP DesbloquearIPFirewallEscritorioCloud(string correo, string contraseña)
        {
            // Asks the web API to allow the client's IP. It sends the e-mail and the encrypted
            // password with the TIMEOUT_API_DESBLOQUEO_IPS timeout. The reply decides the result:
            // text starting with 3 means a wrong password, and a first character of 1 or 2 means
            // success. Success also disables later unblocking. Anything else, or a failed call,
            // gives Error. Example: a reply starting with 2 gives Exito.
            SolicitudIP solicitud = new SolicitudIP(correo, Conversores.Claves.encriptar(contraseña));
            string json = solicitud.ToJSON();
            RespuestaAPI Respuesta = RequestHandler.PostRequest<RespuestaAPI>(AuxCloudClienteServidor.URL_API_ALTA_IP, json, timeout: TIMEOUT_API_DESBLOQUEO_IPS);
            string[] validos = new string[] { "1", "2" };
            string noValidoConClaggedo = "3";
            EDesbloqueoIP resultado = EDesbloqueoIP.Error;
            if (Respuesta != null && Respuesta.resultado == EResultado.ok && Respuesta.mensaje?.Length >= 1)
            {
                // The password test looks at the whole prefix text, while the success test checks
                // only the first character against the valid list.
                if (Respuesta.mensaje.StartsWith(noValidoConClaggedo)) resultado = EDesbloqueoIP.ContrasenaIncorrecta;
                else if (validos.Contains(Respuesta.mensaje.Substring(0, 1)))
                {
                    resultado = EDesbloqueoIP.Exito;
                    DesactivarAltaIPsFirewallEscritorioCloud = true;
                }
            }
            return resultado;
        }

        public static string ConstruirParametrosLogin(Operador operador)
        {
            // Produces the two arguments that login reads as args[pos] and args[pos+1], so a
            // process started with them can log in through VerificarClave.
            string usuario = ObtenerUsuarioLogin(operador);
            string clave = ObtenerClaveLogin(operador);
            // Each value is wrapped in double quotes so that spaces survive command-line
            // splitting.
            return $@"""{usuario}"" ""{clave}""";
        }

        public static string ObtenerUsuarioLogin(Operador operador)
        {
            // Cloud mode sends the database user without the login suffix, which is the e-mail
            // VerificarClave expects; otherwise the operator name is sent.
            string usuario = ObtenerConfiguracion.CloudClienteServidor ?
                                ObtenerConfiguracion.EliminarSufijoLoginAzure(Dbconfig.usuarioBD) : operador.Operador1;
            return usuario;
        }

        public static string ObtenerClaveLogin(Operador operador)
        {
            // Cloud mode sends the DPAPI-protected database password. Otherwise, encrypted mode
            // sends the DPAPI-protected operator key and default mode sends the SINCLAVE marker.
            // VerificarClave undoes each form.
            string clave = ObtenerConfiguracion.CloudClienteServidor ?
                                Conversores.Claves.CifrarDPAPI(Dbconfig.contrasenaBD) :
                                TipoLoginSinParametros == ETipoLoginConParametros.Md5Cifrado ? Conversores.Claves.CifrarDPAPI(operador.Clave) : SINCLAVE;
            return clave;
        }

        public static bool VerificarClave(string usuario, string claveRecibida)
        {
            Operador OperadoRecibido;
            return VerificarClave(usuario, claveRecibida, out OperadoRecibido);
        }

        public static bool VerificarClave(string usuario, string claveRecibida, out Operador operador)
        {           
            // Checks command-line credentials and, on success, completes the login: it sets the
            // operator, marks the login as made by parameters so no company dialog appears, and
            // initialises the company. In cloud mode the user must be a valid e-mail and the key
            // must decrypt to non-empty text. In other modes the key must fit the mode chosen by
            // LoginCifrado. On any rejection, operador comes back null.
            if (ObtenerConfiguracion.CloudClienteServidor)
            {
                string claveDescifrada = null;
                // The assignment inside the condition keeps the decrypted key for the login call
                // below.
                if (Conversores.Cadenas.esEmailValido(usuario) && !String.IsNullOrEmpty(claveDescifrada = Conversores.Claves.DescifrarDPAPI(claveRecibida)))
                {
                    ContextoCom ctxUsu = null;
                    try
                    {
                        // Exceptions other than a missing OneDrive configuration propagate to the
                        // caller.
                        ctxUsu = LoginCloudClienteServidor(usuario, claveDescifrada, true);
                    }
                    catch (OneDriveConfigMissingException)
                    {
                        operador = null;
                        return false;
                    }

                    if (ctxUsu?.operador != null)
                    {
                        operador = ctxUsu.operador;
                        // Replaces the shared context with one for the resolved instance and
                        // operator, using company -1 until InicializarEmpresa picks the real one.
                        ContextoUsu = new ContextoUsu(ctxUsu.instancia, -1, operador);
                        LoginRealizadoPorParametros = true; // marcamos la variable para asegurarnos q no vuelva a aparecemos el frm de seleccion de empresa
                        InicializarEmpresa(ctxUsu.instancia, operador);
                        return true;
                    }
                }
            }
            else if (TipoLoginSinParametros == ETipoLoginConParametros.Md5Cifrado || (TipoLoginSinParametros == ETipoLoginConParametros.Defecto && claveRecibida == SINCLAVE))
            {
                // Only encrypted mode, or default mode with the SINCLAVE marker, reaches this
                // lookup; any other key in default mode is rejected.
                try
                {
                    string instancia = null;
                    
                    try
                    {
                        // A missing separate-documentation configuration rejects the login before
                        // the operator lookup.
                        VerificarConfiguracionDocumentacion(instancia);
                    }
                    catch (DocumentacionSeperadaConfigMissingException)
                    {
                        operador = null;
                        return false;
                    }
                    
                    operador = Factorias.ServicioOperador.buscarOperador(instancia, usuario, false);
                    // In encrypted mode, the decrypted key must equal the operator's stored key.
                    if (operador != null && (TipoLoginSinParametros == ETipoLoginConParametros.Defecto || TipoLoginSinParametros == ETipoLoginConParametros.Md5Cifrado && operador.Clave == Conversores.Claves.DescifrarDPAPI(claveRecibida)))
                    {
                        LoginRealizadoPorParametros = true; // marcamos la variable para asegurarnos q no vuelva a aparecemos el frm de seleccion de empresa
                        InicializarEmpresa(instancia, operador);
                        return true;
                    }
                }
                catch
                {
                    // Any failure during the check or the lookup is reported as a connection error
                    // and treated as a rejection.
                    MessageBoxHelper.ShowError("No se ha podido conectar con la base de datos");
                }
            }
            operador = null;
            return false;
        }

        public static void VerificarConfiguracionDocumentacion(string instancia)
        {
            // Throws DocumentacionSeperadaConfigMissingException when separate documentation is
            // not configured, except in the documentation tools themselves.
            if (!EsEjecutableSinDocumentacionCloud())
            {
                ConfiguracionDocSeparada config = ConfiguracionDocSeparada.GetInstance(instancia, false);
                if (!config.VerificarConfiguracion())
                    throw new DocumentacionSeperadaConfigMissingException();
            }
        }

        private static void ConfiguracionesPreviasAlMainForm()
        {
            // One-shot work after login: when bRegistrarWordColectivo is set, the templates are
            // copied under a progress window and the flag is then cleared, so this runs only once.
            if (configuracion.bRegistrarWordColectivo)
            {
                ProgressForm.EjecutarConProgreso(ComprobarPlantillasWordColectivo, null, null);
                Factorias.ServicioComun.SetConfigVisualizacion(instancia, numEmpresa, configuracion, "bRegistrarWordColectivo", false);
            }

        }

        private static void ComprobarPlantillasWordColectivo(ProgressForm sender, EventArgs e)
        {
            // Copies templates from the shared folder into the documentation templates folder.
            // They are marked as reviewed before copying. Each recent file keeps its subpath;
            // missing folders are created, existing files are overwritten and each copy is
            // recorded. The folder is registered at the end whether or not anything was new.
            string rutaPlantillasWordColectivo = Factorias.ServicioPlantillas.ObtenerRutaPlantillasWordColectivo(ContextoUsu);
            if (Directory.Exists(rutaPlantillasWordColectivo))
            {
                if (Factorias.ServicioPlantillas.NuevasPlantillasWordColectivo(ContextoUsu))
                {
                    Factorias.ServicioPlantillas.MarcarPlantillasWordColectivoRevisadas(ContextoUsu);
                    foreach (string fichero in Directory.GetFiles(rutaPlantillasWordColectivo, "*.*", SearchOption.AllDirectories))
                    {
                        if (Factorias.ServicioPlantillas.ComprobarSiEsPlantillaWordReciente(ContextoUsu, fichero))
                        {
                            string subruta = Factorias.ServicioPlantillas.ObtenerSubrutaPlantillaWordColectivo(ContextoUsu, fichero);
                            string DestinoPlantilla = Path.Combine(GestorDocumentacion.Directorio.Plantillas, subruta);
                            string DirPlantilla = Path.GetDirectoryName(DestinoPlantilla);
                            if (!Directory.Exists(DirPlantilla))
                                Directory.CreateDirectory(DirPlantilla);
                            GestorDocumentacion.Copiar(fichero, DestinoPlantilla, true);
                            Factorias.ServicioPlantillas.RegistrarPlantillaWordCopiada(ContextoUsu, fichero);
                        }
                    }
                }
                Factorias.ServicioPlantillas.RegistrarPlantillasWordColectivo(ContextoUsu);
            }
        }
        private static bool LicenciaValida()
        {
            // Skipped in cloud mode. When the installation record cannot be read, the database
            // connection dialog is shown; if it is accepted the check runs again, and cancelling
            // fails it. When a key is required, the licensing form is shown and false is returned
            // even after it closes.
            if (ObtenerConfiguracion.CloudClienteServidor)// Si estamos en Profesional CloudClienteServidor no hacemos nada.
            {
                return true;
            }
            bool PermitirSigueinaccion = true;
            Modelo.Entidades.OneToOne AuxOnetoOne = null;
            try
            {
                AuxOnetoOne = Factorias.ServicioOneToOne.buscarOneToOneInstalacion(instancia);
            }
            catch
            {
                using (frmConfigurarDbconfig frm = new frmConfigurarDbconfig())
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                        return LicenciaValida();
                    return false;
                }
            }

            if (Comun.Carcasa.Auxiliar.AuxValidarAccesoCarcasa.PedirClave(instancia, AuxOnetoOne?.icodcli))
            {
                PermitirSigueinaccion = false;
                using (Comun.Carcasa.frmLicenciamiento frmLic = new Comun.Carcasa.frmLicenciamiento(ContextoUsu))
                {
                    frmLic.ShowDialog();
                }
            }
            return PermitirSigueinaccion;
        }
        #endregion

        #region DocumentacionBase
        /// <summary>
        /// Company-dependent documentation backend, cleared by the numEmpresa setter.
        /// </summary>
        private static DocumentacionBase _gestorDocumentacion = null;
        public static DocumentacionBase GestorDocumentacion
        {
            get
            {
                if (_gestorDocumentacion != null) return _gestorDocumentacion;

                // Uses OneDrive through the API unless the company has a custom attachment path
                // enabled, in which case local storage is used. A failed verification is reported,
                // but the backend is still returned and cached.
                if (ObtenerConfiguracion.ApiOneDrive && !ConfiguracionRutaAdjuntosPersonalizada.GetInstance(instancia, false).activada(numEmpresa))
                    _gestorDocumentacion = new DocumentacionOneDrive(instancia, numEmpresa, operador);
                else
                    _gestorDocumentacion = new DocumentacionLocal(instancia, numEmpresa, operador);

                if (!_gestorDocumentacion.Verificar())
                    MessageBoxHelper.ShowError("Ha habido un error al verificar la documentación del programa");

                return _gestorDocumentacion;
            }
        }
        #endregion
        #region Microsoft OneDrive/Graph:
        private static MNGraphContext _graphContext = null;
        public static MNGraphContext GraphContext
        {
            get
            {
                // Null whenever OneDrive is not used through the API. Otherwise it is built once,
                // with the instance and operator current at that moment, and kept for the rest of
                // the process.
                if (ObtenerConfiguracion.ApiOneDrive)
                {
                    if (_graphContext == null)
                        _graphContext = new MNGraphContext(instancia, operador, false, configgenerales, MNGraphContext.TipoContexto.ServicioOneDrive);
                    return _graphContext;
                }
                else
                    return null;
            }
        }
        #endregion
        #region Licenciamiento

        private static CloudClienteServidor.Auxiliar.LicenciaECloud _licenciaECloud = null;
        public static Comun.CloudClienteServidor.Auxiliar.LicenciaECloud LicenciaECloud
        {
            get
            {
                // Cached licence for the current program modality; it is rebuilt whenever
                // modalidadPrograma differs from the cached one, as happens after a cloud login
                // sets it.
                if (_licenciaECloud == null || ObtenerConfiguracion.modalidadPrograma != _licenciaECloud.Modalidad)
                    _licenciaECloud = CloudClienteServidor.Auxiliar.LicenciaECloud.GetInstance(ObtenerConfiguracion.modalidadPrograma);
                return _licenciaECloud;
            }
        }
        #endregion
    }
}
