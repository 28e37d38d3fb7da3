/*
 * Runs a three-tab wizard dialog that creates or edits one mail account record (cuencorreo): the
 * account type (POP3, IMAP, Outlook folder sync or send-only), the server data and the user
 * credentials. The short constructor starts a blank account. The constructor that takes a line
 * number loads a stored account through cargarDatosCuenta and opens on the last tab. Radio-button
 * and checkbox handlers show, hide, move and enable dependent controls, and they call each other,
 * so the order in which control values are set matters. On the last tab the forward button becomes
 * "Guardar" and runs guardarDatosCuenta, which validates the form, copies the values into cuenta,
 * saves it through ServicioCorreo and reloads the owner form's account list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Modelo.Entidades;
using Comun.Auxiliar;
using Redemption;
using DevExpress.XtraEditors;
using Comun.Correo.Forms;
using Modelo.Correo;

namespace Comun.Correo
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Dialog that works on a single cuencorreo held in the cuenta field. For a new account, the
    /// Load handler first asks for the address and fills in server settings from its domain.
    /// </summary>
    public class frmModificarCuenta : Form
    {
        /// <summary>
        /// Operator code passed to ServicioCorreo when the stored account is looked up, and set on
        /// a new cuencorreo.
        /// </summary>
        private int iCodOpe;

        /// <summary>
        /// Instance identifier passed to every ServicioCorreo call and to CorreosImap.
        /// </summary>
        private string instancia;

        /// <summary>
        /// Account being edited. The constructor creates an empty one, and cargarDatosCuenta
        /// replaces it with the stored record.
        /// </summary>
        private cuencorreo cuenta;

        /// <summary>
        /// -1 means a new account. Any other value is the stored account's line and makes
        /// guardarDatosCuenta update the record instead of creating it.
        /// </summary>
        private int iLinea = -1;

        /// <summary>
        /// Set to true only at the end of cargarDatosCuenta, so for a new account it stays false
        /// and chkGuardarEnviados_CheckedChanged never shows its duplicate-copy warning.
        /// </summary>
        private bool inicializado = false;
        private IContainer components = null;
        private TabControl tabControl;
        private TabPage tabTipoCuenta;
        private RadioButton radPop3;
        private TabPage tabServidor;
        private TabPage tabUsuario;
        private Label lblImap;
        private RadioButton radImap;
        private Label lblPop3;
        private Button btnSiguiente;
        private Button btnAnterior;
        private CheckBox chkUsarMismoServidor;
        private TextBox txtPuertoSaliente;
        private Label lblPuertoSaliente;
        private Label lblServidorSaliente;
        private TextBox txtServidorSaliente;
        private TextBox txtPuertoEntrante;
        private Label lblPuertoEntrante;
        private Label lblServidorEntrante;
        private TextBox txtServidorEntrante;
        private Button btnCancelar;
        private Label lblNombreUsuario;
        private TextBox txtNombreUsuario;
        private Label lblDatosIdentificacionCuenta;
        private Label lblDireccionCorreo;
        private TextBox txtDireccionCorreo;
        private Label lblDias;
        private TextBox txtDiasBorrar;
        private CheckBox chkDespuesDeDias;
        private CheckBox chkDejarMensajesServidor;
        private GroupBox groupDatosSaliente;
        private CheckBox chkNoAutenticacionSaliente;
        private Label lblContrasenhaSaliente;
        private Label lblUsuarioSaliente;
        private TextBox txtContrasenaSaliente;
        private TextBox txtUsuarioSaliente;
        private GroupBox groupDatosEntrante;
        private Label lblContrasenhaEntrante;
        private Label lblUsuarioEntrante;
        private TextBox txtContrasenhaEntrante;
        private TextBox txtUsuarioEntrante;
        private CheckBox chkAPOP;
        private RadioButton radOutlook;
        private CheckBox chkSubcarpetas;
        private Label lblCarpeta;
        private TextBox txtCarpeta;
        private Button btnSeleccionarCarpeta;
        private DateTimePicker dtpDesde;
        private CheckBox chkIgnorar;
        private GroupBox grpSincronizacionOutlook;
        private CheckBox chkSmtpCompatibilidad;
        private RadioButton radNoDescargar;
        private Label lblNoDescargar;
        private TextBox txtNombreEnviadosIMAP;
        private CheckBox chkGuardarEnviados;
        private CheckBox chkMoverEliminadosIMAP;
        private TextBox txtCarpetaEliminadosIMAP;
        private ComboBox cmbCifradoEntrante;
        private Label lblCifradoEntrante;
        private ComboBox cmbCifradoSaliente;
        private Label lblCifradoSaliente;
        private CheckBox chkImapMeses;
        private ComboBox cmbImapMeses;
        private CheckBox chkMoverAsociadosIMAP;
        private TextBox txtCarpetaAsociadosIMAP;
        private ComboBox cboSecSaveIMAP;
        private Label lblSecSaveIMAP;
        private TextBox txtPortSaveIMAP;
        private Label lblPortSaveIMAP;
        private Label lblSmtpSaveIMAP;
        private TextBox txtServSaveIMAP;
        private Panel pnlSaveSentIMAP;
        private Panel panel2;
        private Panel panel1;
        private CheckBox chkGuardarBorradoresIMAP;
        private TextBox txtGuardarBorradoresIMAP;
        private CheckBox chkSubscribe;

        /// <summary>
        /// Copies the current IMAP server fields into cuenta, then wraps cuenta in a CorreosImap.
        /// Reading this property therefore changes cuenta.
        /// </summary>
        private CorreosImap CuentaImap
        {
            get
            {
                if (cuenta == null)
                    return null;

                // In IMAP mode the incoming server fields are used. In any other mode the separate
                // "save sent items" IMAP panel is used, and its values go to the ServerSentToImap
                // fields instead.
                bool imap4 = radImap.Checked;
                int iPuerto = 993;
                Int32.TryParse(imap4 ? txtPuertoEntrante.Text : txtPortSaveIMAP.Text, out iPuerto);

                if (imap4)
                {
                    cuenta.Pop3Mail = txtServidorEntrante.Text;
                    cuenta.PuertoPopMail = iPuerto;
                    // An unselected combo has SelectedIndex -1, which is stored as 0, the first
                    // item ("Ninguno").
                    cuenta.IMAPSSL = (short)(cmbCifradoEntrante.SelectedIndex >= 0 ? cmbCifradoEntrante.SelectedIndex : 0);
                }
                else
                {
                    cuenta.ServerSentToImap = txtServSaveIMAP.Text;
                    cuenta.ServerSentToImapPort = iPuerto;
                    cuenta.ServerSentToImapSSL = (short)(cboSecSaveIMAP.SelectedIndex >= 0 ? cboSecSaveIMAP.SelectedIndex : 0);
                }

                return new CorreosImap(instancia, cuenta);
            }
        }

        /// <summary>
        /// InitializeComponent must run first, because every later line uses the controls it
        /// creates.
        /// </summary>
        public frmModificarCuenta(String instancia, int iCodOpe)
        {
            this.InitializeComponent();

            this.iCodOpe = iCodOpe;
            this.instancia = instancia;

            cuenta = new cuencorreo();
            cuenta.iCodOpe = iCodOpe;

            // Seeds the folder boxes with the defaults of a fresh cuencorreo.
            txtNombreEnviadosIMAP.Text = cuenta.carpetaEnviadosIMAP;
            txtCarpetaEliminadosIMAP.Text = cuenta.carpetaEliminadosIMAP;
            txtCarpetaAsociadosIMAP.Text = cuenta.carpetaAsociadosIMAP;

            rellenarComboImapMeses();
            // Index 0 is "Ninguno" in both encryption combos.
            cmbCifradoEntrante.SelectedIndex = 0;
            cmbCifradoSaliente.SelectedIndex = 0;
        }

        /// <summary>
        /// Edit constructor. It builds the blank form through the other constructor, then loads the
        /// stored account over it.
        /// </summary>
        public frmModificarCuenta(String instancia, int iCodOpe, int iLinea)
            : this(instancia, iCodOpe)
        {
            // Tab 2 is the last of the three tabs, "Datos de Usuario".
            tabControl.SelectedIndex = 2;
            this.Text = "Modificar cuenta de correo";

            // Called directly so that the buttons match tab 2: Anterior is enabled and the forward
            // button reads "Guardar".
            tabControl_SelectedIndexChanged(null, null);

            // Must be set before cargarDatosCuenta, which looks up the account by this line.
            this.iLinea = iLinea;

            rellenarComboImapMeses();
            cargarDatosCuenta();

            // This handler is attached to the checkbox's Click event, so setting Checked in code
            // doesn't run it. The direct call syncs the "after days" controls with the loaded
            // value.
            chkDejarMensajesServidor_CheckedChanged(null, null);
        }

        /// <summary>
        /// Used for both ports and the day count. Convert.ToInt32 throws on non-numeric or
        /// out-of-range text, and the catch turns that into false.
        /// </summary>
        private bool esNumeroPuertoCorrecto(string cadena)
        {
            try
            {
                int iCandidato = Convert.ToInt32(cadena);
                // Accepts 1 through 65536 inclusive. For example "587" passes, while "0" and "abc"
                // fail.
                return (iCandidato <= Math.Pow(2, 16) && iCandidato > 0);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Binds month options to cmbImapMeses. Each entry shows its Key text and yields its Value
        /// as SelectedValue, a number of months (for example "1 Año" gives 12).
        /// </summary>
        private void rellenarComboImapMeses()
        {
            Dictionary<string, int> source = new Dictionary<string, int>();
            source.Add("1 Mes", 1);
            source.Add("2 Meses", 2);
            source.Add("3 Meses", 3);
            source.Add("4 Meses", 4);
            source.Add("5 Meses", 5);
            source.Add("6 Meses", 6);
            source.Add("1 Año", 12);
            source.Add("2 Años", 24);

            cmbImapMeses.DataSource = new BindingSource(source, null);
            cmbImapMeses.DisplayMember = "Key";
            cmbImapMeses.ValueMember = "Value";
        }

        /// <summary>
        /// Gathers every validation problem into one message before deciding anything. Only when
        /// there are none does it copy all control values into cuenta, save it and close the form.
        /// </summary>
        private void guardarDatosCuenta()
        {
            bool hayErrores = false;

            string mensaje = "Debe solucionar los siguientes problemas antes de continuar: " + Environment.NewLine + Environment.NewLine;

            if (String.IsNullOrEmpty(txtNombreUsuario.Text))
            {
                mensaje += "- El nombre de usuario es obligatorio." + Environment.NewLine;
                hayErrores = true;
            }

            if (String.IsNullOrEmpty(txtDireccionCorreo.Text))
            {
                mensaje += "- La dirección de correo electrónico es obligatoria." + Environment.NewLine;
                hayErrores = true;
            }

            // Incoming server, credential and port checks apply only to POP3 and IMAP. The Outlook
            // and send-only modes skip them.
            if ((radPop3.Checked || radImap.Checked) && (String.IsNullOrEmpty(txtUsuarioEntrante.Text)))
            {
                mensaje += "- Los datos de identificación para el servidor de correo entrante son obligatorios." + Environment.NewLine;
                hayErrores = true;
            }

            // The Outlook folder counts as chosen only through txtCarpeta.Tag, which holds the
            // folder entry ID. The visible text may be a placeholder.
            if (radOutlook.Checked && (txtCarpeta.Tag == null || String.IsNullOrEmpty(txtCarpeta.Tag.ToString())))
            {
                mensaje += "- Debes seleccionar una carpeta del Outlook para realizar la sincronización." + Environment.NewLine;
                hayErrores = true;
            }

            // Outgoing credentials are not required when no authentication is selected or when the
            // incoming ones are reused.
            if (!chkNoAutenticacionSaliente.Checked && !chkUsarMismoServidor.Checked && (String.IsNullOrEmpty(txtUsuarioSaliente.Text)))
            {
                mensaje += "- Los datos de identificación para el servidor de correo saliente son obligatorios." + Environment.NewLine;
                hayErrores = true;
            }

            if ((radPop3.Checked || radImap.Checked) && (String.IsNullOrEmpty(txtServidorEntrante.Text)))
            {
                mensaje += "- El servidor de correo entrante es obligatorio." + Environment.NewLine;
                hayErrores = true;
            }

            if (!chkUsarMismoServidor.Checked && (String.IsNullOrEmpty(txtServidorSaliente.Text)))
            {
                mensaje += "- El servidor de correo saliente es obligatorio." + Environment.NewLine;
                hayErrores = true;
            }

            if ((radPop3.Checked || radImap.Checked) && (!esNumeroPuertoCorrecto(txtPuertoEntrante.Text)))
            {
                mensaje += "- El puerto del servidor de correo entrante no es correcto." + Environment.NewLine;
                hayErrores = true;
            }

            // The outgoing port is checked in every mode, since every mode sends mail.
            if (!esNumeroPuertoCorrecto(txtPuertoSaliente.Text))
            {
                mensaje += "- El puerto del servidor de correo saliente no es correcto." + Environment.NewLine;
                hayErrores = true;
            }

            // A bad day count is an error only when "after days" is ticked. Otherwise the box is
            // reset to "5", so the Convert.ToInt32 further down does not throw.
            if (!esNumeroPuertoCorrecto(txtDiasBorrar.Text))
            {
                if (chkDespuesDeDias.Checked)
                {
                    mensaje += "- El número de días especificado no es válido." + Environment.NewLine;
                    hayErrores = true;
                }
                else
                    txtDiasBorrar.Text = "5";
            }

            if (!hayErrores)
            {
                // En caso contrario los valores del TextBox se asignan a los campos de la tabla de la BBDD.
                cuenta.NombreMail = txtNombreUsuario.Text;
                cuenta.CuentaMail = txtDireccionCorreo.Text;
                cuenta.UsuarioMail = txtUsuarioEntrante.Text;
                // Both passwords are stored through Claves.encriptar, not as typed.
                cuenta.ClaveMail = Modelo.Conversores.Claves.encriptar(txtContrasenhaEntrante.Text);
                cuenta.UsuarioSmtp = txtUsuarioSaliente.Text;
                cuenta.ClaveSmtp = Modelo.Conversores.Claves.encriptar(txtContrasenaSaliente.Text);
                // 0 means no SMTP authentication and 1 means user and password are required.
                cuenta.SmtpConClave = (short)(chkNoAutenticacionSaliente.Checked ? 0 : 1);
                // Sincronizar 0 marks a send-only account, which cargarDatosCuenta maps back to
                // radNoDescargar.
                cuenta.Sincronizar = (short)(radNoDescargar.Checked ? 0 : 1);
                // Only IMAP gets a ServerType ("I"). POP3, Outlook and send-only all store null,
                // which the create branch below relies on.
                cuenta.ServerType = radImap.Checked ? "I" : null;
                cuenta.Pop3Mail = txtServidorEntrante.Text;
                cuenta.SmtpMail = txtServidorSaliente.Text;
                cuenta.PuertoPopMail = Convert.ToInt32(txtPuertoEntrante.Text);
                cuenta.PuertoSmtpMail = Convert.ToInt32(txtPuertoSaliente.Text);
                cuenta.IMAPSSL = (short)cmbCifradoEntrante.SelectedIndex;
                cuenta.SmtpSSL = (short)cmbCifradoSaliente.SelectedIndex;
                cuenta.MailCopia = (short)(chkDejarMensajesServidor.Checked ? 1 : 0);
                cuenta.MailCopiaQuitar = (short)(chkDespuesDeDias.Checked ? 1 : 0);
                cuenta.MailCopiaDias = Convert.ToInt32(txtDiasBorrar.Text);
                cuenta.APOP = chkAPOP.Checked;
                cuenta.usaroutlook = (short)(radOutlook.Checked ? 1 : 0);
                cuenta.subcarpetasOutlook = chkSubcarpetas.Checked;
                cuenta.filtrarOutlookFecha = chkIgnorar.Checked;
                cuenta.fechaFiltroOutlook = dtpDesde.Value;
                cuenta.filtrarImapMeses = chkImapMeses.Checked;
                // SelectedValue is the int month count bound in rellenarComboImapMeses.
                cuenta.imapLimiteMeses = (int?)cmbImapMeses.SelectedValue;
                // smtpLegacy is stored as the inverse of chkSmtpCompatibilidad, and
                // cargarDatosCuenta inverts it back when loading.
                cuenta.smtpLegacy = !chkSmtpCompatibilidad.Checked;
                cuenta.guardarEnviadosIMAP = chkGuardarEnviados.Checked;
                // Runs before the next line so that an auto-detected Sent folder name is the value
                // that gets stored.
                CalcularCarpetaEnviados();
                cuenta.carpetaEnviadosIMAP = txtNombreEnviadosIMAP.Text;
                cuenta.moverEliminadosIMAP = chkMoverEliminadosIMAP.Checked;
                cuenta.carpetaEliminadosIMAP = txtCarpetaEliminadosIMAP.Text;
                cuenta.moverAsociadosIMAP = chkMoverAsociadosIMAP.Checked;
                cuenta.carpetaAsociadosIMAP = txtCarpetaAsociadosIMAP.Text;
                cuenta.guardarBorradoresIMAP = chkGuardarBorradoresIMAP.Checked;
                cuenta.CarpetaBorradoresIMAP = txtGuardarBorradoresIMAP.Text;

                int iPuerto = -1;
                // An empty or non-numeric port is stored as null rather than 0.
                cuenta.ServerSentToImapPort = Int32.TryParse(txtPortSaveIMAP.Text ?? "", out iPuerto) ? (int?)iPuerto : (int?)null;
                cuenta.ServerSentToImap = txtServSaveIMAP.Text;
                cuenta.ServerSentToImapSSL = (short)cboSecSaveIMAP.SelectedIndex;
                cuenta.SubscribeOnlyImap = chkSubscribe.Checked;

                // Port 465 with smtpLegacy false asks the user. Answering Yes sets smtpLegacy to
                // true, the same as leaving chkSmtpCompatibilidad unticked.
                if (cuenta.PuertoSmtpMail == 465 && !cuenta.smtpLegacy)
                {
                    if (System.Windows.Forms.MessageBox.Show(
                            "Ha configurado el puerto 465 para el envío de correos. Este puerto necesita que el sistema antiguo esté desactivado. Desactive el sistema antiguo o configure otro puerto." + Environment.NewLine + Environment.NewLine + "¿Desea desactivar el sistema antiguo?",
                            "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk)
                        == DialogResult.Yes)
                    {
                        cuenta.smtpLegacy = true;
                    }
                }

                // Keeps the previous Outlook folder when no folder entry ID was chosen.
                if (txtCarpeta.Tag != null) cuenta.carpetaOutlook = txtCarpeta.Tag.ToString();

                // The owner's type decides how the account is saved and how the list is refreshed.
                if (this.Owner is frmSeleccionarCuenta)
                {
                    frmSeleccionarCuenta padre = (frmSeleccionarCuenta)this.Owner;
                    // On this path only an existing account (iLinea other than -1) is written. In
                    // both cases the owner's cached list is cleared and reloaded.
                    if (this.iLinea != -1) ServicioCorreo.actualizarCuentaCorreo(this.instancia, this.cuenta);
                    padre.cuentas = null;
                    padre.cargarCuentas(null);
                }
                else
                {
                    frmCuentas padre = (frmCuentas)this.Owner;

                    // Si se está creando
                    if (this.iLinea == -1)
                    {
                        // New non-IMAP accounts ask about downloading only recent mail. New IMAP
                        // accounts ask for an association date instead.
                        if (cuenta.ServerType == null)
                        {
                            // Short-circuit evaluation means the question is shown only when the
                            // account is not Outlook-synced and does download mail. In every other
                            // case the answer counts as No.
                            bool descargarUltimosMensajes = (cuenta.usaroutlook != 1) && (cuenta.Sincronizar == 1) &&
                                MessageBox.Show("Al configurar una nueva cuenta se descargarán todos los mensajes almacenados en el servidor. Este proceso puede tardar mucho tiempo en descargarse y ocupar mucho espacio en disco. Puede evitarlo descargando solamente los últimos mensajes." + Environment.NewLine + Environment.NewLine + "¿Quiere descargar únicamente los 50 mensajes más recientes?",
                                    "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

                            if (descargarUltimosMensajes) this.cuenta.ignorarAntiguos = true;
                            else this.cuenta.ignorarAntiguos = false;
                        }
                        else if (cuenta.ServerType == "I")
                            SeleccionarFechaAsociacionAutomatica();


                        // The first account in the owner's list becomes the default. This is set
                        // before crearCuentaCorreo so that the flag is saved.
                        if (padre.cuentas.Count == 0)
                            cuenta.Preterminada = 1;

                        ServicioCorreo.crearCuentaCorreo(instancia, cuenta);
                        // A new account is appended to the owner's in-memory list. An edited one
                        // sets the list to null so that cargarCuentas reloads it.
                        padre.cuentas.Add(cuenta);
                    }
                    else
                    {
                        // Comprueba si tiene la asociación configurada
                        if (cuenta.ServerType == "I" && !cuenta.fechaAsocImap.HasValue) SeleccionarFechaAsociacionAutomatica();

                        ServicioCorreo.actualizarCuentaCorreo(instancia, cuenta);
                        padre.cuentas = null;
                    }
                    padre.cargarCuentas();
                }
                // The form closes only after a successful save. With errors it stays open and
                // shows the message.
                Close();
            }
            else
            {
                MessageBox.Show(mensaje, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Shows the association-date dialog for cuenta. If the user doesn't confirm with OK,
        /// fechaAsocImap defaults to today; after OK this method leaves it untouched.
        /// </summary>
        private void SeleccionarFechaAsociacionAutomatica()
        {
            frmFechaAsocAuto frm = new Forms.frmFechaAsocAuto(this.cuenta);
            if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK) this.cuenta.fechaAsocImap = DateTime.Today;
        }

        /// <summary>
        /// Replaces cuenta with the stored record and pushes each field into its control. The order
        /// matters because setting several controls here raises handlers that change other
        /// controls.
        /// </summary>
        private void cargarDatosCuenta()
        {
            cuenta = ServicioCorreo.buscarCuentaCorreo(instancia, iCodOpe, this.iLinea);

            txtNombreUsuario.Text = cuenta.NombreMail;
            txtDireccionCorreo.Text = cuenta.CuentaMail;
            txtUsuarioEntrante.Text = cuenta.UsuarioMail;
            txtContrasenhaEntrante.Text = Modelo.Conversores.Claves.encriptar(cuenta.ClaveMail);

            // Outgoing credentials are loaded only when authentication is required. Otherwise
            // ticking no-authentication raises its handler, which clears and disables those boxes.
            if (cuenta.SmtpConClave == 1)
            {
                txtUsuarioSaliente.Text = cuenta.UsuarioSmtp;
                txtContrasenaSaliente.Text = Modelo.Conversores.Claves.encriptar(cuenta.ClaveSmtp);
            }
            else
                chkNoAutenticacionSaliente.Checked = true;

            txtServidorEntrante.Text = cuenta.Pop3Mail;
            txtServidorSaliente.Text = cuenta.SmtpMail;
            txtPuertoEntrante.Text = cuenta.PuertoPopMail + "";
            txtPuertoSaliente.Text = cuenta.PuertoSmtpMail + "";
            // A null encryption setting selects index 0, "Ninguno".
            cmbCifradoEntrante.SelectedIndex = cuenta.IMAPSSL ?? 0;
            cmbCifradoSaliente.SelectedIndex = cuenta.SmtpSSL ?? 0;

            // Ticked only when incoming and outgoing share the same non-empty server, user and
            // password, with authentication on and smtpLegacy true. Its handler then copies the
            // incoming values into the outgoing boxes.
            chkUsarMismoServidor.Checked =
                !String.IsNullOrEmpty(cuenta.Pop3Mail) &&
                (cuenta.Pop3Mail == cuenta.SmtpMail) &&
                !string.IsNullOrEmpty(cuenta.UsuarioSmtp) &&
                (cuenta.UsuarioSmtp == cuenta.UsuarioMail) &&
                !string.IsNullOrEmpty(cuenta.ClaveMail) &&
                (cuenta.ClaveMail == cuenta.ClaveSmtp) &&
                (cuenta.SmtpConClave == 1) &&
                cuenta.smtpLegacy;

            chkDejarMensajesServidor.Checked = (cuenta.MailCopia == 1);
            chkDespuesDeDias.Checked = (cuenta.MailCopiaQuitar == 1);
            chkAPOP.Checked = cuenta.APOP;
            chkSubcarpetas.Checked = cuenta.subcarpetasOutlook;
            chkIgnorar.Checked = cuenta.filtrarOutlookFecha;
            // With no stored filter date the picker shows the current time.
            dtpDesde.Value = cuenta.fechaFiltroOutlook ?? DateTime.Now;
            txtDiasBorrar.Text = cuenta.MailCopiaDias + "";
            chkSmtpCompatibilidad.Checked = !cuenta.smtpLegacy;

            // Setting this raises radImap_CheckedChanged, which also sets chkGuardarEnviados. The
            // lines below then restore the stored folder settings over what the handler set.
            radImap.Checked = cuenta.ServerType == "I";
            txtServSaveIMAP.Text = cuenta.ServerSentToImap;
            cboSecSaveIMAP.SelectedIndex = cuenta.ServerSentToImapSSL ?? 0;
            // A null port leaves the box empty instead of showing "0".
            txtPortSaveIMAP.Text = cuenta.ServerSentToImapPort.HasValue ? cuenta.ServerSentToImapPort.Value.ToString() : null;
            chkGuardarEnviados.Checked = cuenta.guardarEnviadosIMAP;
            txtNombreEnviadosIMAP.Text = cuenta.carpetaEnviadosIMAP;
            chkMoverEliminadosIMAP.Checked = cuenta.moverEliminadosIMAP;
            txtCarpetaEliminadosIMAP.Text = cuenta.carpetaEliminadosIMAP;
            chkMoverAsociadosIMAP.Checked = cuenta.moverAsociadosIMAP;
            txtCarpetaAsociadosIMAP.Text = cuenta.carpetaAsociadosIMAP;
            chkGuardarBorradoresIMAP.Checked = cuenta.guardarBorradoresIMAP;
            txtGuardarBorradoresIMAP.Text = cuenta.CarpetaBorradoresIMAP;
            chkSubscribe.Checked = cuenta.SubscribeOnlyImap;

            // Setting these raises the send-only or Outlook handlers. Through habilitarEntrante
            // these may disable the incoming credentials and clear them.
            radNoDescargar.Checked = (cuenta.Sincronizar == 0);
            // Outlook mode is restored only when a folder entry ID is also stored.
            radOutlook.Checked = (cuenta.usaroutlook == 1) && !String.IsNullOrEmpty(cuenta.carpetaOutlook);

            // Looks the stored folder up in each MAPI store through Redemption, logging on with
            // the default profile.
            if (radOutlook.Checked)
            {
                RDOSession mapiSession = RedemptionLoader.new_RDOSession();
                mapiSession.Logon("", "", false, false, null, false);
                RDOFolder carpeta = null;
                foreach (RDOStore alma in mapiSession.Stores)
                {
                    try
                    {
                        // GetFolderFromID throws COMException when the ID is not in that store.
                        // The loop then tries the next store and stops at the first match.
                        carpeta = mapiSession.GetFolderFromID(cuenta.carpetaOutlook, alma.EntryID, null);
                        break;
                    }
                    catch (System.Runtime.InteropServices.COMException) { }
                }
                // When the folder is not found, Tag stays null, so guardarDatosCuenta will require
                // a new folder choice before saving.
                if (carpeta == null) txtCarpeta.Text = "<Carpeta no encontrada>";
                else
                {
                    txtCarpeta.Tag = cuenta.carpetaOutlook;
                    txtCarpeta.Text = carpeta.Name;
                }
            }

            if (radImap.Checked)
            {
                chkImapMeses.Checked = cuenta.filtrarImapMeses;
                // With no stored limit the combo selects 1 month.
                cmbImapMeses.SelectedValue = cuenta.imapLimiteMeses ?? 1;
            }

            // Applied explicitly because radImap_CheckedChanged runs only when the checked state
            // changes, which does not happen for a POP3 account.
            mostrarGuardarBorradoresIMAP(radImap.Checked);
            mostrarSubscribeIMAP(radImap.Checked);
            guardarCopiaEnIMAPVisible(!radImap.Checked);

            this.inicializado = true;
        }

        /// <summary>
        /// Shows or hides the IMAP month limit and moves radOutlook down or up by 25 pixels to make
        /// room, for example from Y 126 to 151 and back.
        /// </summary>
        private void mostrarFiltroFechasImap(bool mostrar)
        {
            if (mostrar)
            {
                // The 25-pixel shift is applied only when chkImapMeses.Visible differs from the
                // requested state.
                if (!chkImapMeses.Visible)
                {
                    chkImapMeses.Visible = true;
                    cmbImapMeses.Visible = true;
                    radOutlook.Location = new Point(radOutlook.Location.X, radOutlook.Location.Y + 25);
                }
            }
            else
            {
                if (chkImapMeses.Visible)
                {
                    chkImapMeses.Visible = false;
                    cmbImapMeses.Visible = false;
                    radOutlook.Location = new Point(radOutlook.Location.X, radOutlook.Location.Y - 25);
                }
            }
        }

        /// <summary>
        /// btnCancelar is also the form's CancelButton, so Escape reaches this handler as well.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// While ticked, the outgoing server and credentials are disabled and mirror the incoming
        /// ones through the three TextChanged handlers. Unticking does not restore earlier outgoing
        /// values.
        /// </summary>
        private void chkUsarMismoServidor_CheckedChanged(object sender, EventArgs e)
        {
            bool usarMismo = chkUsarMismoServidor.Checked;

            txtServidorSaliente.Enabled = !usarMismo;
            groupDatosSaliente.Enabled = !usarMismo;

            if (usarMismo)
            {
                chkNoAutenticacionSaliente.Checked = false;
                txtServidorSaliente.Text = txtServidorEntrante.Text;
                txtUsuarioSaliente.Text = txtUsuarioEntrante.Text;
                txtContrasenaSaliente.Text = txtContrasenhaEntrante.Text;
                // Unticks chkSmtpCompatibilidad, which makes smtpLegacy true on save and matches
                // the condition cargarDatosCuenta uses to re-tick this box.
                chkSmtpCompatibilidad.Checked = false;
            }
        }

        /// <summary>
        /// POP3-only options for leaving copies on the server.
        /// </summary>
        private void dejarMensajesServidorVisible(bool visible)
        {
            chkDejarMensajesServidor.Visible = visible;
            chkDespuesDeDias.Visible = visible;
            txtDiasBorrar.Visible = visible;
            lblDias.Visible = visible;
        }

        /// <summary>
        /// Auto-detects the IMAP Sent folder name by querying the server through CuentaImap. Any
        /// exception is only logged, so the save goes on with whatever name is in the box.
        /// </summary>
        private void CalcularCarpetaEnviados()
        {
            try
            {
                // Runs only when the name is blank or still the placeholder, saving sent items is
                // on, and a save-copy server and port are filled in.
                if ((string.IsNullOrWhiteSpace(txtNombreEnviadosIMAP.Text) || txtNombreEnviadosIMAP.Text == "<Detectar automáticamente>") &&
                    chkGuardarEnviados.Checked &&
                    !string.IsNullOrWhiteSpace(txtServSaveIMAP.Text) &&
                    !string.IsNullOrWhiteSpace(txtPortSaveIMAP.Text))
                {
                    // This local variable hides the cuenta field. Reading CuentaImap also writes
                    // the current server fields into the field.
                    var cuenta = CuentaImap;
                    if (cuenta == null) return;

                    // The detected folder names are written into the cuencorreo wrapped by the
                    // CorreosImap, and the Sent name is read back from it.
                    cuenta.ObtenerCarpetasPredefinidas(cuenta.cuenta, false);
                    txtNombreEnviadosIMAP.Text = cuenta.cuenta.carpetaEnviadosIMAP;
                }
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordError("Excepción no contemplada: " + ex.ToString());
            }
        }

        /// <summary>
        /// Draft folder controls, shown only for IMAP.
        /// </summary>
        private void mostrarGuardarBorradoresIMAP(bool visible)
        {
            chkGuardarBorradoresIMAP.Visible = txtGuardarBorradoresIMAP.Visible = visible;
        }

        private void mostrarSubscribeIMAP(bool visible)
        {
            // The subscription option also requires the global
            // CorreosImap.MostrarSuscripcionesIMAP flag, whatever mode is selected.
            chkSubscribe.Visible = Modelo.Correo.CorreosImap.MostrarSuscripcionesIMAP && visible;
        }

        /// <summary>
        /// true in the non-IMAP modes: it shows the separate IMAP server panel for saving sent
        /// items and moves the Sent folder controls into the row used by the deleted-items
        /// controls, which those modes hide.
        /// </summary>
        private void guardarCopiaEnIMAPVisible(bool visible)
        {
            pnlSaveSentIMAP.Visible = visible;
            if (visible)
            {
                /* Mostrar controles relativos a guardar copia en IMAP */
                chkGuardarEnviados.Visible = true;
                txtNombreEnviadosIMAP.Visible = true;

                chkGuardarEnviados.Location = chkMoverEliminadosIMAP.Location;
                txtNombreEnviadosIMAP.Location = txtCarpetaEliminadosIMAP.Location;
            }
            else
            {
                /* Si la posición es igual (no se ha ajustado en radImap), colocar el CheckBox en posición anterior */
                if (chkGuardarEnviados.Location == chkMoverEliminadosIMAP.Location)
                {
                    int deltaY = 6;
                    chkGuardarEnviados.Location = new Point(chkGuardarEnviados.Location.X, deltaY +
                    chkUsarMismoServidor.Location.Y + chkUsarMismoServidor.Height);
                    txtNombreEnviadosIMAP.Location = new Point(txtNombreEnviadosIMAP.Location.X, chkGuardarEnviados.Location.Y - deltaY / 2);
                }
            }

            // The label names IMAP only when the copy goes to the separate IMAP server.
            chkGuardarEnviados.Text = visible ? "Guardar Enviados en IMAP: " : "Guardar Elementos Enviados en: ";
        }

        /// <summary>
        /// IMAP folder mapping controls for sent, deleted and associated items.
        /// </summary>
        private void dejarTextBoxCarpetaEnviadosVisible(bool visible)
        {
            chkGuardarEnviados.Visible = visible;
            txtNombreEnviadosIMAP.Visible = visible;
            chkMoverEliminadosIMAP.Visible = visible;
            txtCarpetaEliminadosIMAP.Visible = visible;
            chkMoverAsociadosIMAP.Visible = visible;
            txtCarpetaAsociadosIMAP.Visible = visible;
        }

        /// <summary>
        /// Radio buttons raise CheckedChanged both when checked and when unchecked, so the lines
        /// after the if run when entering and when leaving IMAP.
        /// </summary>
        private void radImap_CheckedChanged(object sender, EventArgs e)
        {
            if (radImap.Checked)
            {
                lblServidorEntrante.Text = "Servidor de correo entrante (IMAP):";
                habilitarEntrante(true);
                // Changes the port only if it still holds the POP3 default 110, so a port the user
                // typed is kept.
                if (txtPuertoEntrante.Text == "110") txtPuertoEntrante.Text = "143";
                dejarMensajesServidorVisible(false);
            }

            mostrarGuardarBorradoresIMAP(radImap.Checked);
            mostrarSubscribeIMAP(radImap.Checked);

            // Entering IMAP ticks "save sent items" and leaving IMAP unticks it. This raises
            // chkGuardarEnviados_CheckedChanged.
            chkGuardarEnviados.Checked = radImap.Checked;
            chkGuardarBorradoresIMAP.Visible = txtGuardarBorradoresIMAP.Visible = radImap.Checked;

            guardarCopiaEnIMAPVisible(!radImap.Checked);

            mostrarFiltroFechasImap(radImap.Checked);
            // Runs last, so it decides the final visibility of chkGuardarEnviados and its text
            // box, overriding guardarCopiaEnIMAPVisible.
            dejarTextBoxCarpetaEnviadosVisible(radImap.Checked);
        }

        private void radPop3_CheckedChanged(object sender, EventArgs e)
        {
            if (radPop3.Checked)
            {
                lblServidorEntrante.Text = "Servidor de correo entrante (POP3):";
                habilitarEntrante(true);
                // Swaps the port back only from the IMAP default 143.
                if (txtPuertoEntrante.Text == "143") txtPuertoEntrante.Text = "110";
                dejarMensajesServidorVisible(true);
                guardarCopiaEnIMAPVisible(true);
            }

            mostrarGuardarBorradoresIMAP(!radPop3.Checked);
            mostrarSubscribeIMAP(radImap.Checked);
        }

        /// <summary>
        /// Enables or disables the incoming server fields. si is false in the Outlook and send-only
        /// modes.
        /// </summary>
        private void habilitarEntrante(bool si)
        {
            // True when a non-IMAP account saves sent items to a separate IMAP server with the
            // panel enabled. In that case the credentials group stays enabled even when si is
            // false.
            bool conGuardarCopia = (!radImap.Checked && chkGuardarEnviados.Checked && pnlSaveSentIMAP.Enabled);
            bool algunoEntrante = si || conGuardarCopia;

            groupDatosEntrante.Enabled = algunoEntrante;
            lblServidorEntrante.Enabled = si;
            txtServidorEntrante.Enabled = si;
            txtPuertoEntrante.Enabled = si;
            cmbCifradoEntrante.Enabled = si;
            chkUsarMismoServidor.Enabled = si;
            chkDejarMensajesServidor.Enabled = si;
            chkDespuesDeDias.Enabled = si;
            txtDiasBorrar.Enabled = si;

            // This is the same as si and conGuardarCopia both being false. For example, Outlook
            // mode with saving unticked clears the incoming server, user and password and unticks
            // the same-server option.
            if (!algunoEntrante && !conGuardarCopia)
            {
                chkUsarMismoServidor.Checked = false;
                txtServidorEntrante.Text = "";
                txtUsuarioEntrante.Text = "";
                txtContrasenhaEntrante.Text = "";
            }

            // The group is titled "Servidor IMAP" only when it stays enabled for the save-copy
            // server while neither POP3 nor IMAP is selected.
            if (!conGuardarCopia || radImap.Checked || radPop3.Checked)
                groupDatosEntrante.Text = "Servidor de correo entrante";
            else
                groupDatosEntrante.Text = "Servidor IMAP";
        }

        /// <summary>
        /// Outlook mode receives nothing from a mail server, so the incoming fields are disabled
        /// and the folder options group is shown.
        /// </summary>
        private void radOutlook_CheckedChanged(object sender, EventArgs e)
        {
            if (radOutlook.Checked)
            {
                habilitarEntrante(false);

                guardarCopiaEnIMAPVisible(true);
                mostrarSubscribeIMAP(false);
            }

            mostrarGuardarBorradoresIMAP(!radOutlook.Checked);
            grpSincronizacionOutlook.Visible = radOutlook.Checked;
        }

        /// <summary>
        /// Send-only mode: incoming fields are disabled and the save-sent IMAP panel is shown.
        /// </summary>
        private void radNoDescargar_CheckedChanged(object sender, EventArgs e)
        {
            if (radNoDescargar.Checked)
            {
                habilitarEntrante(false);
                guardarCopiaEnIMAPVisible(true);
            }

            mostrarGuardarBorradoresIMAP(!radNoDescargar.Checked);
        }

        /// <summary>
        /// The action depends on the button's text, which tabControl_SelectedIndexChanged sets. As
        /// AcceptButton, Enter also triggers it.
        /// </summary>
        private void btnSiguiente_Click(object sender, EventArgs e)
        {
            if (btnSiguiente.Text == "Guardar")
                guardarDatosCuenta();
            else
                tabControl.SelectedIndex++;
        }

        /// <summary>
        /// The button is disabled on tab 0, so the index doesn't go below 0.
        /// </summary>
        private void btnAnterior_Click(object sender, EventArgs e)
        {
            tabControl.SelectedIndex--;
        }

        /// <summary>
        /// Runs on every tab change and is also called directly after tabs are changed in code.
        /// With three tabs, index 2 shows "Guardar".
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Desactiva el botón anterior si se está en la primera pestaña.
            if (tabControl.SelectedIndex == 0)
            {
                btnAnterior.Enabled = false;
                btnSiguiente.Text = "Siguiente >";
            }
            else
            {
                btnAnterior.Enabled = true;

                //Si se está en la última pestaña, pone el texto "Guardar".
                if (tabControl.SelectedIndex == tabControl.TabCount - 1)
                    btnSiguiente.Text = "Guardar";
                else
                    btnSiguiente.Text = "Siguiente >";
            }
        }

        /// <summary>
        /// This handler and the two below keep the outgoing fields equal to the incoming ones while
        /// the same-server option is ticked.
        /// </summary>
        private void txtServidorEntrante_TextChanged(object sender, EventArgs e)
        {
            if (chkUsarMismoServidor.Checked)
                txtServidorSaliente.Text = txtServidorEntrante.Text;
        }

        private void txtUsuarioEntrante_TextChanged(object sender, EventArgs e)
        {
            if (chkUsarMismoServidor.Checked)
                txtUsuarioSaliente.Text = txtUsuarioEntrante.Text;
        }

        private void txtContrasenhaEntrante_TextChanged(object sender, EventArgs e)
        {
            if (chkUsarMismoServidor.Checked)
                txtContrasenaSaliente.Text = txtContrasenhaEntrante.Text;
        }

        /// <summary>
        /// Attached to Click, not CheckedChanged, in InitializeComponent.
        /// </summary>
        private void chkDejarMensajesServidor_CheckedChanged(object sender, EventArgs e)
        {
            bool activo = chkDejarMensajesServidor.Checked;

            // The day controls stay disabled in Outlook mode even when copies are kept.
            chkDespuesDeDias.Enabled = activo && !radOutlook.Checked;
            txtDiasBorrar.Enabled = activo && !radOutlook.Checked;

            if (!activo)
            {
                // Unticking "after days" means an invalid day count no longer blocks the save.
                chkDespuesDeDias.Checked = false;
            }
        }

        /// <summary>
        /// Ticking clears the outgoing user and password, so the save stores empty credentials with
        /// SmtpConClave 0.
        /// </summary>
        private void chkNoAutenticacionSaliente_CheckedChanged(object sender, EventArgs e)
        {
            bool activo = chkNoAutenticacionSaliente.Checked;

            txtUsuarioSaliente.Enabled = !activo;
            txtContrasenaSaliente.Enabled = !activo;

            if (activo)
            {
                txtUsuarioSaliente.Text = string.Empty;
                txtContrasenaSaliente.Text = string.Empty;
            }
        }

        /// <summary>
        /// The chosen folder's entry ID goes in Tag and its name in the text. Cancelling leaves the
        /// previous choice in place.
        /// </summary>
        private void btnSeleccionarCarpeta_Click(object sender, EventArgs e)
        {
            frmSeleccionarCarpetaOutlook frm = new frmSeleccionarCarpetaOutlook();
            frm.ShowDialog();

            if (frm.entryIdSeleccionado != null)
            {
                txtCarpeta.Tag = frm.entryIdSeleccionado;
                txtCarpeta.Text = frm.nombreCarpetaSeleccionada;
            }
        }

        /// <summary>
        /// Fills the server fields from a preset. For both encryption combos, true selects index 1,
        /// "SSL". It then jumps to the last tab and updates the buttons.
        /// </summary>
        private void cubrir(string entrante, string saliente, string puertoentrante, string puertosaliente, bool chkentrante, bool chksaliente)
        {
            txtServidorEntrante.Text = entrante;
            txtServidorSaliente.Text = saliente;
            txtPuertoEntrante.Text = puertoentrante;
            txtPuertoSaliente.Text = puertosaliente;
            cmbCifradoEntrante.SelectedIndex = chkentrante ? 1 : 0;
            cmbCifradoSaliente.SelectedIndex = chksaliente ? 1 : 0;

            tabControl.SelectedIndex = 2;
            tabControl_SelectedIndexChanged(null, null);
        }

        private void frmModificarCuenta_Load(object sender, EventArgs e)
        {
            // Only new accounts get the pre-configuration dialog. Editing skips it.
            if (iLinea == -1)
            {
                frmPreviaConfiguracion frm = new frmPreviaConfiguracion();
                frm.ShowDialog();

                string correo = frm.Direccion;
                string clave = frm.Contrasena;
                string nombre = frm.Nombre;

                // With an empty address nothing is filled in and the user fills every tab by hand.
                if (!(String.IsNullOrEmpty(correo)))
                {
                    txtDireccionCorreo.Text = correo;
                    txtUsuarioEntrante.Text = correo;
                    txtUsuarioSaliente.Text = correo;
                    txtContrasenhaEntrante.Text = clave;
                    txtContrasenaSaliente.Text = clave;
                    txtNombreUsuario.Text = nombre;

                    // Lowercased so the domain checks ignore case. The first matching Contains
                    // wins, so the order of the branches matters.
                    string candidato = correo.ToLower();
                    if (candidato.Contains("@gmail."))
                    {
                        cubrir("imap.gmail.com", "smtp.gmail.com", "993", "587", true, true);
                        // Set after cubrir, so radImap_CheckedChanged finds port 993 rather than
                        // 110 and leaves it unchanged.
                        radImap.Checked = true;
                    }
                    else if (candidato.Contains("@outlook.com") || candidato.Contains("@welleto.com"))
                    {
                        cubrir("outlook.office365.com", "smtp.office365.com", "993", "587", true, true);
                        radImap.Checked = true;
                    }
                    else if (candidato.Contains("@hotmail."))
                        cubrir("pop3.live.com", "smtp.live.com", "995", "25", true, true);
                    else if (candidato.Contains("@yahoo."))
                        cubrir("pop.mail.yahoo.com", "smtp.mail.yahoo.com", "995", "587", true, false);
                    else if (candidato.Contains("@mundo-r."))
                        cubrir("pop3.mundo-r.com", "smtp.mundo-r.com", "110", "25", false, false);
                    else if (candidato.Contains("@terra."))
                        cubrir("pop3.terra.es", "mailhost.terra.es", "110", "25", false, false);
                    else if (candidato.Contains("@ono."))
                        cubrir("pop3.ono.com", "smtp.ono.com", "110", "25", false, false);
                    else if (candidato.Contains("@wanadoo."))
                        cubrir("pop.wanadoo.es", "smtp.wanadoo.es", "110", "25", false, false);
                    else if (candidato.Contains("@orange."))
                        cubrir("pop.orange.es", "smtp.orange.es", "110", "25", false, false);
                    else if (candidato.Contains("@telefonica.") || candidato.Contains(".e.telefonica."))
                    {
                        cubrir("pop3.telefonica.net", "smtp.telefonica.net", "110", "25", false, false);
                        txtUsuarioEntrante.Text = correo.Replace('@', '$');
                        txtUsuarioSaliente.Text = txtUsuarioEntrante.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Shared by the Sent and Deleted folder boxes. In IMAP mode it clears the placeholder so
        /// the user can type. Otherwise it tries to auto-detect the Sent folder.
        /// </summary>
        private void txtNombresIMAP_Enter(object sender, EventArgs e)
        {
            if (radImap.Checked)
            {
                if (((TextBox)sender).Text == "<Detectar automáticamente>")
                    ((TextBox)sender).Text = "";
            }
            else
            {
                CalcularCarpetaEnviados();
            }
        }

        /// <summary>
        /// A blank box gets the placeholder back, and CalcularCarpetaEnviados treats the
        /// placeholder the same as blank.
        /// </summary>
        private void txtNombresIMAP_Leave(object sender, EventArgs e)
        {
            if (((TextBox)sender).Text.Trim() == "")
                ((TextBox)sender).Text = "<Detectar automáticamente>";
        }

        /// <summary>
        /// Ticking enables the save-sent IMAP panel. Outside IMAP it also re-enables the
        /// credentials group, which habilitarEntrante may have disabled.
        /// </summary>
        private void chkGuardarEnviados_CheckedChanged(object sender, EventArgs e)
        {
            bool visible = ((CheckBox)sender).Checked;
            pnlSaveSentIMAP.Enabled = visible;
            // The duplicate-copy warning appears only after cargarDatosCuenta has finished, so
            // programmatic changes during loading don't show it.
            if (this.inicializado && visible && !radImap.Checked)
                MessageBoxHelper.ShowWarning("Algunos servidores de correo como Outlook o Gmail ya guardan una copia de los correos enviados desde aplicaciones externas. Esto puede dar lugar a mensajes duplicados.");
            if (visible && !radImap.Checked && !this.groupDatosEntrante.Enabled)
                this.groupDatosEntrante.Enabled = true;
        }

        //INICIO BLOQUE VISUALSTUDIO
        //Fragmento de codigo generado por el Disenador.
        //En las reparaciones, no usar el editor de codigo; usar el disenador.
        protected override void Dispose(bool disposing)
        {
            // components holds only what was registered in it, and the controls themselves are
            // disposed by base.Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Always runs, whatever the value of disposing.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabTipoCuenta = new System.Windows.Forms.TabPage();
            this.cmbImapMeses = new System.Windows.Forms.ComboBox();
            this.chkImapMeses = new System.Windows.Forms.CheckBox();
            this.lblNoDescargar = new System.Windows.Forms.Label();
            this.radNoDescargar = new System.Windows.Forms.RadioButton();
            this.grpSincronizacionOutlook = new System.Windows.Forms.GroupBox();
            this.txtCarpeta = new System.Windows.Forms.TextBox();
            this.dtpDesde = new System.Windows.Forms.DateTimePicker();
            this.btnSeleccionarCarpeta = new System.Windows.Forms.Button();
            this.chkIgnorar = new System.Windows.Forms.CheckBox();
            this.lblCarpeta = new System.Windows.Forms.Label();
            this.chkSubcarpetas = new System.Windows.Forms.CheckBox();
            this.radOutlook = new System.Windows.Forms.RadioButton();
            this.lblImap = new System.Windows.Forms.Label();
            this.radImap = new System.Windows.Forms.RadioButton();
            this.lblPop3 = new System.Windows.Forms.Label();
            this.radPop3 = new System.Windows.Forms.RadioButton();
            this.tabServidor = new System.Windows.Forms.TabPage();
            this.chkSubscribe = new System.Windows.Forms.CheckBox();
            this.chkGuardarBorradoresIMAP = new System.Windows.Forms.CheckBox();
            this.txtGuardarBorradoresIMAP = new System.Windows.Forms.TextBox();
            this.pnlSaveSentIMAP = new System.Windows.Forms.Panel();
            this.cboSecSaveIMAP = new System.Windows.Forms.ComboBox();
            this.txtPortSaveIMAP = new System.Windows.Forms.TextBox();
            this.txtServSaveIMAP = new System.Windows.Forms.TextBox();
            this.lblSecSaveIMAP = new System.Windows.Forms.Label();
            this.lblPortSaveIMAP = new System.Windows.Forms.Label();
            this.lblSmtpSaveIMAP = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblPuertoSaliente = new System.Windows.Forms.Label();
            this.txtPuertoSaliente = new System.Windows.Forms.TextBox();
            this.lblServidorSaliente = new System.Windows.Forms.Label();
            this.txtServidorSaliente = new System.Windows.Forms.TextBox();
            this.cmbCifradoSaliente = new System.Windows.Forms.ComboBox();
            this.lblCifradoSaliente = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtPuertoEntrante = new System.Windows.Forms.TextBox();
            this.lblPuertoEntrante = new System.Windows.Forms.Label();
            this.lblServidorEntrante = new System.Windows.Forms.Label();
            this.txtServidorEntrante = new System.Windows.Forms.TextBox();
            this.lblCifradoEntrante = new System.Windows.Forms.Label();
            this.cmbCifradoEntrante = new System.Windows.Forms.ComboBox();
            this.chkMoverAsociadosIMAP = new System.Windows.Forms.CheckBox();
            this.txtCarpetaAsociadosIMAP = new System.Windows.Forms.TextBox();
            this.txtNombreEnviadosIMAP = new System.Windows.Forms.TextBox();
            this.chkMoverEliminadosIMAP = new System.Windows.Forms.CheckBox();
            this.txtCarpetaEliminadosIMAP = new System.Windows.Forms.TextBox();
            this.chkGuardarEnviados = new System.Windows.Forms.CheckBox();
            this.lblDias = new System.Windows.Forms.Label();
            this.txtDiasBorrar = new System.Windows.Forms.TextBox();
            this.chkDespuesDeDias = new System.Windows.Forms.CheckBox();
            this.chkDejarMensajesServidor = new System.Windows.Forms.CheckBox();
            this.chkUsarMismoServidor = new System.Windows.Forms.CheckBox();
            this.tabUsuario = new System.Windows.Forms.TabPage();
            this.groupDatosSaliente = new System.Windows.Forms.GroupBox();
            this.chkSmtpCompatibilidad = new System.Windows.Forms.CheckBox();
            this.chkNoAutenticacionSaliente = new System.Windows.Forms.CheckBox();
            this.lblContrasenhaSaliente = new System.Windows.Forms.Label();
            this.lblUsuarioSaliente = new System.Windows.Forms.Label();
            this.txtContrasenaSaliente = new System.Windows.Forms.TextBox();
            this.txtUsuarioSaliente = new System.Windows.Forms.TextBox();
            this.groupDatosEntrante = new System.Windows.Forms.GroupBox();
            this.chkAPOP = new System.Windows.Forms.CheckBox();
            this.lblContrasenhaEntrante = new System.Windows.Forms.Label();
            this.lblUsuarioEntrante = new System.Windows.Forms.Label();
            this.txtContrasenhaEntrante = new System.Windows.Forms.TextBox();
            this.txtUsuarioEntrante = new System.Windows.Forms.TextBox();
            this.lblDatosIdentificacionCuenta = new System.Windows.Forms.Label();
            this.lblDireccionCorreo = new System.Windows.Forms.Label();
            this.txtDireccionCorreo = new System.Windows.Forms.TextBox();
            this.lblNombreUsuario = new System.Windows.Forms.Label();
            this.txtNombreUsuario = new System.Windows.Forms.TextBox();
            this.btnSiguiente = new System.Windows.Forms.Button();
            this.btnAnterior = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.tabTipoCuenta.SuspendLayout();
            this.grpSincronizacionOutlook.SuspendLayout();
            this.tabServidor.SuspendLayout();
            this.pnlSaveSentIMAP.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabUsuario.SuspendLayout();
            this.groupDatosSaliente.SuspendLayout();
            this.groupDatosEntrante.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabTipoCuenta);
            this.tabControl.Controls.Add(this.tabServidor);
            this.tabControl.Controls.Add(this.tabUsuario);
            this.tabControl.Location = new System.Drawing.Point(13, 13);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(411, 279);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabTipoCuenta
            // 
            this.tabTipoCuenta.Controls.Add(this.cmbImapMeses);
            this.tabTipoCuenta.Controls.Add(this.chkImapMeses);
            this.tabTipoCuenta.Controls.Add(this.lblNoDescargar);
            this.tabTipoCuenta.Controls.Add(this.radNoDescargar);
            this.tabTipoCuenta.Controls.Add(this.grpSincronizacionOutlook);
            this.tabTipoCuenta.Controls.Add(this.radOutlook);
            this.tabTipoCuenta.Controls.Add(this.lblImap);
            this.tabTipoCuenta.Controls.Add(this.radImap);
            this.tabTipoCuenta.Controls.Add(this.lblPop3);
            this.tabTipoCuenta.Controls.Add(this.radPop3);
            this.tabTipoCuenta.Location = new System.Drawing.Point(4, 22);
            this.tabTipoCuenta.Name = "tabTipoCuenta";
            this.tabTipoCuenta.Padding = new System.Windows.Forms.Padding(3);
            this.tabTipoCuenta.Size = new System.Drawing.Size(403, 253);
            this.tabTipoCuenta.TabIndex = 0;
            this.tabTipoCuenta.Text = "Tipo de Cuenta";
            this.tabTipoCuenta.UseVisualStyleBackColor = true;
            // 
            // cmbImapMeses
            // 
            this.cmbImapMeses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImapMeses.FormattingEnabled = true;
            this.cmbImapMeses.Location = new System.Drawing.Point(201, 126);
            this.cmbImapMeses.Name = "cmbImapMeses";
            this.cmbImapMeses.Size = new System.Drawing.Size(121, 21);
            this.cmbImapMeses.TabIndex = 27;
            this.cmbImapMeses.Visible = false;
            // 
            // chkImapMeses
            // 
            this.chkImapMeses.AutoSize = true;
            this.chkImapMeses.Location = new System.Drawing.Point(34, 127);
            this.chkImapMeses.Name = "chkImapMeses";
            this.chkImapMeses.Size = new System.Drawing.Size(166, 17);
            this.chkImapMeses.TabIndex = 26;
            this.chkImapMeses.Text = "Limitar período sincronización";
            this.chkImapMeses.UseVisualStyleBackColor = true;
            this.chkImapMeses.Visible = false;
            // 
            // lblNoDescargar
            // 
            this.lblNoDescargar.AutoSize = true;
            this.lblNoDescargar.Location = new System.Drawing.Point(31, 46);
            this.lblNoDescargar.Name = "lblNoDescargar";
            this.lblNoDescargar.Size = new System.Drawing.Size(341, 13);
            this.lblNoDescargar.TabIndex = 21;
            this.lblNoDescargar.Text = "No recibir mensajes del servidor, utilizar únicamente para enviar correo.";
            // 
            // radNoDescargar
            // 
            this.radNoDescargar.AutoSize = true;
            this.radNoDescargar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radNoDescargar.Location = new System.Drawing.Point(17, 30);
            this.radNoDescargar.Name = "radNoDescargar";
            this.radNoDescargar.Size = new System.Drawing.Size(157, 17);
            this.radNoDescargar.TabIndex = 20;
            this.radNoDescargar.Text = "No descargar mensajes";
            this.radNoDescargar.UseVisualStyleBackColor = true;
            this.radNoDescargar.CheckedChanged += new System.EventHandler(this.radNoDescargar_CheckedChanged);
            // 
            // grpSincronizacionOutlook
            // 
            this.grpSincronizacionOutlook.Controls.Add(this.txtCarpeta);
            this.grpSincronizacionOutlook.Controls.Add(this.dtpDesde);
            this.grpSincronizacionOutlook.Controls.Add(this.btnSeleccionarCarpeta);
            this.grpSincronizacionOutlook.Controls.Add(this.chkIgnorar);
            this.grpSincronizacionOutlook.Controls.Add(this.lblCarpeta);
            this.grpSincronizacionOutlook.Controls.Add(this.chkSubcarpetas);
            this.grpSincronizacionOutlook.Location = new System.Drawing.Point(34, 141);
            this.grpSincronizacionOutlook.Name = "grpSincronizacionOutlook";
            this.grpSincronizacionOutlook.Size = new System.Drawing.Size(330, 80);
            this.grpSincronizacionOutlook.TabIndex = 19;
            this.grpSincronizacionOutlook.TabStop = false;
            this.grpSincronizacionOutlook.Text = "Opciones de sincronización";
            this.grpSincronizacionOutlook.Visible = false;
            // 
            // txtCarpeta
            // 
            this.txtCarpeta.Location = new System.Drawing.Point(65, 20);
            this.txtCarpeta.Name = "txtCarpeta";
            this.txtCarpeta.ReadOnly = true;
            this.txtCarpeta.Size = new System.Drawing.Size(161, 20);
            this.txtCarpeta.TabIndex = 13;
            this.txtCarpeta.TabStop = false;
            // 
            // dtpDesde
            // 
            this.dtpDesde.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDesde.Location = new System.Drawing.Point(232, 57);
            this.dtpDesde.Name = "dtpDesde";
            this.dtpDesde.Size = new System.Drawing.Size(82, 20);
            this.dtpDesde.TabIndex = 17;
            this.dtpDesde.Value = new System.DateTime(2011, 2, 10, 0, 0, 0, 0);
            this.dtpDesde.Visible = false;
            // 
            // btnSeleccionarCarpeta
            // 
            this.btnSeleccionarCarpeta.Location = new System.Drawing.Point(232, 19);
            this.btnSeleccionarCarpeta.Name = "btnSeleccionarCarpeta";
            this.btnSeleccionarCarpeta.Size = new System.Drawing.Size(82, 20);
            this.btnSeleccionarCarpeta.TabIndex = 12;
            this.btnSeleccionarCarpeta.Text = "Seleccionar";
            this.btnSeleccionarCarpeta.UseVisualStyleBackColor = true;
            this.btnSeleccionarCarpeta.Click += new System.EventHandler(this.btnSeleccionarCarpeta_Click);
            // 
            // chkIgnorar
            // 
            this.chkIgnorar.AutoSize = true;
            this.chkIgnorar.Location = new System.Drawing.Point(65, 58);
            this.chkIgnorar.Name = "chkIgnorar";
            this.chkIgnorar.Size = new System.Drawing.Size(167, 17);
            this.chkIgnorar.TabIndex = 18;
            this.chkIgnorar.Text = "Ignorar mensajes anteriores a:";
            this.chkIgnorar.UseVisualStyleBackColor = true;
            this.chkIgnorar.Visible = false;
            // 
            // lblCarpeta
            // 
            this.lblCarpeta.AutoSize = true;
            this.lblCarpeta.Location = new System.Drawing.Point(12, 23);
            this.lblCarpeta.Name = "lblCarpeta";
            this.lblCarpeta.Size = new System.Drawing.Size(47, 13);
            this.lblCarpeta.TabIndex = 14;
            this.lblCarpeta.Text = "Carpeta:";
            // 
            // chkSubcarpetas
            // 
            this.chkSubcarpetas.AutoSize = true;
            this.chkSubcarpetas.Location = new System.Drawing.Point(65, 44);
            this.chkSubcarpetas.Name = "chkSubcarpetas";
            this.chkSubcarpetas.Size = new System.Drawing.Size(117, 17);
            this.chkSubcarpetas.TabIndex = 15;
            this.chkSubcarpetas.Text = "Incluir Subcarpetas";
            this.chkSubcarpetas.UseVisualStyleBackColor = true;
            // 
            // radOutlook
            // 
            this.radOutlook.AutoSize = true;
            this.radOutlook.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radOutlook.Location = new System.Drawing.Point(17, 126);
            this.radOutlook.Name = "radOutlook";
            this.radOutlook.Size = new System.Drawing.Size(318, 17);
            this.radOutlook.TabIndex = 4;
            this.radOutlook.Text = "Sincronizar con los elementos recibidos del Outlook";
            this.radOutlook.UseVisualStyleBackColor = true;
            this.radOutlook.CheckedChanged += new System.EventHandler(this.radOutlook_CheckedChanged);
            // 
            // lblImap
            // 
            this.lblImap.AutoSize = true;
            this.lblImap.Location = new System.Drawing.Point(31, 108);
            this.lblImap.Name = "lblImap";
            this.lblImap.Size = new System.Drawing.Size(206, 13);
            this.lblImap.TabIndex = 3;
            this.lblImap.Text = "Conecte con un servidor de correo Imap4.";
            // 
            // radImap
            // 
            this.radImap.AutoSize = true;
            this.radImap.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radImap.Location = new System.Drawing.Point(17, 94);
            this.radImap.Name = "radImap";
            this.radImap.Size = new System.Drawing.Size(55, 17);
            this.radImap.TabIndex = 2;
            this.radImap.Text = "IMAP";
            this.radImap.UseVisualStyleBackColor = true;
            this.radImap.CheckedChanged += new System.EventHandler(this.radImap_CheckedChanged);
            // 
            // lblPop3
            // 
            this.lblPop3.AutoSize = true;
            this.lblPop3.Location = new System.Drawing.Point(31, 78);
            this.lblPop3.Name = "lblPop3";
            this.lblPop3.Size = new System.Drawing.Size(202, 13);
            this.lblPop3.TabIndex = 1;
            this.lblPop3.Text = "Conecte con un servidor de correo Pop3.";
            // 
            // radPop3
            // 
            this.radPop3.AutoSize = true;
            this.radPop3.Checked = true;
            this.radPop3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radPop3.Location = new System.Drawing.Point(17, 62);
            this.radPop3.Name = "radPop3";
            this.radPop3.Size = new System.Drawing.Size(57, 17);
            this.radPop3.TabIndex = 0;
            this.radPop3.TabStop = true;
            this.radPop3.Text = "POP3";
            this.radPop3.UseVisualStyleBackColor = true;
            this.radPop3.CheckedChanged += new System.EventHandler(this.radPop3_CheckedChanged);
            // 
            // tabServidor
            // 
            this.tabServidor.Controls.Add(this.chkSubscribe);
            this.tabServidor.Controls.Add(this.chkGuardarBorradoresIMAP);
            this.tabServidor.Controls.Add(this.txtGuardarBorradoresIMAP);
            this.tabServidor.Controls.Add(this.pnlSaveSentIMAP);
            this.tabServidor.Controls.Add(this.panel2);
            this.tabServidor.Controls.Add(this.panel1);
            this.tabServidor.Controls.Add(this.chkMoverAsociadosIMAP);
            this.tabServidor.Controls.Add(this.txtCarpetaAsociadosIMAP);
            this.tabServidor.Controls.Add(this.txtNombreEnviadosIMAP);
            this.tabServidor.Controls.Add(this.chkMoverEliminadosIMAP);
            this.tabServidor.Controls.Add(this.txtCarpetaEliminadosIMAP);
            this.tabServidor.Controls.Add(this.chkGuardarEnviados);
            this.tabServidor.Controls.Add(this.lblDias);
            this.tabServidor.Controls.Add(this.txtDiasBorrar);
            this.tabServidor.Controls.Add(this.chkDespuesDeDias);
            this.tabServidor.Controls.Add(this.chkDejarMensajesServidor);
            this.tabServidor.Controls.Add(this.chkUsarMismoServidor);
            this.tabServidor.Location = new System.Drawing.Point(4, 22);
            this.tabServidor.Name = "tabServidor";
            this.tabServidor.Padding = new System.Windows.Forms.Padding(3);
            this.tabServidor.Size = new System.Drawing.Size(403, 253);
            this.tabServidor.TabIndex = 1;
            this.tabServidor.Text = "Datos del Servidor";
            this.tabServidor.UseVisualStyleBackColor = true;
            // 
            // chkSubscribe
            // 
            this.chkSubscribe.AutoSize = true;
            this.chkSubscribe.Checked = false;
            this.chkSubscribe.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkSubscribe.Location = new System.Drawing.Point(21, 228);
            this.chkSubscribe.Name = "chkSubscribe";
            this.chkSubscribe.Size = new System.Drawing.Size(188, 17);
            this.chkSubscribe.TabIndex = 37;
            this.chkSubscribe.Text = "Sincronizar sólo carpetas suscritas";
            this.chkSubscribe.UseVisualStyleBackColor = true;
            this.chkSubscribe.Visible = false;
            // 
            // chkGuardarBorradoresIMAP
            // 
            this.chkGuardarBorradoresIMAP.AutoSize = true;
            this.chkGuardarBorradoresIMAP.Checked = true;
            this.chkGuardarBorradoresIMAP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGuardarBorradoresIMAP.Location = new System.Drawing.Point(21, 154);
            this.chkGuardarBorradoresIMAP.Name = "chkGuardarBorradoresIMAP";
            this.chkGuardarBorradoresIMAP.Size = new System.Drawing.Size(136, 17);
            this.chkGuardarBorradoresIMAP.TabIndex = 36;
            this.chkGuardarBorradoresIMAP.Text = "Guardar Borradores en:";
            this.chkGuardarBorradoresIMAP.UseVisualStyleBackColor = true;
            this.chkGuardarBorradoresIMAP.Visible = false;
            // 
            // txtGuardarBorradoresIMAP
            // 
            this.txtGuardarBorradoresIMAP.Location = new System.Drawing.Point(201, 151);
            this.txtGuardarBorradoresIMAP.MaxLength = 100;
            this.txtGuardarBorradoresIMAP.Name = "txtGuardarBorradoresIMAP";
            this.txtGuardarBorradoresIMAP.Size = new System.Drawing.Size(180, 20);
            this.txtGuardarBorradoresIMAP.TabIndex = 35;
            this.txtGuardarBorradoresIMAP.Visible = false;
            this.txtGuardarBorradoresIMAP.WordWrap = false;
            // 
            // pnlSaveSentIMAP
            // 
            this.pnlSaveSentIMAP.Controls.Add(this.cboSecSaveIMAP);
            this.pnlSaveSentIMAP.Controls.Add(this.txtPortSaveIMAP);
            this.pnlSaveSentIMAP.Controls.Add(this.txtServSaveIMAP);
            this.pnlSaveSentIMAP.Controls.Add(this.lblSecSaveIMAP);
            this.pnlSaveSentIMAP.Controls.Add(this.lblPortSaveIMAP);
            this.pnlSaveSentIMAP.Controls.Add(this.lblSmtpSaveIMAP);
            this.pnlSaveSentIMAP.Location = new System.Drawing.Point(3, 198);
            this.pnlSaveSentIMAP.Name = "pnlSaveSentIMAP";
            this.pnlSaveSentIMAP.Size = new System.Drawing.Size(397, 52);
            this.pnlSaveSentIMAP.TabIndex = 32;
            // 
            // cboSecSaveIMAP
            // 
            this.cboSecSaveIMAP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSecSaveIMAP.FormattingEnabled = true;
            this.cboSecSaveIMAP.Items.AddRange(new object[] {
            "Ninguno",
            "SSL",
            "STARTTLS"});
            this.cboSecSaveIMAP.Location = new System.Drawing.Point(298, 22);
            this.cboSecSaveIMAP.Name = "cboSecSaveIMAP";
            this.cboSecSaveIMAP.Size = new System.Drawing.Size(80, 21);
            this.cboSecSaveIMAP.TabIndex = 31;
            // 
            // txtPortSaveIMAP
            // 
            this.txtPortSaveIMAP.Location = new System.Drawing.Point(242, 22);
            this.txtPortSaveIMAP.MaxLength = 5;
            this.txtPortSaveIMAP.Name = "txtPortSaveIMAP";
            this.txtPortSaveIMAP.Size = new System.Drawing.Size(50, 20);
            this.txtPortSaveIMAP.TabIndex = 27;
            this.txtPortSaveIMAP.Text = "25";
            // 
            // txtServSaveIMAP
            // 
            this.txtServSaveIMAP.Location = new System.Drawing.Point(40, 22);
            this.txtServSaveIMAP.MaxLength = 50;
            this.txtServSaveIMAP.Name = "txtServSaveIMAP";
            this.txtServSaveIMAP.Size = new System.Drawing.Size(196, 20);
            this.txtServSaveIMAP.TabIndex = 26;
            // 
            // lblSecSaveIMAP
            // 
            this.lblSecSaveIMAP.AutoSize = true;
            this.lblSecSaveIMAP.Location = new System.Drawing.Point(295, 6);
            this.lblSecSaveIMAP.Name = "lblSecSaveIMAP";
            this.lblSecSaveIMAP.Size = new System.Drawing.Size(40, 13);
            this.lblSecSaveIMAP.TabIndex = 30;
            this.lblSecSaveIMAP.Text = "Cifrado";
            // 
            // lblPortSaveIMAP
            // 
            this.lblPortSaveIMAP.AutoSize = true;
            this.lblPortSaveIMAP.Location = new System.Drawing.Point(236, 6);
            this.lblPortSaveIMAP.Name = "lblPortSaveIMAP";
            this.lblPortSaveIMAP.Size = new System.Drawing.Size(38, 13);
            this.lblPortSaveIMAP.TabIndex = 29;
            this.lblPortSaveIMAP.Text = "Puerto";
            // 
            // lblSmtpSaveIMAP
            // 
            this.lblSmtpSaveIMAP.AutoSize = true;
            this.lblSmtpSaveIMAP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSmtpSaveIMAP.Location = new System.Drawing.Point(37, 6);
            this.lblSmtpSaveIMAP.Name = "lblSmtpSaveIMAP";
            this.lblSmtpSaveIMAP.Size = new System.Drawing.Size(88, 13);
            this.lblSmtpSaveIMAP.TabIndex = 28;
            this.lblSmtpSaveIMAP.Text = "Servidor IMAP";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblPuertoSaliente);
            this.panel2.Controls.Add(this.txtPuertoSaliente);
            this.panel2.Controls.Add(this.lblServidorSaliente);
            this.panel2.Controls.Add(this.txtServidorSaliente);
            this.panel2.Controls.Add(this.cmbCifradoSaliente);
            this.panel2.Controls.Add(this.lblCifradoSaliente);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 50);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(397, 51);
            this.panel2.TabIndex = 34;
            // 
            // lblPuertoSaliente
            // 
            this.lblPuertoSaliente.AutoSize = true;
            this.lblPuertoSaliente.Location = new System.Drawing.Point(236, 3);
            this.lblPuertoSaliente.Name = "lblPuertoSaliente";
            this.lblPuertoSaliente.Size = new System.Drawing.Size(38, 13);
            this.lblPuertoSaliente.TabIndex = 6;
            this.lblPuertoSaliente.Text = "Puerto";
            // 
            // txtPuertoSaliente
            // 
            this.txtPuertoSaliente.Location = new System.Drawing.Point(239, 19);
            this.txtPuertoSaliente.MaxLength = 5;
            this.txtPuertoSaliente.Name = "txtPuertoSaliente";
            this.txtPuertoSaliente.Size = new System.Drawing.Size(50, 20);
            this.txtPuertoSaliente.TabIndex = 4;
            this.txtPuertoSaliente.Text = "25";
            // 
            // lblServidorSaliente
            // 
            this.lblServidorSaliente.AutoSize = true;
            this.lblServidorSaliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServidorSaliente.Location = new System.Drawing.Point(20, 3);
            this.lblServidorSaliente.Name = "lblServidorSaliente";
            this.lblServidorSaliente.Size = new System.Drawing.Size(210, 13);
            this.lblServidorSaliente.TabIndex = 5;
            this.lblServidorSaliente.Text = "Servidor de correo saliente (SMTP):";
            // 
            // txtServidorSaliente
            // 
            this.txtServidorSaliente.Location = new System.Drawing.Point(18, 19);
            this.txtServidorSaliente.MaxLength = 50;
            this.txtServidorSaliente.Name = "txtServidorSaliente";
            this.txtServidorSaliente.Size = new System.Drawing.Size(212, 20);
            this.txtServidorSaliente.TabIndex = 3;
            // 
            // cmbCifradoSaliente
            // 
            this.cmbCifradoSaliente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCifradoSaliente.FormattingEnabled = true;
            this.cmbCifradoSaliente.Items.AddRange(new object[] {
            "Ninguno",
            "SSL"});
            this.cmbCifradoSaliente.Location = new System.Drawing.Point(298, 19);
            this.cmbCifradoSaliente.Name = "cmbCifradoSaliente";
            this.cmbCifradoSaliente.Size = new System.Drawing.Size(80, 21);
            this.cmbCifradoSaliente.TabIndex = 23;
            // 
            // lblCifradoSaliente
            // 
            this.lblCifradoSaliente.AutoSize = true;
            this.lblCifradoSaliente.Location = new System.Drawing.Point(295, 3);
            this.lblCifradoSaliente.Name = "lblCifradoSaliente";
            this.lblCifradoSaliente.Size = new System.Drawing.Size(40, 13);
            this.lblCifradoSaliente.TabIndex = 22;
            this.lblCifradoSaliente.Text = "Cifrado";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtPuertoEntrante);
            this.panel1.Controls.Add(this.lblPuertoEntrante);
            this.panel1.Controls.Add(this.lblServidorEntrante);
            this.panel1.Controls.Add(this.txtServidorEntrante);
            this.panel1.Controls.Add(this.lblCifradoEntrante);
            this.panel1.Controls.Add(this.cmbCifradoEntrante);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(397, 47);
            this.panel1.TabIndex = 33;
            // 
            // txtPuertoEntrante
            // 
            this.txtPuertoEntrante.Location = new System.Drawing.Point(239, 19);
            this.txtPuertoEntrante.MaxLength = 5;
            this.txtPuertoEntrante.Name = "txtPuertoEntrante";
            this.txtPuertoEntrante.Size = new System.Drawing.Size(50, 20);
            this.txtPuertoEntrante.TabIndex = 1;
            this.txtPuertoEntrante.Text = "110";
            // 
            // lblPuertoEntrante
            // 
            this.lblPuertoEntrante.AutoSize = true;
            this.lblPuertoEntrante.Location = new System.Drawing.Point(236, 3);
            this.lblPuertoEntrante.Name = "lblPuertoEntrante";
            this.lblPuertoEntrante.Size = new System.Drawing.Size(38, 13);
            this.lblPuertoEntrante.TabIndex = 2;
            this.lblPuertoEntrante.Text = "Puerto";
            // 
            // lblServidorEntrante
            // 
            this.lblServidorEntrante.AutoSize = true;
            this.lblServidorEntrante.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServidorEntrante.Location = new System.Drawing.Point(19, 3);
            this.lblServidorEntrante.Name = "lblServidorEntrante";
            this.lblServidorEntrante.Size = new System.Drawing.Size(211, 13);
            this.lblServidorEntrante.TabIndex = 1;
            this.lblServidorEntrante.Text = "Servidor de correo entrante (POP3):";
            // 
            // txtServidorEntrante
            // 
            this.txtServidorEntrante.Location = new System.Drawing.Point(18, 19);
            this.txtServidorEntrante.MaxLength = 55;
            this.txtServidorEntrante.Name = "txtServidorEntrante";
            this.txtServidorEntrante.Size = new System.Drawing.Size(212, 20);
            this.txtServidorEntrante.TabIndex = 0;
            this.txtServidorEntrante.TextChanged += new System.EventHandler(this.txtServidorEntrante_TextChanged);
            // 
            // lblCifradoEntrante
            // 
            this.lblCifradoEntrante.AutoSize = true;
            this.lblCifradoEntrante.Location = new System.Drawing.Point(295, 3);
            this.lblCifradoEntrante.Name = "lblCifradoEntrante";
            this.lblCifradoEntrante.Size = new System.Drawing.Size(40, 13);
            this.lblCifradoEntrante.TabIndex = 20;
            this.lblCifradoEntrante.Text = "Cifrado";
            // 
            // cmbCifradoEntrante
            // 
            this.cmbCifradoEntrante.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCifradoEntrante.FormattingEnabled = true;
            this.cmbCifradoEntrante.Items.AddRange(new object[] {
            "Ninguno",
            "SSL",
            "STARTTLS"});
            this.cmbCifradoEntrante.Location = new System.Drawing.Point(298, 19);
            this.cmbCifradoEntrante.Name = "cmbCifradoEntrante";
            this.cmbCifradoEntrante.Size = new System.Drawing.Size(80, 21);
            this.cmbCifradoEntrante.TabIndex = 21;
            // 
            // chkMoverAsociadosIMAP
            // 
            this.chkMoverAsociadosIMAP.AutoSize = true;
            this.chkMoverAsociadosIMAP.Checked = true;
            this.chkMoverAsociadosIMAP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMoverAsociadosIMAP.Location = new System.Drawing.Point(21, 202);
            this.chkMoverAsociadosIMAP.Name = "chkMoverAsociadosIMAP";
            this.chkMoverAsociadosIMAP.Size = new System.Drawing.Size(172, 17);
            this.chkMoverAsociadosIMAP.TabIndex = 25;
            this.chkMoverAsociadosIMAP.Text = "Mover Elementos Asociados a:";
            this.chkMoverAsociadosIMAP.UseVisualStyleBackColor = true;
            this.chkMoverAsociadosIMAP.Visible = false;
            // 
            // txtCarpetaAsociadosIMAP
            // 
            this.txtCarpetaAsociadosIMAP.Location = new System.Drawing.Point(201, 200);
            this.txtCarpetaAsociadosIMAP.MaxLength = 100;
            this.txtCarpetaAsociadosIMAP.Name = "txtCarpetaAsociadosIMAP";
            this.txtCarpetaAsociadosIMAP.Size = new System.Drawing.Size(180, 20);
            this.txtCarpetaAsociadosIMAP.TabIndex = 24;
            this.txtCarpetaAsociadosIMAP.Visible = false;
            this.txtCarpetaAsociadosIMAP.WordWrap = false;
            // 
            // txtNombreEnviadosIMAP
            // 
            this.txtNombreEnviadosIMAP.Location = new System.Drawing.Point(201, 127);
            this.txtNombreEnviadosIMAP.MaxLength = 100;
            this.txtNombreEnviadosIMAP.Name = "txtNombreEnviadosIMAP";
            this.txtNombreEnviadosIMAP.Size = new System.Drawing.Size(180, 20);
            this.txtNombreEnviadosIMAP.TabIndex = 16;
            this.txtNombreEnviadosIMAP.Visible = false;
            this.txtNombreEnviadosIMAP.WordWrap = false;
            this.txtNombreEnviadosIMAP.Enter += new System.EventHandler(this.txtNombresIMAP_Enter);
            this.txtNombreEnviadosIMAP.Leave += new System.EventHandler(this.txtNombresIMAP_Leave);
            // 
            // chkMoverEliminadosIMAP
            // 
            this.chkMoverEliminadosIMAP.AutoSize = true;
            this.chkMoverEliminadosIMAP.Checked = true;
            this.chkMoverEliminadosIMAP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMoverEliminadosIMAP.Location = new System.Drawing.Point(21, 177);
            this.chkMoverEliminadosIMAP.Name = "chkMoverEliminadosIMAP";
            this.chkMoverEliminadosIMAP.Size = new System.Drawing.Size(173, 17);
            this.chkMoverEliminadosIMAP.TabIndex = 19;
            this.chkMoverEliminadosIMAP.Text = "Mover Elementos Eliminados a:";
            this.chkMoverEliminadosIMAP.UseVisualStyleBackColor = true;
            this.chkMoverEliminadosIMAP.Visible = false;
            // 
            // txtCarpetaEliminadosIMAP
            // 
            this.txtCarpetaEliminadosIMAP.Location = new System.Drawing.Point(201, 175);
            this.txtCarpetaEliminadosIMAP.MaxLength = 100;
            this.txtCarpetaEliminadosIMAP.Name = "txtCarpetaEliminadosIMAP";
            this.txtCarpetaEliminadosIMAP.Size = new System.Drawing.Size(180, 20);
            this.txtCarpetaEliminadosIMAP.TabIndex = 18;
            this.txtCarpetaEliminadosIMAP.Visible = false;
            this.txtCarpetaEliminadosIMAP.WordWrap = false;
            this.txtCarpetaEliminadosIMAP.Enter += new System.EventHandler(this.txtNombresIMAP_Enter);
            this.txtCarpetaEliminadosIMAP.Leave += new System.EventHandler(this.txtNombresIMAP_Leave);
            // 
            // chkGuardarEnviados
            // 
            this.chkGuardarEnviados.AutoSize = true;
            this.chkGuardarEnviados.Checked = true;
            this.chkGuardarEnviados.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGuardarEnviados.Location = new System.Drawing.Point(21, 130);
            this.chkGuardarEnviados.Name = "chkGuardarEnviados";
            this.chkGuardarEnviados.Size = new System.Drawing.Size(181, 17);
            this.chkGuardarEnviados.TabIndex = 17;
            this.chkGuardarEnviados.Text = "Guardar Elementos Enviados en:";
            this.chkGuardarEnviados.UseVisualStyleBackColor = true;
            this.chkGuardarEnviados.Visible = false;
            this.chkGuardarEnviados.CheckedChanged += new System.EventHandler(this.chkGuardarEnviados_CheckedChanged);
            // 
            // lblDias
            // 
            this.lblDias.AutoSize = true;
            this.lblDias.Location = new System.Drawing.Point(198, 154);
            this.lblDias.Name = "lblDias";
            this.lblDias.Size = new System.Drawing.Size(34, 13);
            this.lblDias.TabIndex = 14;
            this.lblDias.Text = "día(s)";
            // 
            // txtDiasBorrar
            // 
            this.txtDiasBorrar.Location = new System.Drawing.Point(161, 151);
            this.txtDiasBorrar.MaxLength = 2;
            this.txtDiasBorrar.Name = "txtDiasBorrar";
            this.txtDiasBorrar.Size = new System.Drawing.Size(30, 20);
            this.txtDiasBorrar.TabIndex = 9;
            this.txtDiasBorrar.Text = "5";
            // 
            // chkDespuesDeDias
            // 
            this.chkDespuesDeDias.AutoSize = true;
            this.chkDespuesDeDias.Location = new System.Drawing.Point(43, 154);
            this.chkDespuesDeDias.Name = "chkDespuesDeDias";
            this.chkDespuesDeDias.Size = new System.Drawing.Size(112, 17);
            this.chkDespuesDeDias.TabIndex = 8;
            this.chkDespuesDeDias.Text = "Quitar después de";
            this.chkDespuesDeDias.UseVisualStyleBackColor = true;
            // 
            // chkDejarMensajesServidor
            // 
            this.chkDejarMensajesServidor.AutoSize = true;
            this.chkDejarMensajesServidor.Checked = true;
            this.chkDejarMensajesServidor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDejarMensajesServidor.Location = new System.Drawing.Point(21, 131);
            this.chkDejarMensajesServidor.Name = "chkDejarMensajesServidor";
            this.chkDejarMensajesServidor.Size = new System.Drawing.Size(245, 17);
            this.chkDejarMensajesServidor.TabIndex = 7;
            this.chkDejarMensajesServidor.Text = "Dejar una copia de los mensajes en el servidor";
            this.chkDejarMensajesServidor.UseVisualStyleBackColor = true;
            this.chkDejarMensajesServidor.Click += new System.EventHandler(this.chkDejarMensajesServidor_CheckedChanged);
            // 
            // chkUsarMismoServidor
            // 
            this.chkUsarMismoServidor.AutoSize = true;
            this.chkUsarMismoServidor.Location = new System.Drawing.Point(21, 107);
            this.chkUsarMismoServidor.Name = "chkUsarMismoServidor";
            this.chkUsarMismoServidor.Size = new System.Drawing.Size(331, 17);
            this.chkUsarMismoServidor.TabIndex = 6;
            this.chkUsarMismoServidor.Text = "Usar los mismos datos de servidor para correo entrante y saliente";
            this.chkUsarMismoServidor.UseVisualStyleBackColor = true;
            this.chkUsarMismoServidor.CheckedChanged += new System.EventHandler(this.chkUsarMismoServidor_CheckedChanged);
            // 
            // tabUsuario
            // 
            this.tabUsuario.Controls.Add(this.groupDatosSaliente);
            this.tabUsuario.Controls.Add(this.groupDatosEntrante);
            this.tabUsuario.Controls.Add(this.lblDatosIdentificacionCuenta);
            this.tabUsuario.Controls.Add(this.lblDireccionCorreo);
            this.tabUsuario.Controls.Add(this.txtDireccionCorreo);
            this.tabUsuario.Controls.Add(this.lblNombreUsuario);
            this.tabUsuario.Controls.Add(this.txtNombreUsuario);
            this.tabUsuario.Location = new System.Drawing.Point(4, 22);
            this.tabUsuario.Name = "tabUsuario";
            this.tabUsuario.Padding = new System.Windows.Forms.Padding(3);
            this.tabUsuario.Size = new System.Drawing.Size(403, 253);
            this.tabUsuario.TabIndex = 3;
            this.tabUsuario.Text = "Datos de Usuario";
            this.tabUsuario.UseVisualStyleBackColor = true;
            // 
            // groupDatosSaliente
            // 
            this.groupDatosSaliente.Controls.Add(this.chkSmtpCompatibilidad);
            this.groupDatosSaliente.Controls.Add(this.chkNoAutenticacionSaliente);
            this.groupDatosSaliente.Controls.Add(this.lblContrasenhaSaliente);
            this.groupDatosSaliente.Controls.Add(this.lblUsuarioSaliente);
            this.groupDatosSaliente.Controls.Add(this.txtContrasenaSaliente);
            this.groupDatosSaliente.Controls.Add(this.txtUsuarioSaliente);
            this.groupDatosSaliente.Location = new System.Drawing.Point(206, 117);
            this.groupDatosSaliente.Name = "groupDatosSaliente";
            this.groupDatosSaliente.Size = new System.Drawing.Size(191, 98);
            this.groupDatosSaliente.TabIndex = 19;
            this.groupDatosSaliente.TabStop = false;
            this.groupDatosSaliente.Text = "Servidor de correo saliente";
            // 
            // chkSmtpCompatibilidad
            // 
            this.chkSmtpCompatibilidad.AutoSize = true;
            this.chkSmtpCompatibilidad.Location = new System.Drawing.Point(9, 80);
            this.chkSmtpCompatibilidad.Name = "chkSmtpCompatibilidad";
            this.chkSmtpCompatibilidad.Size = new System.Drawing.Size(190, 17);
            this.chkSmtpCompatibilidad.TabIndex = 8;
            this.chkSmtpCompatibilidad.Text = "Sistema antiguo (no recomendado)";
            this.chkSmtpCompatibilidad.UseVisualStyleBackColor = true;
            // 
            // chkNoAutenticacionSaliente
            // 
            this.chkNoAutenticacionSaliente.AutoSize = true;
            this.chkNoAutenticacionSaliente.Location = new System.Drawing.Point(9, 64);
            this.chkNoAutenticacionSaliente.Name = "chkNoAutenticacionSaliente";
            this.chkNoAutenticacionSaliente.Size = new System.Drawing.Size(150, 17);
            this.chkNoAutenticacionSaliente.TabIndex = 7;
            this.chkNoAutenticacionSaliente.Text = "No necesita autenticación";
            this.chkNoAutenticacionSaliente.UseVisualStyleBackColor = true;
            this.chkNoAutenticacionSaliente.CheckedChanged += new System.EventHandler(this.chkNoAutenticacionSaliente_CheckedChanged);
            // 
            // lblContrasenhaSaliente
            // 
            this.lblContrasenhaSaliente.AutoSize = true;
            this.lblContrasenhaSaliente.Location = new System.Drawing.Point(6, 44);
            this.lblContrasenhaSaliente.Name = "lblContrasenhaSaliente";
            this.lblContrasenhaSaliente.Size = new System.Drawing.Size(64, 13);
            this.lblContrasenhaSaliente.TabIndex = 21;
            this.lblContrasenhaSaliente.Text = "Contraseña:";
            // 
            // lblUsuarioSaliente
            // 
            this.lblUsuarioSaliente.AutoSize = true;
            this.lblUsuarioSaliente.Location = new System.Drawing.Point(6, 18);
            this.lblUsuarioSaliente.Name = "lblUsuarioSaliente";
            this.lblUsuarioSaliente.Size = new System.Drawing.Size(46, 13);
            this.lblUsuarioSaliente.TabIndex = 20;
            this.lblUsuarioSaliente.Text = "Usuario:";
            // 
            // txtContrasenaSaliente
            // 
            this.txtContrasenaSaliente.Location = new System.Drawing.Point(70, 41);
            this.txtContrasenaSaliente.MaxLength = 50;
            this.txtContrasenaSaliente.Name = "txtContrasenaSaliente";
            this.txtContrasenaSaliente.PasswordChar = '*';
            this.txtContrasenaSaliente.Size = new System.Drawing.Size(115, 20);
            this.txtContrasenaSaliente.TabIndex = 6;
            // 
            // txtUsuarioSaliente
            // 
            this.txtUsuarioSaliente.Location = new System.Drawing.Point(70, 15);
            this.txtUsuarioSaliente.MaxLength = 100;
            this.txtUsuarioSaliente.Name = "txtUsuarioSaliente";
            this.txtUsuarioSaliente.Size = new System.Drawing.Size(115, 20);
            this.txtUsuarioSaliente.TabIndex = 5;
            // 
            // groupDatosEntrante
            // 
            this.groupDatosEntrante.Controls.Add(this.chkAPOP);
            this.groupDatosEntrante.Controls.Add(this.lblContrasenhaEntrante);
            this.groupDatosEntrante.Controls.Add(this.lblUsuarioEntrante);
            this.groupDatosEntrante.Controls.Add(this.txtContrasenhaEntrante);
            this.groupDatosEntrante.Controls.Add(this.txtUsuarioEntrante);
            this.groupDatosEntrante.Location = new System.Drawing.Point(9, 117);
            this.groupDatosEntrante.Name = "groupDatosEntrante";
            this.groupDatosEntrante.Size = new System.Drawing.Size(191, 98);
            this.groupDatosEntrante.TabIndex = 18;
            this.groupDatosEntrante.TabStop = false;
            this.groupDatosEntrante.Text = "Servidor de correo entrante";
            // 
            // chkAPOP
            // 
            this.chkAPOP.AutoSize = true;
            this.chkAPOP.Location = new System.Drawing.Point(9, 71);
            this.chkAPOP.Name = "chkAPOP";
            this.chkAPOP.Size = new System.Drawing.Size(163, 17);
            this.chkAPOP.TabIndex = 4;
            this.chkAPOP.Text = "Enviar datos cifrados (APOP)";
            this.chkAPOP.UseVisualStyleBackColor = true;
            // 
            // lblContrasenhaEntrante
            // 
            this.lblContrasenhaEntrante.AutoSize = true;
            this.lblContrasenhaEntrante.Location = new System.Drawing.Point(6, 48);
            this.lblContrasenhaEntrante.Name = "lblContrasenhaEntrante";
            this.lblContrasenhaEntrante.Size = new System.Drawing.Size(64, 13);
            this.lblContrasenhaEntrante.TabIndex = 15;
            this.lblContrasenhaEntrante.Text = "Contraseña:";
            // 
            // lblUsuarioEntrante
            // 
            this.lblUsuarioEntrante.AutoSize = true;
            this.lblUsuarioEntrante.Location = new System.Drawing.Point(6, 22);
            this.lblUsuarioEntrante.Name = "lblUsuarioEntrante";
            this.lblUsuarioEntrante.Size = new System.Drawing.Size(46, 13);
            this.lblUsuarioEntrante.TabIndex = 14;
            this.lblUsuarioEntrante.Text = "Usuario:";
            // 
            // txtContrasenhaEntrante
            // 
            this.txtContrasenhaEntrante.Location = new System.Drawing.Point(70, 45);
            this.txtContrasenhaEntrante.MaxLength = 50;
            this.txtContrasenhaEntrante.Name = "txtContrasenhaEntrante";
            this.txtContrasenhaEntrante.PasswordChar = '*';
            this.txtContrasenhaEntrante.Size = new System.Drawing.Size(115, 20);
            this.txtContrasenhaEntrante.TabIndex = 3;
            this.txtContrasenhaEntrante.TextChanged += new System.EventHandler(this.txtContrasenhaEntrante_TextChanged);
            // 
            // txtUsuarioEntrante
            // 
            this.txtUsuarioEntrante.Location = new System.Drawing.Point(70, 19);
            this.txtUsuarioEntrante.MaxLength = 100;
            this.txtUsuarioEntrante.Name = "txtUsuarioEntrante";
            this.txtUsuarioEntrante.Size = new System.Drawing.Size(115, 20);
            this.txtUsuarioEntrante.TabIndex = 2;
            this.txtUsuarioEntrante.TextChanged += new System.EventHandler(this.txtUsuarioEntrante_TextChanged);
            // 
            // lblDatosIdentificacionCuenta
            // 
            this.lblDatosIdentificacionCuenta.AutoSize = true;
            this.lblDatosIdentificacionCuenta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDatosIdentificacionCuenta.Location = new System.Drawing.Point(3, 95);
            this.lblDatosIdentificacionCuenta.Name = "lblDatosIdentificacionCuenta";
            this.lblDatosIdentificacionCuenta.Size = new System.Drawing.Size(217, 13);
            this.lblDatosIdentificacionCuenta.TabIndex = 6;
            this.lblDatosIdentificacionCuenta.Text = "Datos de identificación de la cuenta:";
            // 
            // lblDireccionCorreo
            // 
            this.lblDireccionCorreo.AutoSize = true;
            this.lblDireccionCorreo.Location = new System.Drawing.Point(6, 66);
            this.lblDireccionCorreo.Name = "lblDireccionCorreo";
            this.lblDireccionCorreo.Size = new System.Drawing.Size(103, 13);
            this.lblDireccionCorreo.TabIndex = 5;
            this.lblDireccionCorreo.Text = "Dirección de correo:";
            // 
            // txtDireccionCorreo
            // 
            this.txtDireccionCorreo.Location = new System.Drawing.Point(115, 63);
            this.txtDireccionCorreo.MaxLength = 100;
            this.txtDireccionCorreo.Name = "txtDireccionCorreo";
            this.txtDireccionCorreo.Size = new System.Drawing.Size(282, 20);
            this.txtDireccionCorreo.TabIndex = 1;
            // 
            // lblNombreUsuario
            // 
            this.lblNombreUsuario.AutoSize = true;
            this.lblNombreUsuario.Location = new System.Drawing.Point(6, 40);
            this.lblNombreUsuario.Name = "lblNombreUsuario";
            this.lblNombreUsuario.Size = new System.Drawing.Size(84, 13);
            this.lblNombreUsuario.TabIndex = 3;
            this.lblNombreUsuario.Text = "Nombre usuario:";
            // 
            // txtNombreUsuario
            // 
            this.txtNombreUsuario.Location = new System.Drawing.Point(115, 37);
            this.txtNombreUsuario.MaxLength = 50;
            this.txtNombreUsuario.Name = "txtNombreUsuario";
            this.txtNombreUsuario.Size = new System.Drawing.Size(282, 20);
            this.txtNombreUsuario.TabIndex = 0;
            // 
            // btnSiguiente
            // 
            this.btnSiguiente.Location = new System.Drawing.Point(344, 298);
            this.btnSiguiente.Name = "btnSiguiente";
            this.btnSiguiente.Size = new System.Drawing.Size(80, 25);
            this.btnSiguiente.TabIndex = 9;
            this.btnSiguiente.Text = "&Siguiente >";
            this.btnSiguiente.UseVisualStyleBackColor = true;
            this.btnSiguiente.Click += new System.EventHandler(this.btnSiguiente_Click);
            // 
            // btnAnterior
            // 
            this.btnAnterior.Enabled = false;
            this.btnAnterior.Location = new System.Drawing.Point(259, 298);
            this.btnAnterior.Name = "btnAnterior";
            this.btnAnterior.Size = new System.Drawing.Size(80, 25);
            this.btnAnterior.TabIndex = 10;
            this.btnAnterior.Text = "< &Anterior";
            this.btnAnterior.UseVisualStyleBackColor = true;
            this.btnAnterior.Click += new System.EventHandler(this.btnAnterior_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(12, 298);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(80, 25);
            this.btnCancelar.TabIndex = 11;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // frmModificarCuenta
            // 
            this.AcceptButton = this.btnSiguiente;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(436, 335);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAnterior);
            this.Controls.Add(this.btnSiguiente);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmModificarCuenta";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nueva cuenta de correo";
            this.Load += new System.EventHandler(this.frmModificarCuenta_Load);
            this.tabControl.ResumeLayout(false);
            this.tabTipoCuenta.ResumeLayout(false);
            this.tabTipoCuenta.PerformLayout();
            this.grpSincronizacionOutlook.ResumeLayout(false);
            this.grpSincronizacionOutlook.PerformLayout();
            this.tabServidor.ResumeLayout(false);
            this.tabServidor.PerformLayout();
            this.pnlSaveSentIMAP.ResumeLayout(false);
            this.pnlSaveSentIMAP.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabUsuario.ResumeLayout(false);
            this.tabUsuario.PerformLayout();
            this.groupDatosSaliente.ResumeLayout(false);
            this.groupDatosSaliente.PerformLayout();
            this.groupDatosEntrante.ResumeLayout(false);
            this.groupDatosEntrante.PerformLayout();
            this.ResumeLayout(false);

        }

        //FIN BLOQUE VISUALSTUDIO
    }
}
