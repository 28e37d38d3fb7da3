namespace Comun.CloudClienteServidor.Interno
{
    partial class frmVersionEscritorio
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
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
            this.txtVersionActual = new Controles.MNCampo();
            this.btnActualizarEscritorio = new Controles.IxraLix.MNSplitButton();
            this.mnuVersiones = new System.Windows.Forms.ContextMenuStrip();
            this.txtCliente = new Controles.MNCampo();
            this.lblClientes = new Controles.LabelMN();
            this.pnlInfoClientes = new Controles.IxraLix.MNPanel();
            this.pnlInfoClientes.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtVersionActual
            // 
            this.txtVersionActual.AutoHideBorder = false;
            this.txtVersionActual.BackColor = System.Drawing.SystemColors.Window;
            this.txtVersionActual.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtVersionActual.ColumnasQueOcupa = 0;
            this.txtVersionActual.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtVersionActual.Enabled = false;
            this.txtVersionActual.Etiqueta = "Versión Actual";
            this.txtVersionActual.FilasQueOcupa = 0;
            this.txtVersionActual.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtVersionActual.Location = new System.Drawing.Point(4, 99);
            this.txtVersionActual.MaxLength = 0;
            this.txtVersionActual.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtVersionActual.Name = "txtVersionActual";
            this.txtVersionActual.Size = new System.Drawing.Size(302, 46);
            this.txtVersionActual.SoloLectura = false;
            this.txtVersionActual.TabIndex = 0;
            this.txtVersionActual.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtVersionActual.Valor = "";
            // 
            // btnActualizarEscritorio
            // 
            this.btnActualizarEscritorio.AllButtonAsSplitRegion = false;
            this.btnActualizarEscritorio.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnActualizarEscritorio.ContextMenuStrip = this.mnuVersiones;
            this.btnActualizarEscritorio.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnActualizarEscritorio.FlatAppearance.BorderSize = 0;
            this.btnActualizarEscritorio.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnActualizarEscritorio.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnActualizarEscritorio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnActualizarEscritorio.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnActualizarEscritorio.ForeColor = System.Drawing.Color.White;
            this.btnActualizarEscritorio.Image = null;
            this.btnActualizarEscritorio.Location = new System.Drawing.Point(4, 145);
            this.btnActualizarEscritorio.Name = "btnActualizarEscritorio";
            this.btnActualizarEscritorio.Size = new System.Drawing.Size(302, 46);
            this.btnActualizarEscritorio.SplitMenuStrip = this.mnuVersiones;
            this.btnActualizarEscritorio.TabIndex = 1;
            this.btnActualizarEscritorio.Text = "Cambiar Versión Actualizador a";
            this.btnActualizarEscritorio.UseVisualStyleBackColor = false;
            // 
            // mnuVersiones
            // 
            this.mnuVersiones.Name = "mnuVersiones";
            this.mnuVersiones.Size = new System.Drawing.Size(61, 4);
            // 
            // txtCliente
            // 
            this.txtCliente.AutoHideBorder = false;
            this.txtCliente.BackColor = System.Drawing.SystemColors.Window;
            this.txtCliente.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtCliente.ColumnasQueOcupa = 0;
            this.txtCliente.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtCliente.Enabled = false;
            this.txtCliente.Etiqueta = "Cliente";
            this.txtCliente.FilasQueOcupa = 0;
            this.txtCliente.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtCliente.Location = new System.Drawing.Point(4, 53);
            this.txtCliente.MaxLength = 0;
            this.txtCliente.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtCliente.Name = "txtCliente";
            this.txtCliente.Size = new System.Drawing.Size(302, 46);
            this.txtCliente.SoloLectura = false;
            this.txtCliente.TabIndex = 11;
            this.txtCliente.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtCliente.Valor = "";
            // 
            // lblClientes
            // 
            this.lblClientes.AutoSize = true;
            this.lblClientes.campoTipoFicherocli = null;
            this.lblClientes.LlaveEtiexcel = null;
            this.lblClientes.LlaveIni = null;
            this.lblClientes.Location = new System.Drawing.Point(3, 14);
            this.lblClientes.Name = "lblClientes";
            this.lblClientes.SeccionIni = null;
            this.lblClientes.Size = new System.Drawing.Size(0, 13);
            this.lblClientes.TabIndex = 12;
            this.lblClientes.TablaEtiexcel = null;
            // 
            // pnlInfoClientes
            // 
            this.pnlInfoClientes.BorderColor = System.Drawing.Color.Transparent;
            this.pnlInfoClientes.Controls.Add(this.lblClientes);
            this.pnlInfoClientes.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInfoClientes.Location = new System.Drawing.Point(4, 4);
            this.pnlInfoClientes.Name = "pnlInfoClientes";
            this.pnlInfoClientes.Size = new System.Drawing.Size(302, 49);
            this.pnlInfoClientes.TabIndex = 13;
            // 
            // frmVersionEscritorio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(310, 201);
            this.Controls.Add(this.btnActualizarEscritorio);
            this.Controls.Add(this.txtVersionActual);
            this.Controls.Add(this.txtCliente);
            this.Controls.Add(this.pnlInfoClientes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVersionEscritorio";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Actualizar versión de Escritorio";
            this.Load += new System.EventHandler(this.frmVersionEscritorio_Load);
            this.pnlInfoClientes.ResumeLayout(false);
            this.pnlInfoClientes.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.MNCampo txtVersionActual;
        private Controles.IxraLix.MNSplitButton btnActualizarEscritorio;
        private System.Windows.Forms.ContextMenuStrip mnuVersiones;
        private Controles.MNCampo txtCliente;
        private Controles.LabelMN lblClientes;
        private Controles.IxraLix.MNPanel pnlInfoClientes;
    }
}
