/*
 * A user control holding the data for the actuación created when associating to a ficha, plus an
 * association-mode panel shown only when called from the email module. The constructor builds the
 * controls, sets that panel's visibility and loads the Realizada and Agenda checkboxes from the
 * registry. The host then calls comprobarDescripcion to validate, reads modoAsociacion, and calls
 * GuardarConfig to persist the checkboxes. Leaving either hour box recalculates the time. Entering
 * a text box records it in txtFoco, so dejarFoco can later take the focus off it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Servicios.ServicioCorreo;

namespace Comun.Seleccion
{
    /// <summary>
    /// Opciones avanzadas al asociar a una ficha: los datos de la actuación que se crea (fecha,
    /// descripción, horas, usuario, realizada, agenda) y, desde el correo, el modo de asociación.
    /// </summary>
    public class OpcionesSeleccionFicha : UserControl
    {
        /// <summary>
        /// Within this control, only Correo changes anything: it makes pnlModoCorreo visible.
        /// </summary>
        public enum desdeModulo
        {
            General,
            Correo,
            Resto
        }

        /// <summary>
        /// Registry key under which the two checkbox states are stored as "1" or "0".
        /// </summary>
        private const string CLAVE_REGISTRO = "Comun\\OpcionesSeleccionFicha";
        private const string CLAVE_REALIZADA = "Realizada";
        private const string CLAVE_AGENDA = "Agenda";

        private readonly ContextoUsu contexto;

        public desdeModulo desde { get; private set; }
        public bool EsVentanaAsociarFicha { get; set; }

        public int icodcli;
        public int inumexp;
        public int iyear;
        public bool esExpediente;
        public Form frmFicha;
        public Form frmAsociarActuacion;

        public string tipoActu = string.Empty;
        public string TextoCorreo;
        public int? CodActuPredef = null;
        public List<int> usuariosCombo = new List<int>();

        /// <summary>
        /// Último cuadro de texto que tuvo el foco; al cerrarse el panel se le quita para que su
        /// valor quede validado.
        /// </summary>
        public Control txtFoco;

        public Panel pnlEditar;
        public Panel pnlDatosAvanzadosActuacion;
        public Panel pnlCheckExpediente;
        public Panel pnlModoCorreo;
        public DateTimePicker dtpFecha;
        public TextBox txtDescripcion;
        public TextBox txtHoraInicio;
        public TextBox txtHoraFin;
        public TextBox txtTiempo;
        public ComboBox cmbUsuario;
        public CheckBox chkRealizada;
        public CheckBox chkAgenda;
        public CheckBox chkAsociarATodosSusExpedientes;
        public RadioButton radEnlazarCorreo;
        public RadioButton radEnlazarYCopiarAdjuntos;
        public RadioButton radCopiarAlCorreo;

        /// <summary>
        /// Checks the options in order: copy data, then link and copy attachments, otherwise link.
        /// The three radios share one panel, so at most one is checked. radEnlazarCorreo starts
        /// checked, so the default is enlazarActuacion.
        /// </summary>
        public ServicioCorreo.modoAsociacion modoAsociacion
        {
            get
            {
                if (radCopiarAlCorreo.Checked) return ServicioCorreo.modoAsociacion.copiarDatosAActuacion;
                if (radEnlazarYCopiarAdjuntos.Checked) return ServicioCorreo.modoAsociacion.enlazarActuacionYCopiarAdjuntos;
                return ServicioCorreo.modoAsociacion.enlazarActuacion;
            }
        }

        public OpcionesSeleccionFicha(ContextoUsu contexto, desdeModulo desde)
        {
            this.contexto = contexto;
            this.desde = desde;
            InitializeComponent();
            // This must come after InitializeComponent, which is where the panel is created.
            pnlModoCorreo.Visible = desde == desdeModulo.Correo;
            CargarConfig();
        }

        private void CargarConfig()
        {
            // Any stored value other than "1" leaves the box unchecked.
            chkRealizada.Checked = Modelo.Configuracion.Registro.leerClave(CLAVE_REGISTRO, CLAVE_REALIZADA) == "1";
            chkAgenda.Checked = Modelo.Configuracion.Registro.leerClave(CLAVE_REGISTRO, CLAVE_AGENDA) == "1";
        }

        /// <summary>
        /// Persists only Realizada and Agenda; the other fields are not kept between uses.
        /// </summary>
        public void GuardarConfig()
        {
            Controles.Auxiliar.Registro.modificarClave(CLAVE_REGISTRO, CLAVE_REALIZADA, chkRealizada.Checked ? "1" : "0");
            Controles.Auxiliar.Registro.modificarClave(CLAVE_REGISTRO, CLAVE_AGENDA, chkAgenda.Checked ? "1" : "0");
        }

        /// <summary>
        /// La actuación que se crea necesita una descripción.
        /// </summary>
        public bool comprobarDescripcion()
        {
            // A description that is only whitespace counts as missing. The method warns and
            // returns false so the caller can stop.
            if (!string.IsNullOrWhiteSpace(txtDescripcion.Text)) return true;
            MessageBox.Show("Debe indicar la descripción de la actuación.", "Opciones avanzadas", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        public void dejarFoco(Control control)
        {
            // Acts only when focus is inside the given control. Clearing ActiveControl then moves
            // focus off it.
            if (control != null && control.ContainsFocus)
                ActiveControl = null;
        }

        private void txt_Enter(object sender, EventArgs e)
        {
            // Wired to the description, hour and time boxes.
            txtFoco = (Control)sender;
        }

        /// <summary>
        /// El tiempo es la diferencia entre la hora de fin y la de inicio, en hh:mm:ss.
        /// </summary>
        private void txtHora_Leave(object sender, EventArgs e)
        {
            TimeSpan inicio, fin;
            // The time is updated only when both hours parse and the end is not before the start;
            // otherwise txtTiempo is left as it was. For example, "09:15" to "10:45" gives 5400
            // seconds. Any fractional seconds are dropped by the int cast.
            if (TimeSpan.TryParse(txtHoraInicio.Text, out inicio) && TimeSpan.TryParse(txtHoraFin.Text, out fin) && fin >= inicio)
                txtTiempo.Text = ((int)(fin - inicio).TotalSeconds).intToTime();
        }

        /// <summary>
        /// The top-docked panels are added in reverse order, so pnlEditar ends up at the top and
        /// pnlModoCorreo at the bottom. The hour boxes recalculate the time on Leave, and txtTiempo
        /// does not.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlEditar = new Panel();
            this.pnlDatosAvanzadosActuacion = new Panel();
            this.pnlCheckExpediente = new Panel();
            this.pnlModoCorreo = new Panel();
            this.dtpFecha = new DateTimePicker();
            this.txtDescripcion = new TextBox();
            this.txtHoraInicio = new TextBox();
            this.txtHoraFin = new TextBox();
            this.txtTiempo = new TextBox();
            this.cmbUsuario = new ComboBox();
            this.chkRealizada = new CheckBox();
            this.chkAgenda = new CheckBox();
            this.chkAsociarATodosSusExpedientes = new CheckBox();
            this.radEnlazarCorreo = new RadioButton();
            this.radEnlazarYCopiarAdjuntos = new RadioButton();
            this.radCopiarAlCorreo = new RadioButton();
            this.SuspendLayout();
            // 
            // pnlEditar
            // 
            this.pnlEditar.Dock = DockStyle.Top;
            this.pnlEditar.Height = 56;
            this.pnlEditar.Controls.Add(new Label { Text = "Fecha", Location = new Point(6, 8), AutoSize = true });
            this.pnlEditar.Controls.Add(this.dtpFecha);
            this.pnlEditar.Controls.Add(new Label { Text = "Descripción", Location = new Point(6, 34), AutoSize = true });
            this.pnlEditar.Controls.Add(this.txtDescripcion);
            this.dtpFecha.Format = DateTimePickerFormat.Custom;
            this.dtpFecha.CustomFormat = "dd/MM/yyyy HH:mm:ss";
            this.dtpFecha.Location = new Point(80, 4);
            this.dtpFecha.Size = new Size(160, 20);
            this.dtpFecha.Name = "dtpFecha";
            this.txtDescripcion.Location = new Point(80, 30);
            this.txtDescripcion.Size = new Size(250, 20);
            this.txtDescripcion.MaxLength = 255;
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Enter += new EventHandler(this.txt_Enter);
            // 
            // pnlDatosAvanzadosActuacion
            // 
            this.pnlDatosAvanzadosActuacion.Dock = DockStyle.Top;
            this.pnlDatosAvanzadosActuacion.Height = 84;
            this.pnlDatosAvanzadosActuacion.Controls.Add(new Label { Text = "Inicio", Location = new Point(6, 8), AutoSize = true });
            this.pnlDatosAvanzadosActuacion.Controls.Add(this.txtHoraInicio);
            this.pnlDatosAvanzadosActuacion.Controls.Add(new Label { Text = "Fin", Location = new Point(120, 8), AutoSize = true });
            this.pnlDatosAvanzadosActuacion.Controls.Add(this.txtHoraFin);
            this.pnlDatosAvanzadosActuacion.Controls.Add(new Label { Text = "Tiempo", Location = new Point(220, 8), AutoSize = true });
            this.pnlDatosAvanzadosActuacion.Controls.Add(this.txtTiempo);
            this.pnlDatosAvanzadosActuacion.Controls.Add(new Label { Text = "Usuario", Location = new Point(6, 34), AutoSize = true });
            this.pnlDatosAvanzadosActuacion.Controls.Add(this.cmbUsuario);
            this.pnlDatosAvanzadosActuacion.Controls.Add(this.chkRealizada);
            this.pnlDatosAvanzadosActuacion.Controls.Add(this.chkAgenda);
            this.txtHoraInicio.Location = new Point(45, 4);
            this.txtHoraInicio.Size = new Size(65, 20);
            this.txtHoraInicio.Name = "txtHoraInicio";
            this.txtHoraInicio.Enter += new EventHandler(this.txt_Enter);
            this.txtHoraInicio.Leave += new EventHandler(this.txtHora_Leave);
            this.txtHoraFin.Location = new Point(145, 4);
            this.txtHoraFin.Size = new Size(65, 20);
            this.txtHoraFin.Name = "txtHoraFin";
            this.txtHoraFin.Enter += new EventHandler(this.txt_Enter);
            this.txtHoraFin.Leave += new EventHandler(this.txtHora_Leave);
            this.txtTiempo.Location = new Point(265, 4);
            this.txtTiempo.Size = new Size(65, 20);
            this.txtTiempo.Name = "txtTiempo";
            this.txtTiempo.Enter += new EventHandler(this.txt_Enter);
            this.cmbUsuario.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbUsuario.Location = new Point(80, 30);
            this.cmbUsuario.Size = new Size(250, 21);
            this.cmbUsuario.Name = "cmbUsuario";
            this.chkRealizada.Text = "Realizada";
            this.chkRealizada.Location = new Point(80, 58);
            this.chkRealizada.AutoSize = true;
            this.chkRealizada.Name = "chkRealizada";
            this.chkAgenda.Text = "Agenda";
            this.chkAgenda.Location = new Point(180, 58);
            this.chkAgenda.AutoSize = true;
            this.chkAgenda.Name = "chkAgenda";
            // 
            // pnlCheckExpediente
            // 
            this.pnlCheckExpediente.Dock = DockStyle.Top;
            this.pnlCheckExpediente.Height = 26;
            this.pnlCheckExpediente.Controls.Add(this.chkAsociarATodosSusExpedientes);
            this.chkAsociarATodosSusExpedientes.Text = "Asociar a todos sus expedientes";
            this.chkAsociarATodosSusExpedientes.Location = new Point(6, 4);
            this.chkAsociarATodosSusExpedientes.AutoSize = true;
            this.chkAsociarATodosSusExpedientes.Name = "chkAsociarATodosSusExpedientes";
            // 
            // pnlModoCorreo
            // 
            this.pnlModoCorreo.Dock = DockStyle.Top;
            this.pnlModoCorreo.Height = 72;
            this.pnlModoCorreo.Controls.Add(this.radEnlazarCorreo);
            this.pnlModoCorreo.Controls.Add(this.radEnlazarYCopiarAdjuntos);
            this.pnlModoCorreo.Controls.Add(this.radCopiarAlCorreo);
            this.radEnlazarCorreo.Text = "Enlazar el correo a la actuación";
            this.radEnlazarCorreo.Location = new Point(6, 4);
            this.radEnlazarCorreo.AutoSize = true;
            this.radEnlazarCorreo.Checked = true;
            this.radEnlazarCorreo.Name = "radEnlazarCorreo";
            this.radEnlazarYCopiarAdjuntos.Text = "Enlazar el correo y copiar sus adjuntos";
            this.radEnlazarYCopiarAdjuntos.Location = new Point(6, 26);
            this.radEnlazarYCopiarAdjuntos.AutoSize = true;
            this.radEnlazarYCopiarAdjuntos.Name = "radEnlazarYCopiarAdjuntos";
            this.radCopiarAlCorreo.Text = "Copiar los datos del correo a la actuación";
            this.radCopiarAlCorreo.Location = new Point(6, 48);
            this.radCopiarAlCorreo.AutoSize = true;
            this.radCopiarAlCorreo.Name = "radCopiarAlCorreo";
            // 
            // OpcionesSeleccionFicha
            // 
            this.Controls.Add(this.pnlModoCorreo);
            this.Controls.Add(this.pnlCheckExpediente);
            this.Controls.Add(this.pnlDatosAvanzadosActuacion);
            this.Controls.Add(this.pnlEditar);
            this.Name = "OpcionesSeleccionFicha";
            this.Size = new Size(340, 240);
            this.ResumeLayout(false);
        }
    }
}
