/*
 * Confirmation dialog that deletes one actuation identified by code, date and line. The
 * constructor used picks the target: the client constructor leaves it a client actuation, and the
 * expedient constructor chains to it and adds the year and the expedient flag. Aceptar passes the
 * attachment checkbox to the history service and then closes with OK, while Cancelar only closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Controles.IxraLix;

namespace Comun.Historial
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Confirma y borra una actuación de cliente (icodcli) o de expediente (inumexp, iyear); con la
    /// casilla marcada se borran también sus documentos adjuntos. OK cuando se ha borrado.
    /// </summary>
    public class frmEliminarActuacion : LorreVik
    {
        private readonly string _instancia;
        private readonly int _numEmpresa;
        private readonly int _codigo;
        /// <summary>
        /// Stays -1 for client actuations; only the expedient constructor replaces it, and only the
        /// expedient branch reads it.
        /// </summary>
        private readonly int _iyear = -1;
        private readonly DateTime _dfechaact;
        private readonly int _linea;
        private readonly bool _esExpediente;

        private Panel pnlDatos;
        private Label lblPregunta;
        private CheckBox chkBorrarAdjuntos;
        private Panel pnlInferior;
        private DaltaVia_WinForms btnAceptar;
        private DaltaVia_WinForms btnCancelar;
        private System.ComponentModel.IContainer components = null;

        public frmEliminarActuacion(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            InitializeComponent();
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _codigo = icodcli;
            _dfechaact = dfechaact;
            _linea = linea;
        }

        /// <summary>
        /// The expedient number is stored in _codigo through the chained constructor, so _codigo
        /// holds either a client code or an expedient number depending on _esExpediente.
        /// </summary>
        public frmEliminarActuacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
            : this(instancia, numEmpresa, inumexp, dfechaact, linea)
        {
            _iyear = iyear;
            _esExpediente = true;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // The checkbox value is passed straight through, so attachments are removed only when
            // the user ticked it.
            if (_esExpediente)
                ServicioHistorial.borrarActuacionExpediente(_instancia, _numEmpresa, _codigo, _iyear, _dfechaact, _linea, chkBorrarAdjuntos.Checked);
            else
                ServicioHistorial.borrarActuacionCliente(_instancia, _numEmpresa, _codigo, _dfechaact, _linea, chkBorrarAdjuntos.Checked);
            // OK is set only after the service call returns; if the call throws, the dialog never
            // reports OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// No delete happens here; the caller sees a result other than OK and should leave its list
        /// unchanged.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The question and checkbox fill the window above a bottom strip holding both buttons;
        /// AcceptButton and CancelButton map Enter and Escape to them.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlDatos = new Panel();
            this.lblPregunta = new Label();
            this.chkBorrarAdjuntos = new CheckBox();
            this.pnlInferior = new Panel();
            this.btnAceptar = new DaltaVia_WinForms();
            this.btnCancelar = new DaltaVia_WinForms();
            this.pnlDatos.SuspendLayout();
            this.pnlInferior.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDatos
            // 
            this.pnlDatos.BackColor = SystemColors.Window;
            this.pnlDatos.Controls.Add(this.lblPregunta);
            this.pnlDatos.Controls.Add(this.chkBorrarAdjuntos);
            this.pnlDatos.Dock = DockStyle.Fill;
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.TabIndex = 0;
            // 
            // lblPregunta
            // 
            this.lblPregunta.AutoSize = true;
            this.lblPregunta.Location = new Point(15, 18);
            this.lblPregunta.Name = "lblPregunta";
            this.lblPregunta.Text = "¿Desea eliminar la actuación seleccionada?";
            // 
            // chkBorrarAdjuntos
            // 
            this.chkBorrarAdjuntos.AutoSize = true;
            this.chkBorrarAdjuntos.Location = new Point(18, 45);
            this.chkBorrarAdjuntos.Name = "chkBorrarAdjuntos";
            this.chkBorrarAdjuntos.TabIndex = 0;
            this.chkBorrarAdjuntos.Text = "Eliminar también sus documentos adjuntos";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom;
            this.btnAceptar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatStyle = FlatStyle.Flat;
            this.btnAceptar.ForeColor = Color.White;
            this.btnAceptar.Location = new Point(100, 8);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 40);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom;
            this.btnCancelar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.ForeColor = Color.White;
            this.btnCancelar.Location = new Point(196, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 40);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // pnlInferior
            // 
            this.pnlInferior.Controls.Add(this.btnAceptar);
            this.pnlInferior.Controls.Add(this.btnCancelar);
            this.pnlInferior.Dock = DockStyle.Bottom;
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new Size(386, 55);
            this.pnlInferior.TabIndex = 1;
            // 
            // frmEliminarActuacion
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new Size(386, 135);
            this.Controls.Add(this.pnlDatos);
            this.Controls.Add(this.pnlInferior);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEliminarActuacion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Eliminar actuación";
            this.pnlDatos.ResumeLayout(false);
            this.pnlDatos.PerformLayout();
            this.pnlInferior.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
