using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.Drawing;

namespace Controles.IxraLix
{
    public partial class MNAccordion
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

        private void InitializeComponent()
        {
            this.pnlTitulo = new System.Windows.Forms.Panel();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.imgEstado = new System.Windows.Forms.PictureBox();
            this.pnlTitulo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgEstado)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitulo
            // 
            this.pnlTitulo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.pnlTitulo.Controls.Add(this.imgEstado);
            this.pnlTitulo.Controls.Add(this.lblTitulo);
            this.pnlTitulo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitulo.Location = new System.Drawing.Point(0, 0);
            this.pnlTitulo.Name = "pnlTitulo";
            this.pnlTitulo.Size = new System.Drawing.Size(381, 31);
            this.pnlTitulo.TabIndex = 0;
            this.pnlTitulo.Click += new System.EventHandler(this.pnlTitulo_Click);
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.ForeColor = System.Drawing.Color.White;
            this.lblTitulo.Location = new System.Drawing.Point(14, 9);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(47, 13);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "<Título>";
            this.lblTitulo.Click += new System.EventHandler(this.pnlTitulo_Click);
            // 
            // pnlContenido
            // 
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 31);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(381, 74);
            this.pnlContenido.TabIndex = 1;
            // 
            // imgEstado
            // 
            this.imgEstado.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.imgEstado.Image = global::Controles.Properties.Resources.flecha_abajo;
            this.imgEstado.Location = new System.Drawing.Point(344, 3);
            this.imgEstado.Name = "imgEstado";
            this.imgEstado.Size = new System.Drawing.Size(25, 25);
            this.imgEstado.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imgEstado.TabIndex = 1;
            this.imgEstado.TabStop = false;
            this.imgEstado.Click += new System.EventHandler(this.pnlTitulo_Click);
            // 
            // MNAccordion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlTitulo);
            this.Name = "MNAccordion";
            this.Size = new System.Drawing.Size(381, 105);
            this.pnlTitulo.ResumeLayout(false);
            this.pnlTitulo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgEstado)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlTitulo;
        private System.Windows.Forms.Label lblTitulo;
        private System.Windows.Forms.Panel pnlContenido;
        private System.Windows.Forms.PictureBox imgEstado;
    }

    public class ControlDesigner : ParentControlDesigner
    {
        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);

            if (Control is MNAccordion)
                EnableDesignMode(((MNAccordion)Control).Contenido, "Contenido");
        }
    }
}
