namespace Comun.Pestañas.FechasClave
{
    partial class FrmEditarEdad
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pnlPie;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private System.Windows.Forms.Panel pnlBody;
        private System.Windows.Forms.Panel panel1;
        private Controles.MNCampo txtNombreIndicador;
        private Controles.MNCampo cmbFormato;
        private Controles.LabelMN lblMensaje;
        private Controles.MNCampo cmbFecha2;
        private Controles.MNCampo cmbFecha1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlPie = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblMensaje = new Controles.LabelMN();
            this.cmbFecha2 = new Controles.MNCampo();
            this.cmbFecha1 = new Controles.MNCampo();
            this.cmbFormato = new Controles.MNCampo();
            this.txtNombreIndicador = new Controles.MNCampo();
            this.pnlPie.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPie
            // 
            this.pnlPie.Controls.Add(this.btnCancelar);
            this.pnlPie.Controls.Add(this.btnAceptar);
            this.pnlPie.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPie.Location = new System.Drawing.Point(0, 179);
            this.pnlPie.Name = "pnlPie";
            this.pnlPie.Size = new System.Drawing.Size(493, 49);
            this.pnlPie.TabIndex = 103;
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(246, 3);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(91, 38);
            this.btnCancelar.TabIndex = 101;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(149, 3);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(91, 38);
            this.btnAceptar.TabIndex = 100;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlBody
            // 
            this.pnlBody.Controls.Add(this.panel1);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(0, 0);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(493, 179);
            this.pnlBody.TabIndex = 104;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.lblMensaje);
            this.panel1.Controls.Add(this.cmbFecha2);
            this.panel1.Controls.Add(this.cmbFecha1);
            this.panel1.Controls.Add(this.cmbFormato);
            this.panel1.Controls.Add(this.txtNombreIndicador);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(468, 161);
            this.panel1.TabIndex = 0;
            // 
            // lblMensaje
            // 
            this.lblMensaje.AutoSize = true;
            this.lblMensaje.campoTipoFicherocli = null;
            this.lblMensaje.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblMensaje.LlaveEtiexcel = null;
            this.lblMensaje.LlaveIni = null;
            this.lblMensaje.Location = new System.Drawing.Point(10, 74);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.SeccionIni = null;
            this.lblMensaje.Size = new System.Drawing.Size(352, 13);
            this.lblMensaje.TabIndex = 38;
            this.lblMensaje.TablaEtiexcel = null;
            this.lblMensaje.Text = "Se calculará el número de días/meses/años entre la fecha 1 y la fecha 2";
            // 
            // cmbFecha2
            // 
            this.cmbFecha2.AutoHideBorder = false;
            this.cmbFecha2.BackColor = System.Drawing.SystemColors.Window;
            this.cmbFecha2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbFecha2.ColumnasQueOcupa = 0;
            this.cmbFecha2.Etiqueta = "Fecha 2";
            this.cmbFecha2.FilasQueOcupa = 0;
            this.cmbFecha2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbFecha2.Location = new System.Drawing.Point(234, 101);
            this.cmbFecha2.MaxLength = 20;
            this.cmbFecha2.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbFecha2.Name = "cmbFecha2";
            this.cmbFecha2.Size = new System.Drawing.Size(215, 46);
            this.cmbFecha2.SoloLectura = false;
            this.cmbFecha2.TabIndex = 37;
            this.cmbFecha2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cmbFecha2.Valor = "";
            // 
            // cmbFecha1
            // 
            this.cmbFecha1.AutoHideBorder = false;
            this.cmbFecha1.BackColor = System.Drawing.SystemColors.Window;
            this.cmbFecha1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbFecha1.ColumnasQueOcupa = 0;
            this.cmbFecha1.Etiqueta = "Fecha 1";
            this.cmbFecha1.FilasQueOcupa = 0;
            this.cmbFecha1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbFecha1.Location = new System.Drawing.Point(13, 101);
            this.cmbFecha1.MaxLength = 20;
            this.cmbFecha1.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbFecha1.Name = "cmbFecha1";
            this.cmbFecha1.Size = new System.Drawing.Size(215, 46);
            this.cmbFecha1.SoloLectura = false;
            this.cmbFecha1.TabIndex = 36;
            this.cmbFecha1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cmbFecha1.Valor = "";
            // 
            // cmbFormato
            // 
            this.cmbFormato.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFormato.AutoHideBorder = false;
            this.cmbFormato.BackColor = System.Drawing.SystemColors.Window;
            this.cmbFormato.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbFormato.ColumnasQueOcupa = 0;
            this.cmbFormato.Etiqueta = "Calcular en";
            this.cmbFormato.FilasQueOcupa = 0;
            this.cmbFormato.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbFormato.Location = new System.Drawing.Point(333, 12);
            this.cmbFormato.MaxLength = 10;
            this.cmbFormato.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbFormato.Name = "cmbFormato";
            this.cmbFormato.Size = new System.Drawing.Size(115, 46);
            this.cmbFormato.SoloLectura = false;
            this.cmbFormato.TabIndex = 35;
            this.cmbFormato.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cmbFormato.Valor = "";
            // 
            // txtNombreIndicador
            // 
            this.txtNombreIndicador.AutoHideBorder = false;
            this.txtNombreIndicador.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtNombreIndicador.BackColor = System.Drawing.SystemColors.Window;
            this.txtNombreIndicador.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtNombreIndicador.ColumnasQueOcupa = 0;
            this.txtNombreIndicador.Etiqueta = "Nombre Indicador";
            this.txtNombreIndicador.FilasQueOcupa = 0;
            this.txtNombreIndicador.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtNombreIndicador.Location = new System.Drawing.Point(13, 12);
            this.txtNombreIndicador.MaxLength = 100;
            this.txtNombreIndicador.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtNombreIndicador.Name = "txtNombreIndicador";
            this.txtNombreIndicador.Size = new System.Drawing.Size(315, 46);
            this.txtNombreIndicador.SoloLectura = false;
            this.txtNombreIndicador.TabIndex = 2;
            this.txtNombreIndicador.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtNombreIndicador.Valor = "";
            // 
            // FrmEditarEdad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(493, 228);
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlPie);
            this.Name = "FrmEditarEdad";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edades";
            this.pnlPie.ResumeLayout(false);
            this.pnlBody.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
