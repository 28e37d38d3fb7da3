/*
 * Modal dialog with two radio buttons and Aceptar/Cancelar; the caller reads DialogResult and, on
 * OK, asks devolverTipoFactBonificada which choice was made.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.FormacionBonificada.Formularios
{
    /// <summary>
    /// Pregunta si la factura del curso de formación bonificada es de los alumnos bonificados o
    /// de los no bonificados.
    /// </summary>
    public class frmTipoFacturaBonificada : Form
    {
        public enum tipoFacturaFormacionBonificada
        {
            AlumnosBonificados,
            AlumnosNoBonificados
        }

        private RadioButton rbBonificados;
        private RadioButton rbNoBonificados;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmTipoFacturaBonificada()
        {
            InitializeComponent();
        }

        public tipoFacturaFormacionBonificada devolverTipoFactBonificada()
        {
            // Only a checked no-bonificados button yields AlumnosNoBonificados; since
            // rbBonificados starts checked, an untouched dialog returns AlumnosBonificados.
            return rbNoBonificados.Checked ? tipoFacturaFormacionBonificada.AlumnosNoBonificados : tipoFacturaFormacionBonificada.AlumnosBonificados;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Enter and Esc reach these handlers through AcceptButton and CancelButton, so both
            // paths leave the same DialogResult.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.rbBonificados = new RadioButton();
            this.rbNoBonificados = new RadioButton();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // rbBonificados
            // 
            this.rbBonificados.AutoSize = true;
            this.rbBonificados.Checked = true;
            this.rbBonificados.Location = new Point(20, 18);
            this.rbBonificados.Name = "rbBonificados";
            this.rbBonificados.TabIndex = 0;
            this.rbBonificados.TabStop = true;
            this.rbBonificados.Text = "Alumnos bonificados";
            // 
            // rbNoBonificados
            // 
            this.rbNoBonificados.AutoSize = true;
            this.rbNoBonificados.Location = new Point(20, 44);
            this.rbNoBonificados.Name = "rbNoBonificados";
            this.rbNoBonificados.TabIndex = 1;
            this.rbNoBonificados.Text = "Alumnos no bonificados";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new Point(110, 80);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new Point(191, 80);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmTipoFacturaBonificada
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(280, 117);
            this.Controls.Add(this.rbBonificados);
            this.Controls.Add(this.rbNoBonificados);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTipoFacturaBonificada";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Factura de formación bonificada";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
