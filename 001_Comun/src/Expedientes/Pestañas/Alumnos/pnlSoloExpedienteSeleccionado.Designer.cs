using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Conversores;
using Modelo.Configuracion;
using System.Resources;

namespace Comun.Expedientes.Pestañas.Alumnos
{
    public partial class pnlSoloExpedienteSeleccionado
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbFiltroAlumnos = new System.Windows.Forms.ComboBox();
            this.lblMostrar = new Controles.LabelMN();
            this.SuspendLayout();
            // 
            // cmbFiltroAlumnos
            // 
            this.cmbFiltroAlumnos.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cmbFiltroAlumnos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFiltroAlumnos.FormattingEnabled = true;
            this.cmbFiltroAlumnos.Location = new System.Drawing.Point(50, 2);
            this.cmbFiltroAlumnos.Name = "cmbFiltroAlumnos";
            this.cmbFiltroAlumnos.Size = new System.Drawing.Size(173, 21);
            this.cmbFiltroAlumnos.TabIndex = 2;
            // 
            // lblMostrar
            // 
            this.lblMostrar.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblMostrar.AutoSize = true;
            this.lblMostrar.LlaveEtiexcel = null;
            this.lblMostrar.LlaveIni = null;
            this.lblMostrar.Location = new System.Drawing.Point(3, 5);
            this.lblMostrar.Name = "lblMostrar";
            this.lblMostrar.SeccionIni = null;
            this.lblMostrar.Size = new System.Drawing.Size(44, 13);
            this.lblMostrar.TabIndex = 3;
            this.lblMostrar.TablaEtiexcel = null;
            this.lblMostrar.Text = "Mostrar";
            this.lblMostrar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlSoloExpedienteSeleccionado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblMostrar);
            this.Controls.Add(this.cmbFiltroAlumnos);
            this.Name = "pnlSoloExpedienteSeleccionado";
            this.Size = new System.Drawing.Size(226, 26);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ComboBox cmbFiltroAlumnos;
        private Controles.LabelMN lblMostrar;
    }
}
