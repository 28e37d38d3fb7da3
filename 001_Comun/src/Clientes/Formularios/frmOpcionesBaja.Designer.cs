namespace Comun.Clientes.Formularios
{
    partial class frmOpcionesBaja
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
            this.pnlOpciones = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.chkActuacionHistorial = new System.Windows.Forms.CheckBox();
            this.chkCambiarEstadoEnExpediente = new System.Windows.Forms.CheckBox();
            this.chkClasesPendientes = new System.Windows.Forms.CheckBox();
            this.dtFechaBajaClases = new Controles.MNDateEdit();
            this.chkBajaClientesAsociados = new System.Windows.Forms.CheckBox();
            this.chkEliminarPrevCobros = new System.Windows.Forms.CheckBox();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnAceptar = new Controles.IxraLix.DaltaVia();
            this.pnlOpciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaBajaClases.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaBajaClases.Properties)).BeginInit();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlOpciones
            // 
            this.pnlOpciones.BackColor = System.Drawing.Color.White;
            this.pnlOpciones.Controls.Add(this.label1);
            this.pnlOpciones.Controls.Add(this.chkActuacionHistorial);
            this.pnlOpciones.Controls.Add(this.chkCambiarEstadoEnExpediente);
            this.pnlOpciones.Controls.Add(this.chkClasesPendientes);
            this.pnlOpciones.Controls.Add(this.dtFechaBajaClases);
            this.pnlOpciones.Controls.Add(this.chkBajaClientesAsociados);
            this.pnlOpciones.Controls.Add(this.chkEliminarPrevCobros);
            this.pnlOpciones.Location = new System.Drawing.Point(12, 12);
            this.pnlOpciones.Name = "pnlOpciones";
            this.pnlOpciones.Size = new System.Drawing.Size(480, 154);
            this.pnlOpciones.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(40, 10);
            this.label1.Margin = new System.Windows.Forms.Padding(40, 10, 3, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(408, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "¿Desea realizar alguna de estas acciones al cambiar el estado a baja?";
            // 
            // chkActuacionHistorial
            // 
            this.chkActuacionHistorial.AutoSize = true;
            this.chkActuacionHistorial.Location = new System.Drawing.Point(20, 36);
            this.chkActuacionHistorial.Margin = new System.Windows.Forms.Padding(20, 3, 150, 3);
            this.chkActuacionHistorial.Name = "chkActuacionHistorial";
            this.chkActuacionHistorial.Size = new System.Drawing.Size(165, 17);
            this.chkActuacionHistorial.TabIndex = 0;
            this.chkActuacionHistorial.Text = "Crear actuación en el historial";
            this.chkActuacionHistorial.UseVisualStyleBackColor = true;
            // 
            // chkCambiarEstadoEnExpediente
            // 
            this.chkCambiarEstadoEnExpediente.AutoSize = true;
            this.chkCambiarEstadoEnExpediente.Location = new System.Drawing.Point(20, 59);
            this.chkCambiarEstadoEnExpediente.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.chkCambiarEstadoEnExpediente.Name = "chkCambiarEstadoEnExpediente";
            this.chkCambiarEstadoEnExpediente.Size = new System.Drawing.Size(298, 17);
            this.chkCambiarEstadoEnExpediente.TabIndex = 2;
            this.chkCambiarEstadoEnExpediente.Text = "Cambiar a \"Baja\" el estado del alumno en los expedientes";
            this.chkCambiarEstadoEnExpediente.UseVisualStyleBackColor = true;
            // 
            // chkClasesPendientes
            // 
            this.chkClasesPendientes.AutoSize = true;
            this.chkClasesPendientes.Location = new System.Drawing.Point(20, 82);
            this.chkClasesPendientes.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.chkClasesPendientes.Name = "chkClasesPendientes";
            this.chkClasesPendientes.Size = new System.Drawing.Size(279, 17);
            this.chkClasesPendientes.TabIndex = 5;
            this.chkClasesPendientes.Text = "Eliminar al alumno de las clases pendientes a partir de";
            this.chkClasesPendientes.UseVisualStyleBackColor = true;
            // 
            // dtFechaBajaClases
            // 
            this.dtFechaBajaClases.AllowNull = true;
            this.dtFechaBajaClases.BorderColor = System.Drawing.Color.Black;
            this.dtFechaBajaClases.EditValue = null;
            this.dtFechaBajaClases.Location = new System.Drawing.Point(305, 82);
            this.dtFechaBajaClases.Name = "dtFechaBajaClases";
            this.dtFechaBajaClases.NullableDateTime = null;
            this.dtFechaBajaClases.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtFechaBajaClases.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtFechaBajaClases.Properties.EditValueChangedDelay = 2000;
            this.dtFechaBajaClases.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtFechaBajaClases.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtFechaBajaClases.Properties.NullText = "  /  /    ";
            this.dtFechaBajaClases.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtFechaBajaClases.Size = new System.Drawing.Size(127, 20);
            this.dtFechaBajaClases.TabIndex = 6;
            // 
            // chkBajaClientesAsociados
            // 
            this.chkBajaClientesAsociados.AutoSize = true;
            this.chkBajaClientesAsociados.Location = new System.Drawing.Point(20, 108);
            this.chkBajaClientesAsociados.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.chkBajaClientesAsociados.Name = "chkBajaClientesAsociados";
            this.chkBajaClientesAsociados.Size = new System.Drawing.Size(274, 17);
            this.chkBajaClientesAsociados.TabIndex = 3;
            this.chkBajaClientesAsociados.Text = "Cambiar a \"Baja\" el estado de los clientes asociados";
            this.chkBajaClientesAsociados.UseVisualStyleBackColor = true;
            // 
            // chkEliminarPrevCobros
            // 
            this.chkEliminarPrevCobros.AutoSize = true;
            this.chkEliminarPrevCobros.Location = new System.Drawing.Point(20, 131);
            this.chkEliminarPrevCobros.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.chkEliminarPrevCobros.Name = "chkEliminarPrevCobros";
            this.chkEliminarPrevCobros.Size = new System.Drawing.Size(237, 17);
            this.chkEliminarPrevCobros.TabIndex = 4;
            this.chkEliminarPrevCobros.Text = "Eliminar las previsiones de cobro pendientes.";
            this.chkEliminarPrevCobros.UseVisualStyleBackColor = true;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Location = new System.Drawing.Point(12, 172);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(480, 56);
            this.pnlBotones.TabIndex = 2;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.Location = new System.Drawing.Point(195, 7);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.TieneIconoNuevo = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // frmOpcionesBaja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 237);
            this.Controls.Add(this.pnlBotones);
            this.Controls.Add(this.pnlOpciones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOpcionesBaja";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cambio de estado a Baja";
            this.pnlOpciones.ResumeLayout(false);
            this.pnlOpciones.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaBajaClases.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaBajaClases.Properties)).EndInit();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel pnlOpciones;
        private System.Windows.Forms.Panel pnlBotones;
        private Controles.IxraLix.DaltaVia btnAceptar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkActuacionHistorial;
        private System.Windows.Forms.CheckBox chkCambiarEstadoEnExpediente;
        private System.Windows.Forms.CheckBox chkBajaClientesAsociados;
        private System.Windows.Forms.CheckBox chkEliminarPrevCobros;
        private System.Windows.Forms.CheckBox chkClasesPendientes;
        private Controles.MNDateEdit dtFechaBajaClases;
    }
}
