/*
 * A modal dialog that creates or edits one file-upload request attached to a client form. The
 * public constructors choose the mode: one wraps a new request carrying only the form id, the
 * other takes an existing one. Both pass through the private constructor, which loads the name and
 * comment into the text boxes. Accepting copies the edited values into that same request object
 * and either creates it or updates it through the service, then closes with OK.
 */
using Modelo.Entidades;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Fichas.FormulariosClientes
{
    /// <summary>
    /// Alta o modificación de una solicitud de subida de archivo de un formulario de cliente
    /// </summary>
    public class frmSolicitudSubidaArchivos : Form
    {
        private readonly string _instancia;
        private readonly int _numEmpresa;
        private readonly SolSubidaFormCli _solicitud;
        private readonly bool _esAlta;
        /// <summary>
        /// A service instance owned by the form and used only when the user accepts.
        /// </summary>
        private readonly Modelo.Servicios.ServicioSolSubidaArchivosFormCli.ServicioSolSubidaArchivosFormCli servicio = new Modelo.Servicios.ServicioSolSubidaArchivosFormCli.ServicioSolSubidaArchivosFormCli();

        private Label lblNombre;
        private TextBox txtNombre;
        private Label lblComentario;
        private TextBox txtComentario;
        private Button btnAceptar;
        private Button btnCancelar;

        /// <summary>
        /// Nueva solicitud para el formulario indicado
        /// </summary>
        public frmSolicitudSubidaArchivos(string instancia, int numEmpresa, int idFormCli)
            : this(instancia, numEmpresa, new SolSubidaFormCli { idFormCli = idFormCli }, true)
        {
        }

        /// <summary>
        /// Modificación de una solicitud existente
        /// </summary>
        public frmSolicitudSubidaArchivos(string instancia, int numEmpresa, SolSubidaFormCli solicitud)
            : this(instancia, numEmpresa, solicitud, false)
        {
        }

        private frmSolicitudSubidaArchivos(string instancia, int numEmpresa, SolSubidaFormCli solicitud, bool esAlta)
        {
            InitializeComponent();
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _solicitud = solicitud;
            _esAlta = esAlta;

            // A new request has no name or comment yet, so both boxes start empty.
            txtNombre.Text = solicitud.nombre;
            txtComentario.Text = solicitud.comentario;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Only the name is trimmed; the comment is stored exactly as typed, line breaks
            // included.
            _solicitud.nombre = txtNombre.Text.Trim();
            _solicitud.comentario = txtComentario.Text;

            if (_esAlta)
                _solicitud.id = servicio.crearSolicitud(_instancia, _numEmpresa, _solicitud);
            else
                servicio.actualizarSolicitud(_instancia, _numEmpresa, _solicitud);

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Enter activates Aceptar through AcceptButton, also from the multiline comment box,
        /// because that box does not accept returns itself.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblNombre = new Label();
            this.txtNombre = new TextBox();
            this.lblComentario = new Label();
            this.txtComentario = new TextBox();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblNombre
            // 
            this.lblNombre.AutoSize = true;
            this.lblNombre.Location = new Point(12, 15);
            this.lblNombre.Name = "lblNombre";
            this.lblNombre.Text = "Nombre";
            // 
            // txtNombre
            // 
            this.txtNombre.Location = new Point(90, 12);
            this.txtNombre.MaxLength = 255;
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new Size(330, 20);
            this.txtNombre.TabIndex = 0;
            // 
            // lblComentario
            // 
            this.lblComentario.AutoSize = true;
            this.lblComentario.Location = new Point(12, 44);
            this.lblComentario.Name = "lblComentario";
            this.lblComentario.Text = "Comentario";
            // 
            // txtComentario
            // 
            this.txtComentario.Location = new Point(90, 41);
            this.txtComentario.Multiline = true;
            this.txtComentario.Name = "txtComentario";
            this.txtComentario.ScrollBars = ScrollBars.Vertical;
            this.txtComentario.Size = new Size(330, 80);
            this.txtComentario.TabIndex = 1;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new Point(264, 132);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 23);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(345, 132);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 23);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmSolicitudSubidaArchivos
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(432, 167);
            this.Controls.Add(this.lblNombre);
            this.Controls.Add(this.txtNombre);
            this.Controls.Add(this.lblComentario);
            this.Controls.Add(this.txtComentario);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSolicitudSubidaArchivos";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Solicitud de archivo";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
