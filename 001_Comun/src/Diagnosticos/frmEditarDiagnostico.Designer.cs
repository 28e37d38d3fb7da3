namespace Comun.Diagnosticos
{
    partial class frmEditarDiagnostico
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
            this.mnFechaAlta = new Controles.MNCampo();
            this.mnUsuario = new Controles.MNCampo();
            this.mnTipo = new Controles.MNCampo();
            this.mnDescripcion = new Controles.MNCampo();
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.btnPredef = new System.Windows.Forms.Button();
            this.mnCodCie = new Controles.MNCampo();
            this.mnFechaRes = new Controles.MNCampo();
            this.mnEstado = new Controles.MNCampo();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.btnGuardar = new DevExpress.XtraEditors.SimpleButton();
            this.pnlContenido.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnFechaAlta
            // 
            this.mnFechaAlta.AutoHideBorder = false;
            this.mnFechaAlta.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaAlta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaAlta.ColumnasQueOcupa = 0;
            this.mnFechaAlta.Etiqueta = "Fecha de Alta";
            this.mnFechaAlta.FilasQueOcupa = 0;
            this.mnFechaAlta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaAlta.Location = new System.Drawing.Point(18, 22);
            this.mnFechaAlta.MaxLength = 0;
            this.mnFechaAlta.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnFechaAlta.Name = "mnFechaAlta";
            this.mnFechaAlta.Size = new System.Drawing.Size(167, 46);
            this.mnFechaAlta.SoloLectura = false;
            this.mnFechaAlta.TabIndex = 0;
            this.mnFechaAlta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaAlta.Valor = null;
            // 
            // mnUsuario
            // 
            this.mnUsuario.AutoHideBorder = false;
            this.mnUsuario.BackColor = System.Drawing.SystemColors.Window;
            this.mnUsuario.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnUsuario.ColumnasQueOcupa = 0;
            this.mnUsuario.Etiqueta = "Usuario";
            this.mnUsuario.FilasQueOcupa = 0;
            this.mnUsuario.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnUsuario.Location = new System.Drawing.Point(191, 126);
            this.mnUsuario.MaxLength = 0;
            this.mnUsuario.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnUsuario.Name = "mnUsuario";
            this.mnUsuario.Size = new System.Drawing.Size(352, 46);
            this.mnUsuario.SoloLectura = true;
            this.mnUsuario.TabIndex = 7;
            this.mnUsuario.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnUsuario.Valor = "";
            // 
            // mnTipo
            // 
            this.mnTipo.AutoHideBorder = false;
            this.mnTipo.BackColor = System.Drawing.SystemColors.Window;
            this.mnTipo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTipo.ColumnasQueOcupa = 0;
            this.mnTipo.Etiqueta = "Tipo";
            this.mnTipo.FilasQueOcupa = 0;
            this.mnTipo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTipo.Location = new System.Drawing.Point(18, 74);
            this.mnTipo.MaxLength = 0;
            this.mnTipo.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnTipo.Name = "mnTipo";
            this.mnTipo.Size = new System.Drawing.Size(167, 46);
            this.mnTipo.SoloLectura = false;
            this.mnTipo.TabIndex = 3;
            this.mnTipo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnTipo.Valor = "";
            // 
            // mnDescripcion
            // 
            this.mnDescripcion.AutoHideBorder = false;
            this.mnDescripcion.BackColor = System.Drawing.SystemColors.Window;
            this.mnDescripcion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDescripcion.ColumnasQueOcupa = 0;
            this.mnDescripcion.Etiqueta = "Diagnóstico";
            this.mnDescripcion.FilasQueOcupa = 0;
            this.mnDescripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDescripcion.Location = new System.Drawing.Point(191, 22);
            this.mnDescripcion.MaxLength = 0;
            this.mnDescripcion.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnDescripcion.Name = "mnDescripcion";
            this.mnDescripcion.Size = new System.Drawing.Size(327, 46);
            this.mnDescripcion.SoloLectura = false;
            this.mnDescripcion.TabIndex = 1;
            this.mnDescripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnDescripcion.Valor = "";
            // 
            // pnlContenido
            // 
            this.pnlContenido.BackColor = System.Drawing.Color.White;
            this.pnlContenido.Controls.Add(this.btnPredef);
            this.pnlContenido.Controls.Add(this.mnCodCie);
            this.pnlContenido.Controls.Add(this.mnFechaRes);
            this.pnlContenido.Controls.Add(this.mnEstado);
            this.pnlContenido.Controls.Add(this.mnFechaAlta);
            this.pnlContenido.Controls.Add(this.mnUsuario);
            this.pnlContenido.Controls.Add(this.mnTipo);
            this.pnlContenido.Controls.Add(this.mnDescripcion);
            this.pnlContenido.Location = new System.Drawing.Point(8, 12);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(562, 197);
            this.pnlContenido.TabIndex = 0;
            // 
            // btnPredef
            // 
            this.btnPredef.BackColor = System.Drawing.Color.Transparent;
            this.btnPredef.CausesValidation = false;
            this.btnPredef.FlatAppearance.BorderSize = 0;
            this.btnPredef.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPredef.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPredef.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPredef.ForeColor = System.Drawing.Color.Transparent;
            this.btnPredef.Image = global::Comun.Properties.Resources.opciones;
            this.btnPredef.Location = new System.Drawing.Point(520, 33);
            this.btnPredef.Margin = new System.Windows.Forms.Padding(0);
            this.btnPredef.Name = "btnPredef";
            this.btnPredef.Size = new System.Drawing.Size(23, 38);
            this.btnPredef.TabIndex = 2;
            this.btnPredef.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPredef.UseVisualStyleBackColor = false;
            this.btnPredef.Click += new System.EventHandler(this.btnPredef_Click);
            // 
            // mnCodCie
            // 
            this.mnCodCie.AutoHideBorder = false;
            this.mnCodCie.BackColor = System.Drawing.SystemColors.Window;
            this.mnCodCie.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCodCie.ColumnasQueOcupa = 0;
            this.mnCodCie.Etiqueta = "Código CIE-9";
            this.mnCodCie.FilasQueOcupa = 0;
            this.mnCodCie.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCodCie.Location = new System.Drawing.Point(18, 126);
            this.mnCodCie.MaxLength = 0;
            this.mnCodCie.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnCodCie.Name = "mnCodCie";
            this.mnCodCie.Size = new System.Drawing.Size(167, 46);
            this.mnCodCie.SoloLectura = false;
            this.mnCodCie.TabIndex = 6;
            this.mnCodCie.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCodCie.Valor = "";
            // 
            // mnFechaRes
            // 
            this.mnFechaRes.AutoHideBorder = false;
            this.mnFechaRes.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaRes.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaRes.ColumnasQueOcupa = 0;
            this.mnFechaRes.Etiqueta = "Fecha de Resolución";
            this.mnFechaRes.FilasQueOcupa = 0;
            this.mnFechaRes.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaRes.Location = new System.Drawing.Point(376, 74);
            this.mnFechaRes.MaxLength = 0;
            this.mnFechaRes.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnFechaRes.Name = "mnFechaRes";
            this.mnFechaRes.Size = new System.Drawing.Size(167, 46);
            this.mnFechaRes.SoloLectura = false;
            this.mnFechaRes.TabIndex = 5;
            this.mnFechaRes.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaRes.Valor = null;
            // 
            // mnEstado
            // 
            this.mnEstado.AutoHideBorder = false;
            this.mnEstado.BackColor = System.Drawing.SystemColors.Window;
            this.mnEstado.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnEstado.ColumnasQueOcupa = 0;
            this.mnEstado.Etiqueta = "Estado";
            this.mnEstado.FilasQueOcupa = 0;
            this.mnEstado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnEstado.Location = new System.Drawing.Point(191, 74);
            this.mnEstado.MaxLength = 0;
            this.mnEstado.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnEstado.Name = "mnEstado";
            this.mnEstado.Size = new System.Drawing.Size(184, 46);
            this.mnEstado.SoloLectura = false;
            this.mnEstado.TabIndex = 4;
            this.mnEstado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnEstado.Valor = "";
            // 
            // btnCancelar
            // 
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(285, 215);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 31;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnGuardar
            // 
            this.btnGuardar.Appearance.Options.UseTextOptions = true;
            this.btnGuardar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnGuardar.Location = new System.Drawing.Point(191, 215);
            this.btnGuardar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnGuardar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnGuardar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(90, 40);
            this.btnGuardar.TabIndex = 30;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // frmEditarDiagnostico
            // 
            this.AcceptButton = this.btnGuardar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(578, 266);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnGuardar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.GuardarEstadoVentana = Controles.IxraLix.LorreVik.eGuardarEstado.Nunca;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(594, 305);
            this.Name = "frmEditarDiagnostico";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Alta Diagnóstico";
            this.OnAceptar += new System.EventHandler(this.btnAceptar_Click);
            this.pnlContenido.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private Controles.MNCampo mnFechaAlta;
        private Controles.MNCampo mnUsuario;
        private Controles.MNCampo mnTipo;
        private System.Windows.Forms.Panel pnlContenido;
        private Controles.MNCampo mnDescripcion;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
        private DevExpress.XtraEditors.SimpleButton btnGuardar;
        private Controles.MNCampo mnCodCie;
        private Controles.MNCampo mnFechaRes;
        private Controles.MNCampo mnEstado;
        private System.Windows.Forms.Button btnPredef;
    }
}
