namespace Comun.Historial
{
    partial class frmOpcionesPeriodica
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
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
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            lblTexto = new System.Windows.Forms.Label();
            radTodaSerie = new System.Windows.Forms.RadioButton();
            radActuacionSeleccionada = new System.Windows.Forms.RadioButton();
            pnlFechas = new System.Windows.Forms.Panel();
            lblDesde = new System.Windows.Forms.Label();
            lblHasta = new System.Windows.Forms.Label();
            DateHasta = new DevExpress.XtraEditors.DateEdit();
            DateDesde = new DevExpress.XtraEditors.DateEdit();
            pnlContenido = new Controles.IxraLix.MNPanel();
            pnlOpcion = new Controles.IxraLix.MNPanel();
            btnAceptar = new Controles.IxraLix.DaltaVia();
            btnCancelar = new Controles.IxraLix.DaltaVia();
            pnlFechas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)DateHasta.Properties.VistaTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)DateHasta.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)DateDesde.Properties.VistaTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)DateDesde.Properties).BeginInit();
            pnlContenido.SuspendLayout();
            pnlOpcion.SuspendLayout();
            SuspendLayout();
            // 
            // lblTexto
            // 
            lblTexto.Dock = System.Windows.Forms.DockStyle.Top;
            lblTexto.Location = new System.Drawing.Point(0, 0);
            lblTexto.Name = "lblTexto";
            lblTexto.Size = new System.Drawing.Size(316, 25);
            lblTexto.TabIndex = 1;
            lblTexto.Text = "¿Deseas modificar la actuación seleccionada o toda la serie?";
            lblTexto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // radTodaSerie
            // 
            radTodaSerie.AutoSize = true;
            radTodaSerie.Location = new System.Drawing.Point(33, 23);
            radTodaSerie.Name = "radTodaSerie";
            radTodaSerie.Size = new System.Drawing.Size(86, 17);
            radTodaSerie.TabIndex = 3;
            radTodaSerie.Text = "Toda la serie";
            radTodaSerie.UseVisualStyleBackColor = true;
            radTodaSerie.CheckedChanged += radTodaSerie_CheckedChanged;
            // 
            // radActuacionSeleccionada
            // 
            radActuacionSeleccionada.AutoSize = true;
            radActuacionSeleccionada.Checked = true;
            radActuacionSeleccionada.Location = new System.Drawing.Point(33, 3);
            radActuacionSeleccionada.Name = "radActuacionSeleccionada";
            radActuacionSeleccionada.Size = new System.Drawing.Size(173, 17);
            radActuacionSeleccionada.TabIndex = 2;
            radActuacionSeleccionada.TabStop = true;
            radActuacionSeleccionada.Text = "Solo la actuación seleccionada";
            radActuacionSeleccionada.UseVisualStyleBackColor = true;
            // 
            // pnlFechas
            // 
            pnlFechas.Controls.Add(lblDesde);
            pnlFechas.Controls.Add(lblHasta);
            pnlFechas.Controls.Add(DateHasta);
            pnlFechas.Controls.Add(DateDesde);
            pnlFechas.Dock = System.Windows.Forms.DockStyle.Top;
            pnlFechas.Location = new System.Drawing.Point(0, 68);
            pnlFechas.Name = "pnlFechas";
            pnlFechas.Size = new System.Drawing.Size(316, 37);
            pnlFechas.TabIndex = 13;
            // 
            // lblDesde
            // 
            lblDesde.AutoSize = true;
            lblDesde.Location = new System.Drawing.Point(22, 11);
            lblDesde.Name = "lblDesde";
            lblDesde.Size = new System.Drawing.Size(38, 13);
            lblDesde.TabIndex = 3;
            lblDesde.Text = "Desde";
            // 
            // lblHasta
            // 
            lblHasta.AutoSize = true;
            lblHasta.Location = new System.Drawing.Point(169, 11);
            lblHasta.Name = "lblHasta";
            lblHasta.Size = new System.Drawing.Size(35, 13);
            lblHasta.TabIndex = 2;
            lblHasta.Text = "Hasta";
            // 
            // DateHasta
            // 
            DateHasta.EditValue = null;
            DateHasta.Enabled = false;
            DateHasta.Location = new System.Drawing.Point(210, 8);
            DateHasta.Name = "DateHasta";
            DateHasta.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            DateHasta.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            DateHasta.Properties.EditValueChangedDelay = 2000;
            DateHasta.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            DateHasta.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            DateHasta.Properties.NullText = "  /  /    ";
            DateHasta.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            DateHasta.Size = new System.Drawing.Size(85, 20);
            DateHasta.TabIndex = 1;
            // 
            // DateDesde
            // 
            DateDesde.EditValue = null;
            DateDesde.Enabled = false;
            DateDesde.Location = new System.Drawing.Point(66, 8);
            DateDesde.Name = "DateDesde";
            DateDesde.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            DateDesde.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            DateDesde.Properties.EditValueChangedDelay = 2000;
            DateDesde.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            DateDesde.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            DateDesde.Properties.NullText = "  /  /    ";
            DateDesde.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
            DateDesde.Size = new System.Drawing.Size(85, 20);
            DateDesde.TabIndex = 0;
            // 
            // pnlContenido
            // 
            pnlContenido.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pnlContenido.BackColor = System.Drawing.SystemColors.Window;
            pnlContenido.BorderColor = System.Drawing.Color.Transparent;
            pnlContenido.Controls.Add(pnlFechas);
            pnlContenido.Controls.Add(pnlOpcion);
            pnlContenido.Controls.Add(lblTexto);
            pnlContenido.Location = new System.Drawing.Point(11, 12);
            pnlContenido.Name = "pnlContenido";
            pnlContenido.Size = new System.Drawing.Size(316, 105);
            pnlContenido.TabIndex = 14;
            // 
            // pnlOpcion
            // 
            pnlOpcion.BorderColor = System.Drawing.Color.Transparent;
            pnlOpcion.Controls.Add(radActuacionSeleccionada);
            pnlOpcion.Controls.Add(radTodaSerie);
            pnlOpcion.Dock = System.Windows.Forms.DockStyle.Top;
            pnlOpcion.Location = new System.Drawing.Point(0, 25);
            pnlOpcion.Name = "pnlOpcion";
            pnlOpcion.OcultarBorde = true;
            pnlOpcion.Size = new System.Drawing.Size(316, 43);
            pnlOpcion.TabIndex = 14;
            // 
            // btnAceptar
            // 
            btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            btnAceptar.Appearance.Options.UseTextOptions = true;
            btnAceptar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnAceptar.Location = new System.Drawing.Point(76, 124);
            btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            btnAceptar.Name = "btnAceptar";
            btnAceptar.Size = new System.Drawing.Size(90, 40);
            btnAceptar.TabIndex = 4;
            btnAceptar.Text = "&Aceptar";
            btnAceptar.TieneIconoNuevo = false;
            btnAceptar.Click += btnAceptar_Click;
            // 
            // btnCancelar
            // 
            btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            btnCancelar.Appearance.Options.UseTextOptions = true;
            btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancelar.Location = new System.Drawing.Point(172, 124);
            btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new System.Drawing.Size(90, 40);
            btnCancelar.TabIndex = 4;
            btnCancelar.Text = "&Cancelar";
            btnCancelar.TieneIconoNuevo = false;
            // 
            // frmOpcionesPeriodica
            // 
            AcceptButton = btnAceptar;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancelar;
            ClientSize = new System.Drawing.Size(339, 173);
            Controls.Add(pnlContenido);
            Controls.Add(btnCancelar);
            Controls.Add(btnAceptar);
            Estilo = EEstilo.Gris;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmOpcionesPeriodica";
            ShowIcon = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Modificar actuación periódica";
            pnlFechas.ResumeLayout(false);
            pnlFechas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)DateHasta.Properties.VistaTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)DateHasta.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)DateDesde.Properties.VistaTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)DateDesde.Properties).EndInit();
            pnlContenido.ResumeLayout(false);
            pnlOpcion.ResumeLayout(false);
            pnlOpcion.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblTexto;
        private System.Windows.Forms.RadioButton radTodaSerie;
        private System.Windows.Forms.RadioButton radActuacionSeleccionada;
        private System.Windows.Forms.Panel pnlFechas;
        private DevExpress.XtraEditors.DateEdit DateDesde;
        private System.Windows.Forms.Label lblDesde;
        private System.Windows.Forms.Label lblHasta;
        private DevExpress.XtraEditors.DateEdit DateHasta;
        private Controles.IxraLix.MNPanel pnlContenido;
        private Controles.IxraLix.MNPanel pnlOpcion;
        private Controles.IxraLix.DaltaVia btnAceptar;
        private Controles.IxraLix.DaltaVia btnCancelar;
    }
}
