/*
 * Edits the description and the cash account of one centre. The constructor loads the centre by
 * its id and copies its fields into the text boxes. Aceptar writes the text back into the same
 * entity and saves it through ServicioCentros. Only the description is required, and the account
 * is saved exactly as typed, even when empty.
 */
using Controles.IxraLix;
using Modelo.Entidades;
using System;
using System.Windows.Forms;

namespace Comun.Centros
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Edición de la descripción y la cuenta de caja de un centro. Guarda al aceptar y cierra con
    /// DialogResult.OK.
    /// </summary>
    public class frmEditarCentro : LorreVik
    {
        private string _instancia;
        private int _numEmpresa;
        private centrospredef _centro;

        private Label lblDescripcion;
        private TextBox txtDescripcion;
        private Label lblCtaCaja;
        private TextBox txtCtaCaja;
        private Panel pnlBotones;
        private DaltaVia_WinForms btnAceptar;
        private DaltaVia_WinForms btnCancelar;
        private System.ComponentModel.IContainer components = null;

        public frmEditarCentro(string instancia, int numEmpresa, int idCentro)
        {
            // The controls must exist before the loaded values are copied into them, so
            // InitializeComponent runs first.
            InitializeComponent();
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _centro = ServicioCentros.buscarCentro(instancia, numEmpresa, idCentro);
            txtDescripcion.Text = _centro.sdescripcion;
            txtCtaCaja.Text = _centro.ctaCaja;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtDescripcion.Text))
            {
                MessageBox.Show(this, "Debe indicar la descripción del centro.", "Centros", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Setting DialogResult to None keeps the dialog open so the user can fill in the
                // description.
                DialogResult = DialogResult.None;
                return;
            }
            _centro.sdescripcion = txtDescripcion.Text;
            _centro.ctaCaja = txtCtaCaja.Text;
            ServicioCentros.actualizarCentro(_instancia, _numEmpresa, _centro);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The cancel button already carries DialogResult.Cancel. Closing here ends the dialog
        /// without saving anything.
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

        private void InitializeComponent()
        {
            this.lblDescripcion = new System.Windows.Forms.Label();
            this.txtDescripcion = new System.Windows.Forms.TextBox();
            this.lblCtaCaja = new System.Windows.Forms.Label();
            this.txtCtaCaja = new System.Windows.Forms.TextBox();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDescripcion
            // 
            this.lblDescripcion.AutoSize = true;
            this.lblDescripcion.Location = new System.Drawing.Point(12, 18);
            this.lblDescripcion.Name = "lblDescripcion";
            this.lblDescripcion.Text = "Descripción";
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.Location = new System.Drawing.Point(110, 15);
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new System.Drawing.Size(260, 20);
            this.txtDescripcion.TabIndex = 0;
            // 
            // lblCtaCaja
            // 
            this.lblCtaCaja.AutoSize = true;
            this.lblCtaCaja.Location = new System.Drawing.Point(12, 48);
            this.lblCtaCaja.Name = "lblCtaCaja";
            this.lblCtaCaja.Text = "Cuenta de caja";
            // 
            // txtCtaCaja
            // 
            this.txtCtaCaja.Location = new System.Drawing.Point(110, 45);
            this.txtCtaCaja.Name = "txtCtaCaja";
            this.txtCtaCaja.Size = new System.Drawing.Size(160, 20);
            this.txtCtaCaja.TabIndex = 1;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(384, 56);
            this.pnlBotones.TabIndex = 2;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAceptar.Location = new System.Drawing.Point(99, 8);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(195, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // frmEditarCentro
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(384, 136);
            this.Controls.Add(this.lblDescripcion);
            this.Controls.Add(this.txtDescripcion);
            this.Controls.Add(this.lblCtaCaja);
            this.Controls.Add(this.txtCtaCaja);
            this.Controls.Add(this.pnlBotones);
            this.Name = "frmEditarCentro";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Centro";
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
