namespace Comun
{
    partial class SolicitudValoraciones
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

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.lblSolicitudValoracionesActuacionClienteRealizada = new System.Windows.Forms.Label();
            this.txtPlantillaSolicitudValoracionesActuacionClienteRealizada = new System.Windows.Forms.TextBox();
            this.pictureBoxSolicitudValoracionesActuacionClienteRealizada = new System.Windows.Forms.PictureBox();
            this.lblInfoCorreo = new System.Windows.Forms.Label();
            this.btnPlantillaSolicitudValoracionesActuacionClienteRealizada = new System.Windows.Forms.Button();
            this.chkSolicitudValoracionesActuacionClienteRealizada = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSolicitudValoracionesActuacionClienteRealizada)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSolicitudValoracionesActuacionClienteRealizada
            // 
            this.lblSolicitudValoracionesActuacionClienteRealizada.AutoSize = true;
            this.lblSolicitudValoracionesActuacionClienteRealizada.Location = new System.Drawing.Point(56, 32);
            this.lblSolicitudValoracionesActuacionClienteRealizada.Name = "lblSolicitudValoracionesActuacionClienteRealizada";
            this.lblSolicitudValoracionesActuacionClienteRealizada.Size = new System.Drawing.Size(290, 13);
            this.lblSolicitudValoracionesActuacionClienteRealizada.TabIndex = 1;
            this.lblSolicitudValoracionesActuacionClienteRealizada.Text = "Enviar correo de valoración al cliente al realizar la actuación";
            // 
            // txtPlantillaSolicitudValoracionesActuacionClienteRealizada
            // 
            this.txtPlantillaSolicitudValoracionesActuacionClienteRealizada.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPlantillaSolicitudValoracionesActuacionClienteRealizada.BackColor = System.Drawing.Color.White;
            this.txtPlantillaSolicitudValoracionesActuacionClienteRealizada.Location = new System.Drawing.Point(14, 52);
            this.txtPlantillaSolicitudValoracionesActuacionClienteRealizada.Name = "txtPlantillaSolicitudValoracionesActuacionClienteRealizada";
            this.txtPlantillaSolicitudValoracionesActuacionClienteRealizada.ReadOnly = true;
            this.txtPlantillaSolicitudValoracionesActuacionClienteRealizada.Size = new System.Drawing.Size(527, 20);
            this.txtPlantillaSolicitudValoracionesActuacionClienteRealizada.TabIndex = 2;
            this.txtPlantillaSolicitudValoracionesActuacionClienteRealizada.TextChanged += new System.EventHandler(this.txtPlantillaSolicitudValoracionesActuacionClienteRealizada_TextChanged);
            // 
            // pictureBoxSolicitudValoracionesActuacionClienteRealizada
            // 
            this.pictureBoxSolicitudValoracionesActuacionClienteRealizada.BackgroundImage = global::Comun.Properties.Resources.correo_ficha;
            this.pictureBoxSolicitudValoracionesActuacionClienteRealizada.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBoxSolicitudValoracionesActuacionClienteRealizada.Location = new System.Drawing.Point(33, 29);
            this.pictureBoxSolicitudValoracionesActuacionClienteRealizada.Name = "pictureBoxSolicitudValoracionesActuacionClienteRealizada";
            this.pictureBoxSolicitudValoracionesActuacionClienteRealizada.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxSolicitudValoracionesActuacionClienteRealizada.TabIndex = 4;
            this.pictureBoxSolicitudValoracionesActuacionClienteRealizada.TabStop = false;
            // 
            // lblInfoCorreo
            // 
            this.lblInfoCorreo.AutoSize = true;
            this.lblInfoCorreo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoCorreo.Location = new System.Drawing.Point(11, 8);
            this.lblInfoCorreo.Name = "lblInfoCorreo";
            this.lblInfoCorreo.Size = new System.Drawing.Size(425, 13);
            this.lblInfoCorreo.TabIndex = 5;
            this.lblInfoCorreo.Text = "El correo se enviará desde la cuenta de correo predeterminada del trabajador conectado";
            // 
            // btnPlantillaSolicitudValoracionesActuacionClienteRealizada
            // 
            this.btnPlantillaSolicitudValoracionesActuacionClienteRealizada.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlantillaSolicitudValoracionesActuacionClienteRealizada.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.6F);
            this.btnPlantillaSolicitudValoracionesActuacionClienteRealizada.Location = new System.Drawing.Point(547, 49);
            this.btnPlantillaSolicitudValoracionesActuacionClienteRealizada.Name = "btnPlantillaSolicitudValoracionesActuacionClienteRealizada";
            this.btnPlantillaSolicitudValoracionesActuacionClienteRealizada.Size = new System.Drawing.Size(24, 24);
            this.btnPlantillaSolicitudValoracionesActuacionClienteRealizada.TabIndex = 3;
            this.btnPlantillaSolicitudValoracionesActuacionClienteRealizada.Text = "...";
            this.btnPlantillaSolicitudValoracionesActuacionClienteRealizada.UseVisualStyleBackColor = true;
            this.btnPlantillaSolicitudValoracionesActuacionClienteRealizada.Click += new System.EventHandler(this.btnPlantillaSolicitudValoracionesActuacionClienteRealizada_Click);
            // 
            // chkSolicitudValoracionesActuacionClienteRealizada
            // 
            this.chkSolicitudValoracionesActuacionClienteRealizada.AutoSize = true;
            this.chkSolicitudValoracionesActuacionClienteRealizada.Location = new System.Drawing.Point(14, 32);
            this.chkSolicitudValoracionesActuacionClienteRealizada.Name = "chkSolicitudValoracionesActuacionClienteRealizada";
            this.chkSolicitudValoracionesActuacionClienteRealizada.Size = new System.Drawing.Size(15, 14);
            this.chkSolicitudValoracionesActuacionClienteRealizada.TabIndex = 0;
            this.chkSolicitudValoracionesActuacionClienteRealizada.UseVisualStyleBackColor = true;
            this.chkSolicitudValoracionesActuacionClienteRealizada.CheckedChanged += new System.EventHandler(this.chkSolicitudValoracionesActuacionClienteRealizada_CheckedChanged);
            // 
            // SolicitudValoraciones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.chkSolicitudValoracionesActuacionClienteRealizada);
            this.Controls.Add(this.lblInfoCorreo);
            this.Controls.Add(this.pictureBoxSolicitudValoracionesActuacionClienteRealizada);
            this.Controls.Add(this.btnPlantillaSolicitudValoracionesActuacionClienteRealizada);
            this.Controls.Add(this.txtPlantillaSolicitudValoracionesActuacionClienteRealizada);
            this.Controls.Add(this.lblSolicitudValoracionesActuacionClienteRealizada);
            this.Name = "SolicitudValoraciones";
            this.Size = new System.Drawing.Size(592, 105);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSolicitudValoracionesActuacionClienteRealizada)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblSolicitudValoracionesActuacionClienteRealizada;
        private System.Windows.Forms.TextBox txtPlantillaSolicitudValoracionesActuacionClienteRealizada;
        private System.Windows.Forms.PictureBox pictureBoxSolicitudValoracionesActuacionClienteRealizada;
        private System.Windows.Forms.Label lblInfoCorreo;
        private System.Windows.Forms.Button btnPlantillaSolicitudValoracionesActuacionClienteRealizada;
        private System.Windows.Forms.CheckBox chkSolicitudValoracionesActuacionClienteRealizada;
    }
}
