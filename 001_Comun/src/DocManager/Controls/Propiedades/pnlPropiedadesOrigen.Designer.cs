using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Comun.DocManager.Controls.Propiedades
{
    partial class pnlPropiedadesOrigen
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.flpnlPropiedades = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flpnlPropiedades
            // 
            this.flpnlPropiedades.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.flpnlPropiedades.AutoSize = true;
            this.flpnlPropiedades.BackColor = System.Drawing.Color.White;
            this.flpnlPropiedades.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpnlPropiedades.Location = new System.Drawing.Point(3, 3);
            this.flpnlPropiedades.Name = "flpnlPropiedades";
            this.flpnlPropiedades.Padding = new System.Windows.Forms.Padding(5, 10, 5, 10);
            this.flpnlPropiedades.Size = new System.Drawing.Size(380, 61);
            this.flpnlPropiedades.TabIndex = 1;
            // 
            // pnlPropiedadesOrigen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.flpnlPropiedades);
            this.Name = "pnlPropiedadesOrigen";
            this.Size = new System.Drawing.Size(387, 66);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private FlowLayoutPanel flpnlPropiedades;
    }
}
