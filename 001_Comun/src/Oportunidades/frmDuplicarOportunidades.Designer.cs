namespace Comun.Oportunidades
{
    partial class frmDuplicarOportunidades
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlUsuario = new System.Windows.Forms.Panel();
            this.pnlEtapaEstado = new System.Windows.Forms.Panel();
            this.mncEtapa = new Controles.MNCampo();
            this.mncEstado = new Controles.MNCampo();
            this.pnlFechaTipo = new System.Windows.Forms.Panel();
            this.mncTipoOpor = new Controles.MNCampo();
            this.mncFechaOpor = new Controles.MNCampo();
            this.pnlInferior = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.txtUsuario = new Controles.MNCampoPersonalizable();
            this.pnlTop.SuspendLayout();
            this.pnlUsuario.SuspendLayout();
            this.pnlEtapaEstado.SuspendLayout();
            this.pnlFechaTipo.SuspendLayout();
            this.pnlInferior.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.White;
            this.pnlTop.Controls.Add(this.pnlUsuario);
            this.pnlTop.Controls.Add(this.pnlEtapaEstado);
            this.pnlTop.Controls.Add(this.pnlFechaTipo);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(10, 10);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(397, 236);
            this.pnlTop.TabIndex = 0;
            // 
            // pnlUsuario
            // 
            this.pnlUsuario.Controls.Add(this.txtUsuario);
            this.pnlUsuario.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlUsuario.Location = new System.Drawing.Point(0, 116);
            this.pnlUsuario.Name = "pnlUsuario";
            this.pnlUsuario.Size = new System.Drawing.Size(397, 58);
            this.pnlUsuario.TabIndex = 22;
            // 
            // pnlEtapaEstado
            // 
            this.pnlEtapaEstado.Controls.Add(this.mncEtapa);
            this.pnlEtapaEstado.Controls.Add(this.mncEstado);
            this.pnlEtapaEstado.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEtapaEstado.Location = new System.Drawing.Point(0, 58);
            this.pnlEtapaEstado.Name = "pnlEtapaEstado";
            this.pnlEtapaEstado.Size = new System.Drawing.Size(397, 58);
            this.pnlEtapaEstado.TabIndex = 5;
            // 
            // mncEtapa
            // 
            this.mncEtapa.AutoHideBorder = false;
            this.mncEtapa.BackColor = System.Drawing.SystemColors.Window;
            this.mncEtapa.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mncEtapa.ColumnasQueOcupa = 0;
            this.mncEtapa.Etiqueta = "Etapa";
            this.mncEtapa.FilasQueOcupa = 0;
            this.mncEtapa.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mncEtapa.Location = new System.Drawing.Point(201, 10);
            this.mncEtapa.MaxLength = 0;
            this.mncEtapa.MinimumSize = new System.Drawing.Size(0, 43);
            this.mncEtapa.Name = "mncEtapa";
            this.mncEtapa.Size = new System.Drawing.Size(170, 46);
            this.mncEtapa.SoloLectura = false;
            this.mncEtapa.TabIndex = 3;
            this.mncEtapa.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mncEtapa.Valor = "";
            // 
            // mncEstado
            // 
            this.mncEstado.AutoHideBorder = false;
            this.mncEstado.BackColor = System.Drawing.SystemColors.Window;
            this.mncEstado.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mncEstado.ColumnasQueOcupa = 0;
            this.mncEstado.Etiqueta = "Estado";
            this.mncEstado.FilasQueOcupa = 0;
            this.mncEstado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mncEstado.Location = new System.Drawing.Point(25, 10);
            this.mncEstado.MaxLength = 0;
            this.mncEstado.MinimumSize = new System.Drawing.Size(0, 43);
            this.mncEstado.Name = "mncEstado";
            this.mncEstado.Size = new System.Drawing.Size(170, 46);
            this.mncEstado.SoloLectura = false;
            this.mncEstado.TabIndex = 2;
            this.mncEstado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mncEstado.Valor = "";
            // 
            // pnlFechaTipo
            // 
            this.pnlFechaTipo.Controls.Add(this.mncTipoOpor);
            this.pnlFechaTipo.Controls.Add(this.mncFechaOpor);
            this.pnlFechaTipo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFechaTipo.Location = new System.Drawing.Point(0, 0);
            this.pnlFechaTipo.Name = "pnlFechaTipo";
            this.pnlFechaTipo.Size = new System.Drawing.Size(397, 58);
            this.pnlFechaTipo.TabIndex = 4;
            // 
            // mncTipoOpor
            // 
            this.mncTipoOpor.AutoHideBorder = false;
            this.mncTipoOpor.BackColor = System.Drawing.SystemColors.Window;
            this.mncTipoOpor.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mncTipoOpor.ColumnasQueOcupa = 0;
            this.mncTipoOpor.Etiqueta = "Tipo";
            this.mncTipoOpor.FilasQueOcupa = 0;
            this.mncTipoOpor.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mncTipoOpor.Location = new System.Drawing.Point(201, 10);
            this.mncTipoOpor.MaxLength = 0;
            this.mncTipoOpor.MinimumSize = new System.Drawing.Size(0, 43);
            this.mncTipoOpor.Name = "mncTipoOpor";
            this.mncTipoOpor.Size = new System.Drawing.Size(170, 46);
            this.mncTipoOpor.SoloLectura = false;
            this.mncTipoOpor.TabIndex = 1;
            this.mncTipoOpor.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mncTipoOpor.Valor = "";
            // 
            // mncFechaOpor
            // 
            this.mncFechaOpor.AutoHideBorder = false;
            this.mncFechaOpor.BackColor = System.Drawing.SystemColors.Window;
            this.mncFechaOpor.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mncFechaOpor.ColumnasQueOcupa = 0;
            this.mncFechaOpor.Etiqueta = "Fecha alta";
            this.mncFechaOpor.FilasQueOcupa = 0;
            this.mncFechaOpor.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mncFechaOpor.Location = new System.Drawing.Point(25, 10);
            this.mncFechaOpor.MaxLength = 0;
            this.mncFechaOpor.MinimumSize = new System.Drawing.Size(0, 43);
            this.mncFechaOpor.Name = "mncFechaOpor";
            this.mncFechaOpor.Size = new System.Drawing.Size(170, 46);
            this.mncFechaOpor.SoloLectura = false;
            this.mncFechaOpor.TabIndex = 0;
            this.mncFechaOpor.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mncFechaOpor.Valor = null;
            // 
            // pnlInferior
            // 
            this.pnlInferior.Controls.Add(this.btnCancelar);
            this.pnlInferior.Controls.Add(this.btnAceptar);
            this.pnlInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInferior.Location = new System.Drawing.Point(10, 185);
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new System.Drawing.Size(397, 61);
            this.pnlInferior.TabIndex = 0;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(201, 10);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(105, 10);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // txtUsuario
            // 
            this.txtUsuario.AutoHideBorder = false;
            this.txtUsuario.BackColor = System.Drawing.SystemColors.Window;
            this.txtUsuario.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.txtUsuario.ColumnasQueOcupa = 0;
            this.txtUsuario.Etiqueta = "Usuario";
            this.txtUsuario.FilasQueOcupa = 0;
            this.txtUsuario.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtUsuario.IdCampo = null;
            this.txtUsuario.Location = new System.Drawing.Point(25, 10);
            this.txtUsuario.MaxLength = 0;
            this.txtUsuario.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Proporcion = 2;
            this.txtUsuario.Size = new System.Drawing.Size(346, 46);
            this.txtUsuario.SoloLectura = false;
            this.txtUsuario.TabIndex = 21;
            this.txtUsuario.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.AutoCompletado;
            this.txtUsuario.Valor = "";
            // 
            // frmDuplicarOportunidades
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(417, 246);
            this.ControlBox = false;
            this.Controls.Add(this.pnlInferior);
            this.Controls.Add(this.pnlTop);
            this.Estilo = Controles.IxraLix.LorreVik.EEstilo.Dialogo;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "frmDuplicarOportunidades";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Duplicar oportunidades";
            this.OnAceptar += new System.EventHandler(this.btnAceptar_Click);
            this.Load += new System.EventHandler(this.frmDuplicarOportunidades_Load);
            this.pnlTop.ResumeLayout(false);
            this.pnlUsuario.ResumeLayout(false);
            this.pnlEtapaEstado.ResumeLayout(false);
            this.pnlFechaTipo.ResumeLayout(false);
            this.pnlInferior.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlInferior;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.MNCampo mncEtapa;
        private Controles.MNCampo mncEstado;
        private Controles.MNCampo mncTipoOpor;
        private Controles.MNCampo mncFechaOpor;
        private System.Windows.Forms.Panel pnlEtapaEstado;
        private System.Windows.Forms.Panel pnlFechaTipo;
        private System.Windows.Forms.Panel pnlUsuario;
        private Controles.MNCampoPersonalizable txtUsuario;
    }
}
