namespace Comun.DocManager.Controls
{
    partial class listaArchivosImportar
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
            this.chkArchivo = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chkArchivo
            // 
            this.chkArchivo.AutoSize = true;
            this.chkArchivo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkArchivo.Location = new System.Drawing.Point(0, 0);
            this.chkArchivo.Name = "chkArchivo";
            this.chkArchivo.Padding = new System.Windows.Forms.Padding(40, 0, 0, 0);
            this.chkArchivo.Size = new System.Drawing.Size(303, 21);
            this.chkArchivo.TabIndex = 0;
            this.chkArchivo.Text = "<Nombre documento a importar>";
            this.chkArchivo.UseVisualStyleBackColor = true;
            this.chkArchivo.Click += new System.EventHandler(this.chkArchivo_CheckedChanged);
            // 
            // listaArchivosImportar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkArchivo);
            this.Name = "listaArchivosImportar";
            this.Size = new System.Drawing.Size(303, 21);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkArchivo;
    }
}
