namespace Comun.Bancos
{
    partial class frmEditarBICSWIFT
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtEntidad = new Controles.MNCampo();
            this.txtBICSWIFT = new Controles.MNCampo();
            this.txtBanco = new Controles.MNCampo();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.txtEntidad);
            this.panel1.Controls.Add(this.txtBICSWIFT);
            this.panel1.Controls.Add(this.txtBanco);
            this.panel1.Location = new System.Drawing.Point(12, 18);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(350, 103);
            this.panel1.TabIndex = 0;
            // 
            // txtEntidad
            // 
            this.txtEntidad.AutoHideBorder = false;
            this.txtEntidad.BackColor = System.Drawing.SystemColors.Window;
            this.txtEntidad.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtEntidad.ColumnasQueOcupa = 0;
            this.txtEntidad.Etiqueta = "Entidad";
            this.txtEntidad.FilasQueOcupa = 0;
            this.txtEntidad.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtEntidad.Location = new System.Drawing.Point(179, 48);
            this.txtEntidad.MaxLength = 4;
            this.txtEntidad.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtEntidad.Name = "txtEntidad";
            this.txtEntidad.Size = new System.Drawing.Size(160, 43);
            this.txtEntidad.SoloLectura = false;
            this.txtEntidad.TabIndex = 268;
            this.txtEntidad.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.texto;
            this.txtEntidad.Valor = "";
            // 
            // txtBICSWIFT
            // 
            this.txtBICSWIFT.AutoHideBorder = false;
            this.txtBICSWIFT.BackColor = System.Drawing.SystemColors.Window;
            this.txtBICSWIFT.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtBICSWIFT.ColumnasQueOcupa = 0;
            this.txtBICSWIFT.Etiqueta = "BIC/SWIFT";
            this.txtBICSWIFT.FilasQueOcupa = 0;
            this.txtBICSWIFT.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtBICSWIFT.Location = new System.Drawing.Point(6, 48);
            this.txtBICSWIFT.MaxLength = 20;
            this.txtBICSWIFT.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtBICSWIFT.Name = "txtBICSWIFT";
            this.txtBICSWIFT.Size = new System.Drawing.Size(170, 43);
            this.txtBICSWIFT.SoloLectura = false;
            this.txtBICSWIFT.TabIndex = 267;
            this.txtBICSWIFT.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.texto;
            this.txtBICSWIFT.Valor = "";
            // 
            // txtBanco
            // 
            this.txtBanco.AutoHideBorder = false;
            this.txtBanco.BackColor = System.Drawing.SystemColors.Window;
            this.txtBanco.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtBanco.ColumnasQueOcupa = 0;
            this.txtBanco.Etiqueta = "Banco";
            this.txtBanco.FilasQueOcupa = 0;
            this.txtBanco.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtBanco.Location = new System.Drawing.Point(6, 4);
            this.txtBanco.MaxLength = 100;
            this.txtBanco.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtBanco.Name = "txtBanco";
            this.txtBanco.Size = new System.Drawing.Size(333, 46);
            this.txtBanco.SoloLectura = false;
            this.txtBanco.TabIndex = 266;
            this.txtBanco.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.texto;
            this.txtBanco.Valor = "";
            // 
            // btnCancelar
            // 
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(191, 124);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnAceptar.Location = new System.Drawing.Point(91, 124);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 3;
            this.btnAceptar.Text = "&Guardar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // frmEditarBICSWIFT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 170);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.panel1);
            this.Name = "frmEditarBICSWIFT";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Gestión de bancos";
            this.Load += new System.EventHandler(this.frmEditarBICSWIFT_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private Controles.MNCampo txtBanco;
        private Controles.MNCampo txtEntidad;
        private Controles.MNCampo txtBICSWIFT;
    }
}
