/*
 * Runs the WelleTo login dialog in two modes, chosen by `CloudClienteServidor`: a desktop mode
 * that looks up the operator and checks the password locally, and a cloud mode that checks both
 * against a remote login service. `btnAceptar_Click` validates the fields, starts `bgwLogin` and
 * then blocks in the modal `Cargando` dialog until `bgwLogin_RunWorkerCompleted` disposes it. The
 * worker fills `operador`, `_instancia` and `error` for the click handler to read. On success the
 * handler publishes `Operador`, `instancia` and `NumEmpresa` and sets `conectado` before closing.
 * `FormClosing` then builds the global user context and raises `LoggedIn`, unless
 * `abrirParaConfiguracion` is set.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Controles;
using Comun.Auxiliar;
using Comun.AppContext;
using Cargando;
using System.ComponentModel;
using System.Drawing;
using Modelo.Logs;
using Modelo.Conversores;
using System.Collections.Generic;
using Modelo.Entidades;
using Modelo.LOPD;
using Comun.Auxiliar.DirectorioActivo;

namespace Comun
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Muestra el formulario de login de WelleTo
    /// </summary>
    public partial class frmLoginWelleTo : Form
    {
        #region Propiedades
        /// <summary>
        /// Propiedad que indica si el login se realiza como supervisor
        /// </summary>
        public bool SoloSupervisor { get { return soloSupervisor; } set { soloSupervisor = value; } }

        /// <summary>
        /// Propiedad que indica si se puede conectar con la base de datos
        /// </summary>
        public bool Conectado { get { return conectado; } }
        /// <summary>
        /// Propiedad que indica el operador elegido
        /// </summary>
        public Operador Operador { get; private set; }

        /// <summary>
        /// Propiedad que indica el codusu del operador elegido.
        /// </summary>
        public int Codusu { get; private set; }

        /// <summary>
        /// Propiedad que devuelve la instancia de la conexión activa
        /// </summary>
        public string instancia { get; private set; }

        /// <summary>
        /// Propiedad que devuelve el número de empresa del operador
        /// </summary>
        public int NumEmpresa { get; private set; }

        /// <summary>
        /// Propiedad que indica si se almacenan las credenciales del login
        /// </summary>
        public bool DPALogin { get; set; }

        #endregion
    
        #region Eventos
        /// <summary>
        /// Handlers get the `ContextoUsu` built after a successful login; both `FormClosing` and
        /// `MostrarLogin` pass a null sender.
        /// </summary>
        public delegate void LoggedInEventHandler(object sender, LoggedInEventArgs e);

        /// <summary>
        /// Evento que salta cuando se loga en el programa
        /// </summary>
        public event LoggedInEventHandler LoggedIn;
        #endregion

        #region Campos
        /// <summary>
        /// When true, `FormClosing` neither replaces `AppContext.ContextoUsu` nor raises
        /// `LoggedIn`; `MostrarLogin` sets it so it can raise its own callback instead.
        /// </summary>
        public bool abrirParaConfiguracion = false; // Si hemos llamado al login para configuración
        /// <summary>
        /// Set only after a fully successful login; `FormClosing` resets it to false if a
        /// `LoggedIn` handler throws.
        /// </summary>
        bool conectado = false;
        bool soloSupervisor = false;
        /// <summary>
        /// Written on the worker thread when the lookup fails, and read by `btnAceptar_Click` after
        /// the loading dialog returns; while it is true, no credential check or message runs.
        /// </summary>
        bool error = false;
        /// <summary>
        /// Operator found by the worker, or null when no match exists or the cloud login is
        /// refused; it becomes the public `Operador` only on success.
        /// </summary>
        Operador operador = null;
        /// <summary>
        /// Assigned only by the cloud branch of the worker, and copied to `instancia` on success.
        /// </summary>
        string _instancia = null;
        #endregion

        #region Constructores

        /// <summary>
        /// Each shorter constructor falls through to the two-argument one, with the `logomn3` icon
        /// and non-supervisor mode as defaults.
        /// </summary>
        public frmLoginWelleTo() : this(Comun.Properties.Resources.logomn3) { }

        public frmLoginWelleTo(Icon icono) : this(icono, false) { }

        public frmLoginWelleTo(bool soloSupervisor) : this(Comun.Properties.Resources.logomn3, soloSupervisor) { }

        /// <summary>
        /// Constructor de la clase 
        /// </summary>
        public frmLoginWelleTo(Icon icono, bool modoSupervisor)
        {
            InitializeComponent();

            // A null icon, for example from `MostrarLogin` callers, falls back to the default
            // logo.
            if (icono == null) icono = Comun.Properties.Resources.logomn3;
            this.Icon = icono;

            if (modoSupervisor)
            {
                soloSupervisor = true;
            }

        }

        #endregion

        #region Operaciones


        /// <summary>
        /// Pre-fills and relabels the name field by mode. A supervisor-only login fixes the user
        /// name, while a normal login shows the password recovery link.
        /// </summary>
        private void frmLoginWelleTo_Load(object sender, EventArgs e)
        {
            this.CancelButton = btnSalir;
            // Starts from the last user name saved by a successful non-supervisor login.
            mnNombre.Valor = AppContext.AppContext.NombreUsuarioEnRegistro;
            // Puts the caret at the start without selecting the pre-filled text.
            mnNombre.CampoTexto.Select(0, 0);

            if (!Modelo.Configuracion.ObtenerConfiguracion.CloudClienteServidor)
            {
                if (SoloSupervisor)
                {
                    // With Active Directory validation, the supervisor is identified by its
                    // directory login rather than the literal name "Supervisor".
                    if (AppContext.AppContext.configgenerales.validarDirectorioActivo)
                        mnNombre.Valor = AppContext.AppContext.ContextoCom.supervisorDirectorioActivo.LoginDA;
                    else mnNombre.Valor = "Supervisor";

                    // The supervisor name is fixed, so only the password can be typed.
                    mnNombre.Enabled = false;
                }
                else
                {
                    lnkContrasena.Visible = true;
                    // Grows the form by the link's height so the newly visible link is not
                    // clipped.
                    this.Height += lnkContrasena.Height;
                }
            }
            else
            {
                if (SoloSupervisor)
                {
                    mnNombre.Etiqueta = "Introduce el correo del usuario Supervisor:";
                    // Reads back the supervisor e-mail that a successful cloud supervisor login
                    // stores under the same key.
                    mnNombre.Valor = Controles.Auxiliar.Registro.leerClave("Comun\\Login", "cuentaSupervisor");
                }
                else
                {
                    mnNombre.Etiqueta = "Dirección de correo electrónico:";
                    lnkContrasena.Visible = true;
                    this.Height += lnkContrasena.Height;
                }
            }
        }

        /// <summary>
        /// Drives the whole login: field validation, background lookup, password state check,
        /// failure handling and logging, or the success path that publishes results and closes the
        /// form.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (Modelo.Configuracion.ObtenerConfiguracion.CloudClienteServidor)
            {
                // Cloud mode needs a valid e-mail and a non-empty password before contacting the
                // service. Desktop mode only needs a name, and an empty password goes on to
                // `ComprobarClave`.
                if (!Cadenas.esEmailValido(mnNombre.Text))
                {
                    MessageBoxHelper.ShowWarning("Introduce tu dirección de correo electrónico");
                    return;
                }
                else if (string.IsNullOrEmpty(mnContrasena.Text))
                {
                    MessageBoxHelper.ShowWarning("Introduce tu contraseña");
                    return;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(mnNombre.Text))
                {
                    MessageBoxHelper.ShowWarning("Introduce tu usuario");
                    return;
                }
            }

            // Cleared before each attempt so a failure from a previous click does not block this
            // one.
            error = false;
            bgwLogin.RunWorkerAsync(this.Handle);
            // `ShowDialog` blocks here, while still pumping messages, so the worker's `Invoke`
            // calls can run; it returns once `RunWorkerCompleted` disposes the dialog.
            Cargando(this, "Comprobando...");

            if (!error)
            {
                // Taken from the found operator, or from the registry value when there is no
                // operator.
                NumEmpresa = cargarNumEmpresa(operador);

                // Starts as Erronea and is only reassigned in desktop mode. In cloud mode, a
                // non-null operator alone means success, because the remote service already
                // checked the password.
                EstadoClave estadoClave = EstadoClave.Erronea;
                if (operador != null && !Modelo.Configuracion.ObtenerConfiguracion.CloudClienteServidor)
                {
                    string claveFormulario = (string)mnContrasena.Valor;
                    string claveOperador = operador.Clave;
                    bool passwordEncrypted = false;
                    
                    // Aquí obtenemos el estado de la clave
                    estadoClave = ComprobarClave(claveFormulario, claveOperador, passwordEncrypted, (int)operador.ConsultaIgu.GetValueOrDefault());
                }
                
                // Fails when no operator was found, or, in desktop mode, when the password state
                // is anything but Correcta; Directorio gets only the generic message.
                if (operador == null || (!Modelo.Configuracion.ObtenerConfiguracion.CloudClienteServidor && estadoClave != EstadoClave.Correcta))
                {
                    string mensajeError = "Usuario y/o contraseña incorrectos";

                    if (SoloSupervisor && Modelo.Configuracion.ObtenerConfiguracion.CloudClienteServidor)
                        mensajeError += string.Format("{0}Recuerda que para esta operación debes iniciar sesión con el administrador de la cuenta", Environment.NewLine);

                    if (!Modelo.Configuracion.ObtenerConfiguracion.CloudClienteServidor)
                    {
                        // An expired password also starts the recovery tool, so the operator gets
                        // a mail to set a new one.
                        if (AppContext.AppContext.configgenerales.bcontraseñasSeguras && estadoClave == EstadoClave.Caducada)
                        {
                            restaurarClaveEscritorio();

                            if (operador != null && operador.mailCambioClave != null)
                                mensajeError = string.Format("Tu contraseña ha caducado. Te acabamos de enviar un correo a {0} para que establezcas una nueva", operador.mailCambioClave);
                            else
                                mensajeError = "La contraseña ha caducado. Debe ponerse en contacto con el administrador de la cuenta";
                        }
                        else if (AppContext.AppContext.configgenerales.bbloquearAcceso && estadoClave == EstadoClave.Bloqueada)
                        {
                            mensajeError = "La cuenta ha sido bloqueada. Ponte en contacto con el administrador para " +
                                "cambiar la contraseña y desbloquear la cuenta";
                        }
                        else if (estadoClave == EstadoClave.Erronea)
                        {
                            if (operador != null)
                            {
                                // Persists the failed-attempt count that `ComprobarClave` compares
                                // against 5 on the next attempt.
                                operador.ConsultaIgu++;
                                ServicioOperador.actualizarOperador(instancia, operador);
                            }
                        }
                    }

                    MessageBox.Show(mensajeError, "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    // Clears only the password, so the user name stays for the retry.
                    mnContrasena.Valor = "";
                    mnContrasena.CampoTexto.Focus();

                    // The failed-login log is always written with operator id -1.
                    int idOperador = -1;
                    if(!Modelo.Configuracion.ObtenerConfiguracion.CloudClienteServidor)
                    {
                        // Registramos el log de LOPD
                        if (GestorLopd.GestionLogsActivada(instancia, idOperador))
                            RegistroAccionesLopd.RegistrarEntradaFallidaOperador(instancia, Convert.ToString(mnNombre.Valor), estadoClave == EstadoClave.Bloqueada, idOperador);
                    }
                    else
                    {
                        // Only a Bloqueada state selects LoginBlocked. Because `estadoClave` is
                        // only set in desktop mode, this branch gets LoginError.
                        RegistroAccionesLopd.TipoAccion tipo = estadoClave == EstadoClave.Bloqueada ?
                            RegistroAccionesLopd.TipoAccion.LoginBlocked : RegistroAccionesLopd.TipoAccion.LoginError;
                        GestorLopd.RegistrarLogAPI(tipo, Convert.ToString(mnNombre.Valor));
                    }
                    
                }
                else
                {
                    // A correct desktop login resets the failed-attempt counter. Then, when secure
                    // passwords are on, non-supervisors get a prompt on the days
                    // `claveProximaAcaducar` picks.
                    if (operador != null && !Modelo.Configuracion.ObtenerConfiguracion.CloudClienteServidor)
                    {
                        // Establecemos el contador de errores en cero
                        operador.ConsultaIgu = 0;
                        ServicioOperador.actualizarOperador(instancia, operador);

                        if (AppContext.AppContext.configgenerales.bcontraseñasSeguras &&
                                !operador.EsSupervisor && claveProximaAcaducar())
                        {
                            if (MessageBoxHelper.ShowQuestion(
                                        "Tu contraseña de acceso caducará pronto. ¿Deseas cambiarla ahora?") == DialogResult.Yes)
                            {
                                restaurarClaveEscritorio();
                            }
                        }
                    }

                    // The public results are set only on success, so a failed attempt leaves
                    // `instancia` and `Operador` untouched.
                    instancia = this._instancia;
                    Operador = operador;

                    // Falls back to company 1 when the chosen company does not exist, and stores 1
                    // back into `AppContext` as well.
                    if (!ServicioComun.existeEmpresa(instancia, NumEmpresa))
                    {
                        MessageBoxHelper.ShowWarning("No se ha podido cargar la Empresa seleccionada. Se cargará la Empresa de prueba");
                        NumEmpresa = AppContext.AppContext.numEmpresaEnRegistro = 1;
                    }

                    if (GestorLopd.GestionLogsActivada(instancia, -1))
                        RegistroAccionesLopd.RegistrarEntradaOperador(instancia, operador);

                    conectado = true;

                    // Remembers the name for the next `Load`: ordinary users in
                    // `NombreUsuarioEnRegistro`, and cloud supervisors in the `cuentaSupervisor`
                    // key.
                    if (!SoloSupervisor)
                        AppContext.AppContext.NombreUsuarioEnRegistro = mnNombre.Valor + "";
                    else if (Modelo.Configuracion.ObtenerConfiguracion.CloudClienteServidor)
                        Controles.Auxiliar.Registro.modificarClave("Comun\\Login", "cuentaSupervisor", mnNombre.Valor + "");

                    if (Modelo.Configuracion.ObtenerConfiguracion.CloudClienteServidor)
                    {
                        Modelo.Entidades.OneToOne icodcli = Modelo.Factorias.Servicios.ServicioOneToOne.buscarOneToOneInstalacion(this.instancia);
                        // The installation's `icodcli` is stored only when it is positive; a
                        // missing record gives 0 and is skipped.
                        if ((icodcli?.icodcli ?? 0) > 0)
                            AppContext.AppContext.IcodcliInstalacion = icodcli.icodcli;
                    }

                    // Closing raises `FormClosing`, which builds the user context and fires
                    // `LoggedIn`.
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Decides the desktop password state. The Active Directory check replaces the local one
        /// when it is enabled and the operator has a directory login. Otherwise the lockout, the
        /// password match and the 90-day expiry are checked in that order.
        /// </summary>
        EstadoClave ComprobarClave(string claveFormulario, string claveOperador, bool passwordEncrypted, int intentos)
        {
            //comprobamos si hay que utilizar el directorio activo en vez de la contraseña
            if (AppContext.AppContext.configgenerales.validarDirectorioActivo && !string.IsNullOrEmpty(operador.LoginDA))
            {
                // Nos logamos en el directorio activo
                if (AuxDirectorioActivo.ValidarUsuario(operador.LoginDA, claveFormulario))
                {
                    return EstadoClave.Correcta;
                }

                // Directorio means the directory rejected the credentials; the caller treats it as
                // a plain failure.
                return EstadoClave.Directorio;
            }
            else 
            {
                // Primero comprobamos si ha intentado entrar demasiadas veces
                if (AppContext.AppContext.configgenerales.bbloquearAcceso && intentos >= 5)
                {
                    // Bloqueada
                    return EstadoClave.Bloqueada;
                }
                else
                {
                    // The lockout check comes first, so after 5 or more failed attempts even a
                    // correct password returns Bloqueada.
                    bool coincide = ServicioComun.comprobarClave(claveFormulario, claveOperador, false);

                    if (!coincide)
                    {
                        // Clave incorrecta
                        return EstadoClave.Erronea;
                    }
                    else
                    {
                        // Comprobamos si debe cambiar de contraseña o no
                        if (coincide && AppContext.AppContext.configgenerales.bcontraseñasSeguras && operador.fechaCambioClave != null)
                        {
                            // Days since the last change, counted from today's date. A change 91
                            // days ago gives 91 > 90, so the state is Caducada; a change 90 days
                            // ago is still Correcta.
                            double caducaEnDias = (System.DateTime.Now.Date - operador.fechaCambioClave.Value).TotalDays;

                            if (caducaEnDias > 90)
                                return EstadoClave.Caducada;
                        }

                        return EstadoClave.Correcta;
                    }
                }
            }
        }

        /// <summary>
        /// Warns only on days 83, 87 and 89 after the last change, just before the 90-day expiry.
        /// The exact equality only matches when `fechaCambioClave` has no time part, so day 84 or a
        /// fractional value gives false.
        /// </summary>
        bool claveProximaAcaducar()
        {
            if (operador.fechaCambioClave != null)
            {
                double caducaEnDias = (System.DateTime.Now.Date - operador.fechaCambioClave.Value).TotalDays;

                return caducaEnDias == 83 || caducaEnDias == 87 || caducaEnDias == 89;
            }
            else return false;
        }

        /// <summary>
        /// Uses the operator's `Usuario` as the company number when it is positive. A null
        /// operator, or a `Usuario` that is null or not positive, uses the registry company
        /// instead; for example, `Usuario` 3 gives 3, and 0 gives the registry value.
        /// </summary>
        public static int cargarNumEmpresa(Operador operador)
        {
            int numEmpresa = 1;
            if (operador != null && operador.Usuario != null && operador.Usuario > 0)
                numEmpresa = operador.Usuario.Value;
            else
            {
                numEmpresa = AppContext.AppContext.numEmpresaEnRegistro;
            }
            return numEmpresa;
        }
        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Focuses the name field when it is empty, otherwise the password field, since the name is
        /// often pre-filled.
        /// </summary>
        private void frmLoginWelleTo_Shown(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(mnNombre.Text))
                mnNombre.CampoTexto.Focus();
            else
                mnContrasena.CampoTexto.Focus();
        }

        /// <summary>
        /// On a successful close, builds the global user context and notifies subscribers. If a
        /// handler throws, `conectado` is reset so callers see the login as failed, and the
        /// exception propagates.
        /// </summary>
        private void frmLoginWelleTo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.conectado && !abrirParaConfiguracion)
            {
                AppContext.AppContext.ContextoUsu = new Modelo.Contexto.ContextoUsu(instancia, NumEmpresa, Operador);
    
                if (this.LoggedIn != null)
                {
                    try
                    {
                        this.LoggedIn(null, new LoggedInEventArgs(AppContext.AppContext.ContextoUsu));
                    }
                    catch
                    {
                        this.conectado = false;
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Runs off the UI thread, so every control read or dialog goes through `Invoke`. It stores
        /// the found operator and instance for the click handler, and reports failures through
        /// `error`.
        /// </summary>
        private void bgwLogin_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Reads the control value on the UI thread; that call is serviced by the message
                // loop of the modal loading dialog.
                string nombreUsuario = (string)this.Invoke(new Func<string>(() => (string)mnNombre.Valor));

                if(Modelo.Configuracion.ObtenerConfiguracion.CloudClienteServidor)
                {//Login Cloud Cliente-Servidor
                    string contraseña = (string)this.Invoke(new Func<string>(() => (string)mnContrasena.Valor));
                    Modelo.Contexto.ContextoCom contexto = AppContext.AppContext.LoginCloudClienteServidor(nombreUsuario, contraseña);
                    // A supervisor-only login accepts the cloud context only if its operator is a
                    // supervisor; otherwise `operador` stays null and the click handler reports a
                    // failure.
                    if (contexto != null && (!SoloSupervisor || contexto.operador.EsSupervisor))
                    {
                        this.operador = contexto.operador;
                        this._instancia = contexto.instancia;

                        // When `DPALogin` is on, the credentials are stored only after an accepted
                        // cloud login.
                        if (DPALogin) Comun.CloudClienteServidor.Auxiliar.Contraseñas.AlmacenarDPALogin(nombreUsuario, contraseña, "ServicioWelleTo");
                    }
                }
                else
                { // Login normal
                    // Looks up the operator by name alone; the password is checked later by
                    // `ComprobarClave`.
                    operador = ServicioOperador.buscarOperador(null, nombreUsuario, Comun.AppContext.AppContext.ContextoCom.confGeneral.validarDirectorioActivo);

                    AppContext.AppContext.VerificarConfiguracionDocumentacion(instancia);
                }
                
            }
            catch (Modelo.OneDrive.Excepciones.OneDriveConfigMissingException)
            {
                // Each handled configuration exception sets `error`, shows the message, opens the
                // configuration tool and closes the login form, all on the UI thread.
                error = true;
                this.Invoke(new Action(() =>
                {
                    MessageBoxHelper.ShowInfo("Es necesario configurar el directorio de OneDrive para acceder a la documentación de WelleTo. Se abrirá la ventana de configuración.");
                    Comun.Auxiliar.EnviarDatos.AbrirNetApp(operador, "ConfigOneDrive.exe", "Configuración OneDrive", 30, true);
                    this.Close();
                }));
            }
            catch (Modelo.Auxiliar.Excepciones.DocumentacionSeperadaConfigMissingException)
            {
                error = true;
                this.Invoke(new Action(() =>
                {
                    MessageBoxHelper.ShowInfo("Es necesario configurar el directorio del programa para acceder a la documentación de WelleTo. Se abrirá la ventana de configuración.");
                    Comun.Auxiliar.EnviarDatos.AbrirNetApp(operador, "ConfigOneDrive.exe", "Configuración Documentación", 30, true, "SEPARADA");
                    this.Close();
                }));
            }
            catch (Exception exc)
            {
                // Any other failure is logged and shown on the UI thread; setting `error` skips
                // all credential handling in the click handler.
                LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.Error);
                this.Invoke(new Action(() =>
                {
                    MessageBox.Show(this, "No se ha podido conectar con la base de datos. " +
                            Environment.NewLine + exc.Message,
                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }));
                error = true;
            }
        }

        /// <summary>
        /// Disposing the loading dialog ends the blocking `ShowDialog` in `btnAceptar_Click`.
        /// </summary>
        private void bgwLogin_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Descargando(this);
        }

        /// <summary>
        /// Static, so one loading dialog is shared by all callers; a new `Cargando` call closes any
        /// dialog that is still open.
        /// </summary>
        private static frmCargando formCargando = null;

        /// <summary>
        /// Shows a modal loading dialog owned by `formulario`, using the default text when `texto`
        /// is empty. The call blocks until `Descargando` disposes the dialog.
        /// </summary>
        public static void Cargando(Form formulario, string texto)
        {
            if (formCargando != null)
            {
                formCargando.Close();
            }

            if (string.IsNullOrEmpty(texto))
                formCargando = new frmCargando();
            else
                formCargando = new frmCargando(texto);

            formCargando.ShowDialog(formulario);
        }

        /// <summary>
        /// Does nothing when no loading dialog is open.
        /// </summary>
        public static void Descargando(Form formulario)
        {
            if (formCargando != null)
            {
                formCargando.Dispose();
                formCargando = null;
            }
        }

        /// <summary>
        /// Runs `eventoLoggedIn` for a caller-supplied context, asking for a login first when no
        /// operator is given, or when a supervisor is required and the given one is not. A
        /// cancelled or failed login returns without calling it.
        /// </summary>
        public static void MostrarLogin(string instancia, int numEmpresa, LoggedInEventHandler eventoLoggedIn, bool soloSupervisor = false, Modelo.Entidades.Operador operadorPrograma = null, System.Drawing.Icon icono = null)
        {
            if(operadorPrograma == null || (soloSupervisor && !operadorPrograma.EsSupervisor))
            {
                if (icono == null) icono = Comun.Properties.Resources.logomn3;
                using (frmLoginWelleTo login = new frmLoginWelleTo(icono, soloSupervisor))
                {
                    // Stops `FormClosing` from replacing the global context, because this method
                    // raises its own callback.
                    login.abrirParaConfiguracion = true;
                    login.ShowDialog();
                    
                    // A passed-in operator is kept even after a supervisor login, so the
                    // supervisor login only gates the call; the found operator is used only when
                    // none was given.
                    if(operadorPrograma == null)
                        operadorPrograma = login.operador;
                    if (!login.Conectado)
                        return;
                }
            }

            eventoLoggedIn(null, new LoggedInEventArgs(new Modelo.Contexto.ContextoUsu(instancia, numEmpresa, operadorPrograma)));
        }

        #endregion

        /// <summary>
        /// Cloud mode opens the service's password recovery page; desktop mode starts the local
        /// recovery tool.
        /// </summary>
        private void lnkContrasena_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            if (Modelo.Configuracion.ObtenerConfiguracion.CloudClienteServidor)
                System.Diagnostics.Process.Start(Modelo.CloudClienteServidor.AuxCloudClienteServidor.URL_RECUPERAR_CONTRASEÑA);
            else
                restaurarClaveEscritorio();
		}

        /// <summary>
        /// Toggles password masking and switches the eye icon to match: closed eye while masked,
        /// open eye while visible.
        /// </summary>
        private void imgVerClave_Click(object sender, EventArgs e)
        {
            mnContrasena.CampoTexto.Properties.UseSystemPasswordChar = !mnContrasena.CampoTexto.Properties.UseSystemPasswordChar;
            
            imgVerClave.Image = mnContrasena.CampoTexto.Properties.UseSystemPasswordChar ? Comun.Properties.Resources.icono_ojo_cerrado_blanco : Comun.Properties.Resources.icono_ojo_abierto_blanco;
        }

        private void imgVerClave_Paint(object sender, PaintEventArgs e)
        {
            // The border widths are given in left, top, right, bottom order, so the icon has
            // light-gray 1-pixel borders on three sides and none on the left.
            ControlPaint.DrawBorder(e.Graphics, imgVerClave.ClientRectangle, Color.LightGray , 0, ButtonBorderStyle.None,
                                                                             Color.LightGray, 1, ButtonBorderStyle.Solid,
                                                                             Color.LightGray, 1, ButtonBorderStyle.Solid,
                                                                             Color.LightGray, 1, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Starts the password recovery tool for the current operator with space-separated
        /// arguments: operator, recovery e-mail and installation `icodcli`, or 0 when none is
        /// found. Without a recovery e-mail it only shows a message.
        /// </summary>
        private void restaurarClaveEscritorio()
        {
            Modelo.Entidades.OneToOne icodcli = Modelo.Factorias.Servicios.ServicioOneToOne.buscarOneToOneInstalacion(this.instancia);

            if (operador != null && operador.mailCambioClave != null)
            {
                string parametrosRecuperar = string.Format("{0} {1} {2}", operador.Operador1, operador.mailCambioClave, icodcli?.icodcli ?? 0);

                EnviarDatos.AbrirNetApp(operador, "RecuperarClave.exe", "RecuperarClave.exe",
                    20, true, parametrosRecuperar, true, true, false);
            }
            else
            {
                Comun.Auxiliar.MessageBoxHelper.ShowInfo("El operador no tiene correo para restablecer contraseña");
            }
        }

        /// <summary>
        /// Result of `ComprobarClave`; only Correcta lets a desktop login succeed.
        /// </summary>
        enum EstadoClave
        {
            Correcta,
            Directorio,
            Erronea,
            Caducada,
            Bloqueada
        }
    }
}
