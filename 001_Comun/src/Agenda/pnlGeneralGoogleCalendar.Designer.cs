namespace Comun.Agenda
{
    partial class pnlGeneralGoogleCalendar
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
            this.components = new System.ComponentModel.Container();
            this.mnuOpciones = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuOpcModificarSync = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcEliminarSync = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcBindCalendar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcSolicitarToken = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlEstado = new Controles.IxraLix.MNPanel();
            this.lblResultado = new System.Windows.Forms.Label();
            this.lblEstado = new System.Windows.Forms.Label();
            this.mnPanel1 = new Controles.IxraLix.MNPanel();
            this.btnOpciones = new System.Windows.Forms.PictureBox();
            this.btnSincronizar = new System.Windows.Forms.PictureBox();
            this.lblUltSync = new System.Windows.Forms.Label();
            this.lblFecha = new Controles.LabelMN();
            this.mnPanel2 = new Controles.IxraLix.MNPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.chkBorrados = new System.Windows.Forms.CheckBox();
            this.chkAutoSync = new System.Windows.Forms.CheckBox();
            this.mnuOpciones.SuspendLayout();
            this.pnlEstado.SuspendLayout();
            this.mnPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSincronizar)).BeginInit();
            this.mnPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuOpciones
            // 
            this.mnuOpciones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpcModificarSync,
            this.mnuOpcEliminarSync,
            this.mnuOpcBindCalendar,
            this.mnuOpcSolicitarToken});
            this.mnuOpciones.Name = "mnuOpciones";
            this.mnuOpciones.Size = new System.Drawing.Size(264, 92);
            // 
            // mnuOpcModificarSync
            // 
            this.mnuOpcModificarSync.Name = "mnuOpcModificarSync";
            this.mnuOpcModificarSync.Size = new System.Drawing.Size(263, 22);
            this.mnuOpcModificarSync.Text = "Editar Sincronización";
            this.mnuOpcModificarSync.Click += new System.EventHandler(this.mnuOpcModificarSync_Click);
            // 
            // mnuOpcEliminarSync
            // 
            this.mnuOpcEliminarSync.Name = "mnuOpcEliminarSync";
            this.mnuOpcEliminarSync.Size = new System.Drawing.Size(263, 22);
            this.mnuOpcEliminarSync.Text = "Eliminar Sincronización";
            this.mnuOpcEliminarSync.Click += new System.EventHandler(this.mnuOpcEliminarSync_Click);
            // 
            // mnuOpcBindCalendar
            // 
            this.mnuOpcBindCalendar.Name = "mnuOpcBindCalendar";
            this.mnuOpcBindCalendar.Size = new System.Drawing.Size(263, 22);
            this.mnuOpcBindCalendar.Text = "Vincular cuenta de Google Calendar";
            this.mnuOpcBindCalendar.Visible = false;
            this.mnuOpcBindCalendar.Click += new System.EventHandler(this.mnuBindCalendar_Click);
            // 
            // mnuOpcSolicitarToken
            // 
            this.mnuOpcSolicitarToken.Name = "mnuOpcSolicitarToken";
            this.mnuOpcSolicitarToken.Size = new System.Drawing.Size(263, 22);
            this.mnuOpcSolicitarToken.Text = "Solicitar código de acceso";
            this.mnuOpcSolicitarToken.Visible = false;
            this.mnuOpcSolicitarToken.Click += new System.EventHandler(this.mnuOpcSolicitarToken_Click);
            // 
            // pnlEstado
            // 
            this.pnlEstado.BorderColor = System.Drawing.Color.LightGray;
            this.pnlEstado.Controls.Add(this.lblResultado);
            this.pnlEstado.Controls.Add(this.lblEstado);
            this.pnlEstado.Location = new System.Drawing.Point(3, 163);
            this.pnlEstado.Name = "pnlEstado";
            this.pnlEstado.Size = new System.Drawing.Size(294, 134);
            this.pnlEstado.TabIndex = 11;
            this.pnlEstado.Visible = false;
            // 
            // lblResultado
            // 
            this.lblResultado.Location = new System.Drawing.Point(3, 31);
            this.lblResultado.Name = "lblResultado";
            this.lblResultado.Size = new System.Drawing.Size(282, 100);
            this.lblResultado.TabIndex = 13;
            // 
            // lblEstado
            // 
            this.lblEstado.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblEstado.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblEstado.Location = new System.Drawing.Point(3, 10);
            this.lblEstado.Name = "lblEstado";
            this.lblEstado.Size = new System.Drawing.Size(288, 24);
            this.lblEstado.TabIndex = 12;
            this.lblEstado.Text = "Sincronización finalizada:";
            // 
            // mnPanel1
            // 
            this.mnPanel1.BackColor = System.Drawing.SystemColors.Window;
            this.mnPanel1.BorderColor = System.Drawing.Color.LightGray;
            this.mnPanel1.Controls.Add(this.btnOpciones);
            this.mnPanel1.Controls.Add(this.btnSincronizar);
            this.mnPanel1.Controls.Add(this.lblUltSync);
            this.mnPanel1.Controls.Add(this.lblFecha);
            this.mnPanel1.Location = new System.Drawing.Point(3, 5);
            this.mnPanel1.Name = "mnPanel1";
            this.mnPanel1.Size = new System.Drawing.Size(294, 54);
            this.mnPanel1.TabIndex = 10;
            // 
            // btnOpciones
            // 
            this.btnOpciones.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpciones.Image = global::Comun.Properties.Resources.opciones;
            this.btnOpciones.Location = new System.Drawing.Point(235, 3);
            this.btnOpciones.Margin = new System.Windows.Forms.Padding(6, 6, 0, 6);
            this.btnOpciones.Name = "btnOpciones";
            this.btnOpciones.Size = new System.Drawing.Size(24, 25);
            this.btnOpciones.TabIndex = 12;
            this.btnOpciones.TabStop = false;
            this.btnOpciones.Click += new System.EventHandler(this.btnOpciones_Click);
            this.btnOpciones.MouseEnter += new System.EventHandler(this.btnOpciones_MouseEnter);
            // 
            // btnSincronizar
            // 
            this.btnSincronizar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSincronizar.Image = global::Comun.Properties.Resources.refrescar;
            this.btnSincronizar.Location = new System.Drawing.Point(265, 3);
            this.btnSincronizar.Margin = new System.Windows.Forms.Padding(6, 6, 0, 6);
            this.btnSincronizar.Name = "btnSincronizar";
            this.btnSincronizar.Size = new System.Drawing.Size(24, 25);
            this.btnSincronizar.TabIndex = 11;
            this.btnSincronizar.TabStop = false;
            this.btnSincronizar.Click += new System.EventHandler(this.btnSincronizar_Click);
            this.btnSincronizar.MouseEnter += new System.EventHandler(this.btnSincronizar_MouseEnter);
            // 
            // lblUltSync
            // 
            this.lblUltSync.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblUltSync.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblUltSync.Location = new System.Drawing.Point(3, 10);
            this.lblUltSync.Name = "lblUltSync";
            this.lblUltSync.Size = new System.Drawing.Size(188, 24);
            this.lblUltSync.TabIndex = 8;
            this.lblUltSync.Text = "Última Sincronización:";
            // 
            // lblFecha
            // 
            this.lblFecha.campoTipoFicherocli = null;
            this.lblFecha.LlaveEtiexcel = null;
            this.lblFecha.LlaveIni = null;
            this.lblFecha.Location = new System.Drawing.Point(7, 33);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.SeccionIni = null;
            this.lblFecha.Size = new System.Drawing.Size(284, 20);
            this.lblFecha.TabIndex = 9;
            this.lblFecha.TablaEtiexcel = null;
            // 
            // mnPanel2
            // 
            this.mnPanel2.BorderColor = System.Drawing.Color.LightGray;
            this.mnPanel2.Controls.Add(this.label1);
            this.mnPanel2.Controls.Add(this.chkBorrados);
            this.mnPanel2.Controls.Add(this.chkAutoSync);
            this.mnPanel2.Location = new System.Drawing.Point(3, 65);
            this.mnPanel2.Name = "mnPanel2";
            this.mnPanel2.Size = new System.Drawing.Size(294, 92);
            this.mnPanel2.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label1.Location = new System.Drawing.Point(3, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(286, 24);
            this.label1.TabIndex = 10;
            this.label1.Text = "Opciones:";
            // 
            // chkBorrados
            // 
            this.chkBorrados.AutoSize = true;
            this.chkBorrados.Location = new System.Drawing.Point(7, 38);
            this.chkBorrados.Name = "chkBorrados";
            this.chkBorrados.Size = new System.Drawing.Size(248, 17);
            this.chkBorrados.TabIndex = 4;
            this.chkBorrados.Text = "Sincronizar borrados de Google Calendar a MN";
            this.chkBorrados.UseVisualStyleBackColor = true;
            // 
            // chkAutoSync
            // 
            this.chkAutoSync.AutoSize = true;
            this.chkAutoSync.Location = new System.Drawing.Point(7, 61);
            this.chkAutoSync.Name = "chkAutoSync";
            this.chkAutoSync.Size = new System.Drawing.Size(282, 17);
            this.chkAutoSync.TabIndex = 3;
            this.chkAutoSync.Text = "Mantener las agendas sincronizadas automáticamente";
            this.chkAutoSync.UseVisualStyleBackColor = true;
            // 
            // pnlGeneralGoogleCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlEstado);
            this.Controls.Add(this.mnPanel1);
            this.Controls.Add(this.mnPanel2);
            this.Name = "pnlGeneralGoogleCalendar";
            this.Size = new System.Drawing.Size(300, 300);
            this.mnuOpciones.ResumeLayout(false);
            this.pnlEstado.ResumeLayout(false);
            this.mnPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnOpciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSincronizar)).EndInit();
            this.mnPanel2.ResumeLayout(false);
            this.mnPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chkAutoSync;
        private System.Windows.Forms.CheckBox chkBorrados;
        private Controles.IxraLix.MNPanel mnPanel2;
        private System.Windows.Forms.Label lblUltSync;
        private System.Windows.Forms.Label label1;
        private Controles.LabelMN lblFecha;
        private Controles.IxraLix.MNPanel mnPanel1;
        private System.Windows.Forms.PictureBox btnSincronizar;
        private Controles.IxraLix.MNPanel pnlEstado;
        private System.Windows.Forms.Label lblEstado;
        private System.Windows.Forms.Label lblResultado;
        private System.Windows.Forms.PictureBox btnOpciones;
        private System.Windows.Forms.ContextMenuStrip mnuOpciones;
        private System.Windows.Forms.ToolStripMenuItem mnuOpcModificarSync;
        private System.Windows.Forms.ToolStripMenuItem mnuOpcEliminarSync;
        private System.Windows.Forms.ToolStripMenuItem mnuOpcBindCalendar;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStripMenuItem mnuOpcSolicitarToken;
    }
}
