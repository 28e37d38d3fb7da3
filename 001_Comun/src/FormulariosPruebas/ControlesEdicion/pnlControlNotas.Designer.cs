using Controles.IxraLix;

namespace Comun.FormulariosPruebas.ControlesEdicion
{
    partial class pnlControlNotas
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
            this.contenedor = new MNPanel();
            this.rtbNotas = new MNRichTextBox();
            this.pnlTitulo = new Comun.FormulariosPruebas.ControlesEdicion.pnlTituloControl();
            this.contenedor.SuspendLayout();
            this.SuspendLayout();
            // 
            // contenedor
            // 
            this.contenedor.Controls.Add(this.rtbNotas);
            this.contenedor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contenedor.Location = new System.Drawing.Point(0, 56);
            this.contenedor.Name = "contenedor";
            this.contenedor.OcultarBorde = true;
            this.contenedor.Size = new System.Drawing.Size(740, 136);
            this.contenedor.TabIndex = 1;
            // 
            // rtbNotas
            // 
            this.rtbNotas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbNotas.BorderColor = System.Drawing.Color.Transparent;
            this.rtbNotas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtbNotas.HideBoxBorder = false;
            this.rtbNotas.Location = new System.Drawing.Point(20, 6);
            this.rtbNotas.Name = "rtbNotas";
            this.rtbNotas.Size = new System.Drawing.Size(700, 114);
            this.rtbNotas.TabIndex = 1;
            this.rtbNotas.Text = "";
            // 
            // pnlTitulo
            // 
            this.pnlTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitulo.Location = new System.Drawing.Point(0, 0);
            this.pnlTitulo.Name = "pnlTitulo";
            this.pnlTitulo.Size = new System.Drawing.Size(740, 56);
            this.pnlTitulo.TabIndex = 2;
            this.pnlTitulo.Titulo = "";
            // 
            // pnlControlNotas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.contenedor);
            this.Controls.Add(this.pnlTitulo);
            this.Name = "pnlControlNotas";
            this.Size = new System.Drawing.Size(740, 192);
            this.Load += new System.EventHandler(this.pnlControlNotas_Load);
            this.contenedor.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MNPanel contenedor;
        private MNRichTextBox rtbNotas;
        private pnlTituloControl pnlTitulo;
    }
}
