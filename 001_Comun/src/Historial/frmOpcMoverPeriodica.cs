/*
 * Modal dialog that only collects a day count. The caller shows it, checks for OK and reads
 * NumDias; both buttons close through their DialogResult, so there are no click handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Controles.IxraLix;

namespace Comun.Historial
{
    /// <summary>
    /// Pide el número de días que se mueven las actuaciones periódicas seleccionadas
    /// </summary>
    public class frmOpcMoverPeriodica : LorreVik
    {
        private Label lblDias;
        private NumericUpDown numDias;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmOpcMoverPeriodica()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Días que se mueven las actuaciones
        /// </summary>
        public int NumDias
        {
            // The spinner limits the value to 0 through 3650 and has no decimal places, so the
            // cast loses nothing.
            get { return (int)numDias.Value; }
        }

        private void InitializeComponent()
        {
            this.lblDias = new Label();
            this.numDias = new NumericUpDown();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numDias)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDias
            // 
            this.lblDias.AutoSize = true;
            this.lblDias.Location = new Point(12, 18);
            this.lblDias.Name = "lblDias";
            this.lblDias.Text = "Días que se mueven las actuaciones periódicas:";
            // 
            // numDias
            // 
            this.numDias.Location = new Point(270, 15);
            this.numDias.Maximum = 3650;
            this.numDias.Minimum = 0;
            this.numDias.Name = "numDias";
            this.numDias.Size = new Size(70, 20);
            this.numDias.TabIndex = 0;
            // 
            // btnAceptar
            // 
            this.btnAceptar.DialogResult = DialogResult.OK;
            this.btnAceptar.Location = new Point(184, 52);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 23);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "Aceptar";
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(265, 52);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 23);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmOpcMoverPeriodica
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(356, 87);
            this.Controls.Add(this.lblDias);
            this.Controls.Add(this.numDias);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOpcMoverPeriodica";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Mover actuaciones periódicas";
            ((System.ComponentModel.ISupportInitialize)(this.numDias)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
