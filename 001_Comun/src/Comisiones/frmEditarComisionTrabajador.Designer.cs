namespace Comun.Comisiones
{
    partial class frmEditarComisionTrabajador
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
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

        private void InitializeComponent()
        {
            this.pnlCampos = new System.Windows.Forms.Panel();
            this.pnlOportunidades = new System.Windows.Forms.Panel();
            this.pnlOporPredefComision1 = new Comun.Comisiones.Paneles.pnlOporPredefComision();
            this.lblPunto4 = new System.Windows.Forms.Label();
            this.mnTiposOportunidad = new Controles.MNCampo();
            this.mnAplicarOpor = new Controles.MNCampo();
            this.pnlCondiciones = new System.Windows.Forms.Panel();
            this.pnlCondicionesTipo = new Comun.Comisiones.Paneles.pnlCondicionesAplicadas();
            this.pnlEtiqueta = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlValorFijo = new System.Windows.Forms.Panel();
            this.mnValorFijo = new Controles.MNCampo();
            this.pnlCamposSuperior = new System.Windows.Forms.Panel();
            this.mnComboTipoComision = new Controles.MNCampo();
            this.mnDescripcionTipo = new Controles.MNCampo();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlSuperior = new System.Windows.Forms.Panel();
            this.pnlCampos.SuspendLayout();
            this.pnlOportunidades.SuspendLayout();
            this.pnlCondiciones.SuspendLayout();
            this.pnlEtiqueta.SuspendLayout();
            this.pnlValorFijo.SuspendLayout();
            this.pnlCamposSuperior.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.pnlSuperior.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCampos
            // 
            this.pnlCampos.AutoSize = true;
            this.pnlCampos.BackColor = System.Drawing.Color.White;
            this.pnlCampos.Controls.Add(this.pnlOportunidades);
            this.pnlCampos.Controls.Add(this.pnlCondiciones);
            this.pnlCampos.Controls.Add(this.pnlValorFijo);
            this.pnlCampos.Controls.Add(this.pnlCamposSuperior);
            this.pnlCampos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCampos.Location = new System.Drawing.Point(0, 0);
            this.pnlCampos.Name = "pnlCampos";
            this.pnlCampos.Size = new System.Drawing.Size(454, 701);
            this.pnlCampos.TabIndex = 0;
            // 
            // pnlOportunidades
            // 
            this.pnlOportunidades.Controls.Add(this.pnlOporPredefComision1);
            this.pnlOportunidades.Controls.Add(this.lblPunto4);
            this.pnlOportunidades.Controls.Add(this.mnTiposOportunidad);
            this.pnlOportunidades.Controls.Add(this.mnAplicarOpor);
            this.pnlOportunidades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOportunidades.Location = new System.Drawing.Point(0, 424);
            this.pnlOportunidades.Name = "pnlOportunidades";
            this.pnlOportunidades.Size = new System.Drawing.Size(454, 277);
            this.pnlOportunidades.TabIndex = 2;
            // 
            // pnlOporPredefComision1
            // 
            this.pnlOporPredefComision1.filtroBase = "";
            this.pnlOporPredefComision1.filtroRapido = "";
            this.pnlOporPredefComision1.GridRefreshing = false;
            this.pnlOporPredefComision1.GridStandardTab = true;
            this.pnlOporPredefComision1.HabilitarEdicion = false;
            this.pnlOporPredefComision1.Location = new System.Drawing.Point(12, 78);
            this.pnlOporPredefComision1.Name = "pnlOporPredefComision1";
            this.pnlOporPredefComision1.Size = new System.Drawing.Size(418, 220);
            this.pnlOporPredefComision1.TabIndex = 4;
            this.pnlOporPredefComision1.TipoElemento = Modelo.Servicios.ServicioComisiones.ServicioComisiones.TipoElementoComision.Actuacion;
            // 
            // lblPunto4
            // 
            this.lblPunto4.AutoSize = true;
            this.lblPunto4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblPunto4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblPunto4.Location = new System.Drawing.Point(18, 14);
            this.lblPunto4.Name = "lblPunto4";
            this.lblPunto4.Size = new System.Drawing.Size(0, 13);
            this.lblPunto4.TabIndex = 1;
            // 
            // mnTiposOportunidad
            // 
            this.mnTiposOportunidad.AutoHideBorder = false;
            this.mnTiposOportunidad.BackColor = System.Drawing.SystemColors.Window;
            this.mnTiposOportunidad.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTiposOportunidad.ColumnasQueOcupa = 0;
            this.mnTiposOportunidad.Etiqueta = "";
            this.mnTiposOportunidad.FilasQueOcupa = 0;
            this.mnTiposOportunidad.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTiposOportunidad.Location = new System.Drawing.Point(225, 20);
            this.mnTiposOportunidad.MaxLength = 0;
            this.mnTiposOportunidad.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTiposOportunidad.Name = "mnTiposOportunidad";
            this.mnTiposOportunidad.Size = new System.Drawing.Size(205, 46);
            this.mnTiposOportunidad.SoloLectura = false;
            this.mnTiposOportunidad.TabIndex = 3;
            this.mnTiposOportunidad.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.ComboSeleccionMultiple;
            this.mnTiposOportunidad.Valor = "";
            // 
            // mnAplicarOpor
            // 
            this.mnAplicarOpor.AutoHideBorder = false;
            this.mnAplicarOpor.BackColor = System.Drawing.SystemColors.Window;
            this.mnAplicarOpor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnAplicarOpor.ColumnasQueOcupa = 0;
            this.mnAplicarOpor.Etiqueta = "";
            this.mnAplicarOpor.FilasQueOcupa = 0;
            this.mnAplicarOpor.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnAplicarOpor.Location = new System.Drawing.Point(12, 20);
            this.mnAplicarOpor.MaxLength = 0;
            this.mnAplicarOpor.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnAplicarOpor.Name = "mnAplicarOpor";
            this.mnAplicarOpor.Size = new System.Drawing.Size(205, 46);
            this.mnAplicarOpor.SoloLectura = false;
            this.mnAplicarOpor.TabIndex = 2;
            this.mnAplicarOpor.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnAplicarOpor.Valor = "";
            // 
            // pnlCondiciones
            // 
            this.pnlCondiciones.AutoSize = true;
            this.pnlCondiciones.Controls.Add(this.pnlCondicionesTipo);
            this.pnlCondiciones.Controls.Add(this.pnlEtiqueta);
            this.pnlCondiciones.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCondiciones.Location = new System.Drawing.Point(0, 203);
            this.pnlCondiciones.Name = "pnlCondiciones";
            this.pnlCondiciones.Size = new System.Drawing.Size(454, 221);
            this.pnlCondiciones.TabIndex = 5;
            this.pnlCondiciones.Visible = false;
            // 
            // pnlCondicionesTipo
            // 
            this.pnlCondicionesTipo.filtroBase = "";
            this.pnlCondicionesTipo.filtroRapido = "";
            this.pnlCondicionesTipo.GridRefreshing = false;
            this.pnlCondicionesTipo.GridStandardTab = true;
            this.pnlCondicionesTipo.HabilitarEdicion = false;
            this.pnlCondicionesTipo.Location = new System.Drawing.Point(21, 39);
            this.pnlCondicionesTipo.Name = "pnlCondicionesTipo";
            this.pnlCondicionesTipo.Size = new System.Drawing.Size(409, 179);
            this.pnlCondicionesTipo.TabIndex = 1;
            // 
            // pnlEtiqueta
            // 
            this.pnlEtiqueta.Controls.Add(this.label1);
            this.pnlEtiqueta.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEtiqueta.Location = new System.Drawing.Point(0, 0);
            this.pnlEtiqueta.Name = "pnlEtiqueta";
            this.pnlEtiqueta.Size = new System.Drawing.Size(454, 39);
            this.pnlEtiqueta.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.label1.Location = new System.Drawing.Point(18, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 0;
            // 
            // pnlValorFijo
            // 
            this.pnlValorFijo.Controls.Add(this.mnValorFijo);
            this.pnlValorFijo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlValorFijo.Location = new System.Drawing.Point(0, 143);
            this.pnlValorFijo.Name = "pnlValorFijo";
            this.pnlValorFijo.Size = new System.Drawing.Size(454, 60);
            this.pnlValorFijo.TabIndex = 4;
            this.pnlValorFijo.Visible = false;
            // 
            // mnValorFijo
            // 
            this.mnValorFijo.AutoHideBorder = false;
            this.mnValorFijo.BackColor = System.Drawing.SystemColors.Window;
            this.mnValorFijo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnValorFijo.ColumnasQueOcupa = 0;
            this.mnValorFijo.Etiqueta = "3 - Indica el Importe Fijo de Comisión";
            this.mnValorFijo.FilasQueOcupa = 0;
            this.mnValorFijo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnValorFijo.Location = new System.Drawing.Point(12, 5);
            this.mnValorFijo.MaxLength = 0;
            this.mnValorFijo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnValorFijo.Name = "mnValorFijo";
            this.mnValorFijo.Size = new System.Drawing.Size(418, 46);
            this.mnValorFijo.SoloLectura = false;
            this.mnValorFijo.TabIndex = 2;
            this.mnValorFijo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.mnValorFijo.Valor = null;
            // 
            // pnlCamposSuperior
            // 
            this.pnlCamposSuperior.Controls.Add(this.mnComboTipoComision);
            this.pnlCamposSuperior.Controls.Add(this.mnDescripcionTipo);
            this.pnlCamposSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCamposSuperior.Location = new System.Drawing.Point(0, 0);
            this.pnlCamposSuperior.Name = "pnlCamposSuperior";
            this.pnlCamposSuperior.Size = new System.Drawing.Size(454, 143);
            this.pnlCamposSuperior.TabIndex = 3;
            // 
            // mnComboTipoComision
            // 
            this.mnComboTipoComision.AutoHideBorder = false;
            this.mnComboTipoComision.BackColor = System.Drawing.SystemColors.Window;
            this.mnComboTipoComision.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnComboTipoComision.ColumnasQueOcupa = 0;
            this.mnComboTipoComision.Etiqueta = "2 - Selecciona la forma de calcular este tipo de Comisión";
            this.mnComboTipoComision.FilasQueOcupa = 0;
            this.mnComboTipoComision.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnComboTipoComision.Location = new System.Drawing.Point(12, 85);
            this.mnComboTipoComision.MaxLength = 0;
            this.mnComboTipoComision.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnComboTipoComision.Name = "mnComboTipoComision";
            this.mnComboTipoComision.Size = new System.Drawing.Size(359, 46);
            this.mnComboTipoComision.SoloLectura = false;
            this.mnComboTipoComision.TabIndex = 1;
            this.mnComboTipoComision.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnComboTipoComision.Valor = "";
            // 
            // mnDescripcionTipo
            // 
            this.mnDescripcionTipo.AutoHideBorder = false;
            this.mnDescripcionTipo.BackColor = System.Drawing.SystemColors.Window;
            this.mnDescripcionTipo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDescripcionTipo.ColumnasQueOcupa = 0;
            this.mnDescripcionTipo.Etiqueta = "1 - Selecciona un nombre para este tipo de Comisión";
            this.mnDescripcionTipo.FilasQueOcupa = 0;
            this.mnDescripcionTipo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDescripcionTipo.Location = new System.Drawing.Point(12, 22);
            this.mnDescripcionTipo.MaxLength = 0;
            this.mnDescripcionTipo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDescripcionTipo.Name = "mnDescripcionTipo";
            this.mnDescripcionTipo.Size = new System.Drawing.Size(418, 46);
            this.mnDescripcionTipo.SoloLectura = false;
            this.mnDescripcionTipo.TabIndex = 0;
            this.mnDescripcionTipo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnDescripcionTipo.Valor = "";
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 701);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(454, 50);
            this.pnlBotones.TabIndex = 1;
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
            this.btnCancelar.Location = new System.Drawing.Point(210, 6);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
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
            this.btnAceptar.Location = new System.Drawing.Point(110, 6);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.AutoSize = true;
            this.pnlSuperior.Controls.Add(this.pnlCampos);
            this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSuperior.Location = new System.Drawing.Point(0, 0);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Size = new System.Drawing.Size(454, 701);
            this.pnlSuperior.TabIndex = 0;
            // 
            // frmEditarComisionTrabajador
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(454, 751);
            this.Controls.Add(this.pnlSuperior);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditarComisionTrabajador";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tipo de Comisión";
            this.Load += new System.EventHandler(this.frmComisionTipoOpor_Load);
            this.pnlCampos.ResumeLayout(false);
            this.pnlCampos.PerformLayout();
            this.pnlOportunidades.ResumeLayout(false);
            this.pnlOportunidades.PerformLayout();
            this.pnlCondiciones.ResumeLayout(false);
            this.pnlEtiqueta.ResumeLayout(false);
            this.pnlEtiqueta.PerformLayout();
            this.pnlValorFijo.ResumeLayout(false);
            this.pnlCamposSuperior.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.pnlSuperior.ResumeLayout(false);
            this.pnlSuperior.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlCampos;
        private System.Windows.Forms.Panel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.MNCampo mnValorFijo;
        private Controles.MNCampo mnComboTipoComision;
        private Controles.MNCampo mnDescripcionTipo;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private System.Windows.Forms.Panel pnlSuperior;
        private System.Windows.Forms.Panel pnlCondiciones;
        private System.Windows.Forms.Panel pnlValorFijo;
        private System.Windows.Forms.Panel pnlCamposSuperior;
        private Comun.Comisiones.Paneles.pnlCondicionesAplicadas pnlCondicionesTipo;
        private System.Windows.Forms.Panel pnlEtiqueta;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlOportunidades;
        private Controles.MNCampo mnTiposOportunidad;
        private Controles.MNCampo mnAplicarOpor;
        private System.Windows.Forms.Label lblPunto4;
        private Comun.Comisiones.Paneles.pnlOporPredefComision pnlOporPredefComision1;
    }
}
