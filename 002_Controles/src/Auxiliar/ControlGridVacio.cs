/*
 * Shows a single message label, "No hay resultados" by default, inside a control that keeps itself
 * the same size as that label. Callers change the text and the label's background through the
 * public methods, and the label is resized automatically whenever its text changes.
 */
using Controles;
using DevExpress.XtraRichEdit;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Controles.Auxiliar
{
    public class ControlGridVacio : UserControl
    {
        private LabelMN lblTexto;
        private System.ComponentModel.IContainer components = null;

        public ControlGridVacio()
        {
            InitializeComponent();
        }

        public void AsignarTextoComponente(string texto)
        {
            lblTexto.Text = texto;
        }

        public void AsignarTextoComponente(string texto, Color backColor)
        {
            lblTexto.Text = texto;    
            // Only the label's background is changed; the control's own BackColor is left as it
            // is.
            AsignarBackColor(backColor);
        }

        public void AsignarBackColor(Color backColor)
        {
            lblTexto.BackColor = backColor;            
        }

        /// <summary>
        /// This handler is attached to lblTexto.Resize, not to a panel. Because the label sizes
        /// itself, new text changes its size, the control takes that size and the label is moved
        /// back to the top-left corner. For example, a 250x55 label gives a 250x55 control.
        /// </summary>
        private void panel1_Resize(object sender, EventArgs e)
        {
            this.Size = lblTexto.Size;
            lblTexto.Left = 0;
            lblTexto.Top = 0;
        }

        protected override  void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            // The label is redrawn whenever the control is invalidated.
            lblTexto.Invalidate();
        }

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it stays null here and only the
            // base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
              this.lblTexto = new Controles.LabelMN();
              this.SuspendLayout();

              lblTexto.Anchor = AnchorStyles.None;
              lblTexto.AutoSize = true;
              lblTexto.campoTipoFicherocli = null;
              lblTexto.Estilo = LabelMN.EEstiloLabel.nuevo;
              lblTexto.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
              lblTexto.ForeColor = Color.FromArgb(135,135,135);
              lblTexto.LlaveEtiexcel = null;
              lblTexto.LlaveIni = null;
              lblTexto.Location = new System.Drawing.Point(0, 0);
              lblTexto.Name = "lblTexto";
              lblTexto.Padding = new System.Windows.Forms.Padding(15);
              lblTexto.SeccionIni = null;
              lblTexto.Size = new System.Drawing.Size(199, 55);
              lblTexto.TabIndex = 0;
              lblTexto.TablaEtiexcel = null;
              lblTexto.Text = "No hay resultados";
              lblTexto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
              lblTexto.Resize += new System.EventHandler(this.panel1_Resize);
  
              this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
              this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
              this.AutoSize = true;
              this.Controls.Add(lblTexto);
              this.Name = "ControlGridVacio";
              this.Size = new System.Drawing.Size(199, 55);
    
              this.ResumeLayout(false);
              this.PerformLayout();
        }  

        #endregion

    }
}
