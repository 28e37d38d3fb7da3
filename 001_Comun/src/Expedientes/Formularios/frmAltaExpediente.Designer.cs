namespace Comun.Expedientes.Formularios
{
    partial class frmAltaExpediente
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

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtCliente = new Controles.MNCampo();
            this.btnTipoExp = new System.Windows.Forms.Button();
            this.dfechaalta = new Controles.MNCampo();
            this.itipoexp = new Controles.MNCampo();
            this.check = new Controles.MNCampo();
            this.expediente = new Controles.MNCampo();
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnGuardar = new Controles.IxraLix.DaltaVia_WinForms();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.txtCliente);
            this.panel1.Controls.Add(this.btnTipoExp);
            this.panel1.Controls.Add(this.dfechaalta);
            this.panel1.Controls.Add(this.itipoexp);
            this.panel1.Controls.Add(this.check);
            this.panel1.Controls.Add(this.expediente);
            this.panel1.Controls.Add(this.lblInfo);
            this.panel1.Location = new System.Drawing.Point(13, 13);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(566, 259);
            this.panel1.TabIndex = 0;
            // 
            // txtCliente
            // 
            this.txtCliente.AutoHideBorder = false;
            this.txtCliente.BackColor = System.Drawing.SystemColors.Window;
            this.txtCliente.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtCliente.ColumnasQueOcupa = 0;
            this.txtCliente.Etiqueta = "Cliente";
            this.txtCliente.FilasQueOcupa = 0;
            this.txtCliente.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtCliente.Location = new System.Drawing.Point(27, 191);
            this.txtCliente.MaxLength = 0;
            this.txtCliente.MinimumSize = new System.Drawing.Size(0, 45);
            this.txtCliente.Name = "txtCliente";
            this.txtCliente.Size = new System.Drawing.Size(513, 46);
            this.txtCliente.SoloLectura = false;
            this.txtCliente.TabIndex = 6;
            this.txtCliente.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtCliente.Valor = "";
            // 
            // btnTipoExp
            // 
            this.btnTipoExp.Location = new System.Drawing.Point(515, 140);
            this.btnTipoExp.Name = "btnTipoExp";
            this.btnTipoExp.Size = new System.Drawing.Size(25, 25);
            this.btnTipoExp.TabIndex = 5;
            this.btnTipoExp.Text = "...";
            this.btnTipoExp.UseVisualStyleBackColor = true;
            this.btnTipoExp.Visible = false;
            // 
            // dfechaalta
            // 
            this.dfechaalta.AceptaNulos = false;
            this.dfechaalta.AutoHideBorder = false;
            this.dfechaalta.BackColor = System.Drawing.SystemColors.Window;
            this.dfechaalta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dfechaalta.ColumnasQueOcupa = 0;
            this.dfechaalta.Etiqueta = "Fecha Alta";
            this.dfechaalta.FilasQueOcupa = 0;
            this.dfechaalta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dfechaalta.Location = new System.Drawing.Point(371, 57);
            this.dfechaalta.MaxLength = 0;
            this.dfechaalta.MinimumSize = new System.Drawing.Size(0, 45);
            this.dfechaalta.Name = "dfechaalta";
            this.dfechaalta.Size = new System.Drawing.Size(170, 46);
            this.dfechaalta.SoloLectura = false;
            this.dfechaalta.TabIndex = 2;
            this.dfechaalta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dfechaalta.Valor = null;
            // 
            // itipoexp
            // 
            this.itipoexp.AutoHideBorder = false;
            this.itipoexp.BackColor = System.Drawing.SystemColors.Window;
            this.itipoexp.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.itipoexp.ColumnasQueOcupa = 0;
            this.itipoexp.Etiqueta = "Tipo de Expediente";
            this.itipoexp.FilasQueOcupa = 0;
            this.itipoexp.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.itipoexp.Location = new System.Drawing.Point(27, 122);
            this.itipoexp.MaxLength = 0;
            this.itipoexp.MinimumSize = new System.Drawing.Size(0, 45);
            this.itipoexp.Name = "itipoexp";
            this.itipoexp.Size = new System.Drawing.Size(321, 46);
            this.itipoexp.SoloLectura = false;
            this.itipoexp.TabIndex = 3;
            this.itipoexp.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.itipoexp.Valor = "";
            // 
            // check
            // 
            this.check.AutoHideBorder = false;
            this.check.BackColor = System.Drawing.SystemColors.Window;
            this.check.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.check.ColumnasQueOcupa = 0;
            this.check.Etiqueta = "Ordenar Alf. el tipo expediente";
            this.check.FilasQueOcupa = 0;
            this.check.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.check.Location = new System.Drawing.Point(371, 123);
            this.check.MaxLength = 0;
            this.check.MinimumSize = new System.Drawing.Size(0, 45);
            this.check.Name = "check";
            this.check.Size = new System.Drawing.Size(170, 45);
            this.check.SoloLectura = false;
            this.check.TabIndex = 4;
            this.check.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.check.Valor = false;
            // 
            // expediente
            // 
            this.expediente.AutoHideBorder = false;
            this.expediente.BackColor = System.Drawing.SystemColors.Window;
            this.expediente.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.expediente.ColumnasQueOcupa = 0;
            this.expediente.Etiqueta = "Núm. Expediente";
            this.expediente.FilasQueOcupa = 0;
            this.expediente.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.expediente.Location = new System.Drawing.Point(27, 57);
            this.expediente.MaxLength = 0;
            this.expediente.MinimumSize = new System.Drawing.Size(0, 45);
            this.expediente.Name = "expediente";
            this.expediente.Size = new System.Drawing.Size(321, 46);
            this.expediente.SoloLectura = false;
            this.expediente.TabIndex = 1;
            this.expediente.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.expediente.Valor = null;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblInfo.Location = new System.Drawing.Point(68, 8);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(398, 18);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Introduce el número de expediente y la fecha de alta";
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(299, 278);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnGuardar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnGuardar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardar.ForeColor = System.Drawing.Color.White;
            this.btnGuardar.Location = new System.Drawing.Point(203, 278);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(90, 40);
            this.btnGuardar.TabIndex = 2;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // frmAltaExpediente
            // 
            this.AcceptButton = this.btnGuardar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(592, 331);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(608, 370);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(608, 319);
            this.Name = "frmAltaExpediente";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Alta de Expedientes";
            this.Load += new System.EventHandler(this.frmAltaExpediente_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAltaExpediente_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnGuardar;
        private System.Windows.Forms.Label lblInfo;
        private Controles.MNCampo dfechaalta;
        private Controles.MNCampo itipoexp;
        private Controles.MNCampo check;
        private Controles.MNCampo expediente;
        private System.Windows.Forms.Button btnTipoExp;
        private Controles.MNCampo txtCliente;
    }
}
