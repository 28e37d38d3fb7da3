/*
 * Modal dialog that edits the IMAP auto-association start date of the cuencorreo passed in. That
 * object is changed only when Aceptar is pressed.
 */
using Modelo.Entidades;
using System;
using System.Windows.Forms;

namespace Comun.Correo.Forms
{
    /// <summary>
    /// Pide la fecha desde la que se asocian automáticamente los correos de la cuenta IMAP. Al
    /// aceptar la deja en cuenta.fechaAsocImap.
    /// </summary>
    public class frmFechaAsocAuto : Form
    {
        private readonly cuencorreo cuenta;
        private Label lblFecha;
        private DateTimePicker dtpFecha;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmFechaAsocAuto(cuencorreo cuenta)
        {
            InitializeComponent();
            this.cuenta = cuenta;
            // An account with no date yet starts at today.
            dtpFecha.Value = cuenta.fechaAsocImap ?? DateTime.Today;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // .Date drops the time part, keeping midnight of the chosen day.
            cuenta.fechaAsocImap = dtpFecha.Value.Date;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.lblFecha = new Label();
            this.dtpFecha = new DateTimePicker();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblFecha
            // 
            this.lblFecha.AutoSize = true;
            this.lblFecha.Location = new System.Drawing.Point(12, 15);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Text = "Asociar automáticamente los correos recibidos desde:";
            // 
            // dtpFecha
            // 
            this.dtpFecha.Format = DateTimePickerFormat.Short;
            this.dtpFecha.Location = new System.Drawing.Point(15, 38);
            this.dtpFecha.Name = "dtpFecha";
            this.dtpFecha.Size = new System.Drawing.Size(120, 20);
            this.dtpFecha.TabIndex = 0;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(166, 75);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(75, 25);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(247, 75);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 25);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmFechaAsocAuto
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(334, 112);
            this.Controls.Add(this.lblFecha);
            this.Controls.Add(this.dtpFecha);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFechaAsocAuto";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Asociación automática";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
