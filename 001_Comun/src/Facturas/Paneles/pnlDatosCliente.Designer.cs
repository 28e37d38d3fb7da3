namespace Comun.Facturas.Paneles
{
    partial class pnlDatosCliente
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

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.pnlCodPostalProvincia = new System.Windows.Forms.Panel();
            this.lblProvincia = new System.Windows.Forms.Label();
            this.txtProvincia = new System.Windows.Forms.ComboBox();
            this.lblCodPostal = new System.Windows.Forms.Label();
            this.txtCodPostal = new System.Windows.Forms.TextBox();
            this.pnlPoblacion = new System.Windows.Forms.Panel();
            this.lblPoblacion = new System.Windows.Forms.Label();
            this.txtPoblacion = new System.Windows.Forms.TextBox();
            this.pnlDireccion = new System.Windows.Forms.Panel();
            this.lblDireccion = new System.Windows.Forms.Label();
            this.txtDireccion = new System.Windows.Forms.TextBox();
            this.pnlNombreNif = new System.Windows.Forms.Panel();
            this.lblNIF = new System.Windows.Forms.Label();
            this.lblNombre = new System.Windows.Forms.Label();
            this.btnLetra = new System.Windows.Forms.Button();
            this.txtNIF = new System.Windows.Forms.TextBox();
            this.btnSeleccionCliente = new System.Windows.Forms.Button();
            this.txtNombre = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.pnlCodPostalProvincia.SuspendLayout();
            this.pnlPoblacion.SuspendLayout();
            this.pnlDireccion.SuspendLayout();
            this.pnlNombreNif.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCodPostalProvincia
            // 
            this.pnlCodPostalProvincia.Controls.Add(this.lblProvincia);
            this.pnlCodPostalProvincia.Controls.Add(this.txtProvincia);
            this.pnlCodPostalProvincia.Controls.Add(this.lblCodPostal);
            this.pnlCodPostalProvincia.Controls.Add(this.txtCodPostal);
            this.pnlCodPostalProvincia.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCodPostalProvincia.Enabled = false;
            this.pnlCodPostalProvincia.Location = new System.Drawing.Point(0, 105);
            this.pnlCodPostalProvincia.Name = "pnlCodPostalProvincia";
            this.pnlCodPostalProvincia.Size = new System.Drawing.Size(362, 35);
            this.pnlCodPostalProvincia.TabIndex = 3;
            // 
            // lblProvincia
            // 
            this.lblProvincia.AutoSize = true;
            this.lblProvincia.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.lblProvincia.Location = new System.Drawing.Point(85, 1);
            this.lblProvincia.Name = "lblProvincia";
            this.lblProvincia.Size = new System.Drawing.Size(44, 12);
            this.lblProvincia.TabIndex = 8;
            this.lblProvincia.Text = "Provincia";
            // 
            // txtProvincia
            // 
            this.txtProvincia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProvincia.FormattingEnabled = true;
            this.txtProvincia.Location = new System.Drawing.Point(87, 13);
            this.txtProvincia.MaxLength = 40;
            this.txtProvincia.Name = "txtProvincia";
            this.txtProvincia.Size = new System.Drawing.Size(266, 21);
            this.txtProvincia.TabIndex = 1;
            // 
            // lblCodPostal
            // 
            this.lblCodPostal.AutoSize = true;
            this.lblCodPostal.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.lblCodPostal.Location = new System.Drawing.Point(7, 1);
            this.lblCodPostal.Name = "lblCodPostal";
            this.lblCodPostal.Size = new System.Drawing.Size(53, 12);
            this.lblCodPostal.TabIndex = 6;
            this.lblCodPostal.Text = "Cód. Postal";
            // 
            // txtCodPostal
            // 
            this.txtCodPostal.Location = new System.Drawing.Point(9, 14);
            this.txtCodPostal.MaxLength = 10;
            this.txtCodPostal.Name = "txtCodPostal";
            this.txtCodPostal.Size = new System.Drawing.Size(71, 20);
            this.txtCodPostal.TabIndex = 0;
            this.txtCodPostal.TextChanged += new System.EventHandler(this.txtCodPostal_TextChanged);
            // 
            // pnlPoblacion
            // 
            this.pnlPoblacion.Controls.Add(this.lblPoblacion);
            this.pnlPoblacion.Controls.Add(this.txtPoblacion);
            this.pnlPoblacion.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPoblacion.Enabled = false;
            this.pnlPoblacion.Location = new System.Drawing.Point(0, 70);
            this.pnlPoblacion.Name = "pnlPoblacion";
            this.pnlPoblacion.Size = new System.Drawing.Size(362, 35);
            this.pnlPoblacion.TabIndex = 2;
            // 
            // lblPoblacion
            // 
            this.lblPoblacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPoblacion.AutoSize = true;
            this.lblPoblacion.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.lblPoblacion.Location = new System.Drawing.Point(7, 1);
            this.lblPoblacion.Name = "lblPoblacion";
            this.lblPoblacion.Size = new System.Drawing.Size(45, 12);
            this.lblPoblacion.TabIndex = 8;
            this.lblPoblacion.Text = "Población";
            // 
            // txtPoblacion
            // 
            this.txtPoblacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPoblacion.Location = new System.Drawing.Point(9, 14);
            this.txtPoblacion.MaxLength = 70;
            this.txtPoblacion.Name = "txtPoblacion";
            this.txtPoblacion.Size = new System.Drawing.Size(344, 20);
            this.txtPoblacion.TabIndex = 0;
            // 
            // pnlDireccion
            // 
            this.pnlDireccion.Controls.Add(this.lblDireccion);
            this.pnlDireccion.Controls.Add(this.txtDireccion);
            this.pnlDireccion.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDireccion.Enabled = false;
            this.pnlDireccion.Location = new System.Drawing.Point(0, 35);
            this.pnlDireccion.Name = "pnlDireccion";
            this.pnlDireccion.Size = new System.Drawing.Size(362, 35);
            this.pnlDireccion.TabIndex = 1;
            // 
            // lblDireccion
            // 
            this.lblDireccion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDireccion.AutoSize = true;
            this.lblDireccion.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.lblDireccion.Location = new System.Drawing.Point(7, 1);
            this.lblDireccion.Name = "lblDireccion";
            this.lblDireccion.Size = new System.Drawing.Size(44, 12);
            this.lblDireccion.TabIndex = 6;
            this.lblDireccion.Text = "Dirección";
            // 
            // txtDireccion
            // 
            this.txtDireccion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDireccion.Location = new System.Drawing.Point(9, 14);
            this.txtDireccion.MaxLength = 70;
            this.txtDireccion.Name = "txtDireccion";
            this.txtDireccion.Size = new System.Drawing.Size(344, 20);
            this.txtDireccion.TabIndex = 0;
            // 
            // pnlNombreNif
            // 
            this.pnlNombreNif.Controls.Add(this.lblNIF);
            this.pnlNombreNif.Controls.Add(this.lblNombre);
            this.pnlNombreNif.Controls.Add(this.btnLetra);
            this.pnlNombreNif.Controls.Add(this.txtNIF);
            this.pnlNombreNif.Controls.Add(this.btnSeleccionCliente);
            this.pnlNombreNif.Controls.Add(this.txtNombre);
            this.pnlNombreNif.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNombreNif.Location = new System.Drawing.Point(0, 0);
            this.pnlNombreNif.Name = "pnlNombreNif";
            this.pnlNombreNif.Size = new System.Drawing.Size(362, 35);
            this.pnlNombreNif.TabIndex = 0;
            // 
            // lblNIF
            // 
            this.lblNIF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNIF.AutoSize = true;
            this.lblNIF.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.lblNIF.Location = new System.Drawing.Point(241, 1);
            this.lblNIF.Name = "lblNIF";
            this.lblNIF.Size = new System.Drawing.Size(31, 12);
            this.lblNIF.TabIndex = 5;
            this.lblNIF.Text = "<NIF>";
            // 
            // lblNombre
            // 
            this.lblNombre.AutoSize = true;
            this.lblNombre.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.lblNombre.Location = new System.Drawing.Point(7, 1);
            this.lblNombre.Name = "lblNombre";
            this.lblNombre.Size = new System.Drawing.Size(38, 12);
            this.lblNombre.TabIndex = 4;
            this.lblNombre.Text = "Nombre";
            // 
            // btnLetra
            // 
            this.btnLetra.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLetra.Enabled = false;
            this.btnLetra.Location = new System.Drawing.Point(314, 12);
            this.btnLetra.Name = "btnLetra";
            this.btnLetra.Size = new System.Drawing.Size(39, 24);
            this.btnLetra.TabIndex = 3;
            this.btnLetra.Text = "&Letra";
            this.btnLetra.UseVisualStyleBackColor = true;
            this.btnLetra.Click += new System.EventHandler(this.btnLetra_Click);
            // 
            // txtNIF
            // 
            this.txtNIF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNIF.Enabled = false;
            this.txtNIF.Location = new System.Drawing.Point(242, 14);
            this.txtNIF.MaxLength = 20;
            this.txtNIF.Name = "txtNIF";
            this.txtNIF.Size = new System.Drawing.Size(69, 20);
            this.txtNIF.TabIndex = 2;
            // 
            // btnSeleccionCliente
            // 
            this.btnSeleccionCliente.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSeleccionCliente.Location = new System.Drawing.Point(205, 12);
            this.btnSeleccionCliente.Name = "btnSeleccionCliente";
            this.btnSeleccionCliente.Size = new System.Drawing.Size(30, 24);
            this.btnSeleccionCliente.TabIndex = 1;
            this.btnSeleccionCliente.Text = "...";
            this.btnSeleccionCliente.UseVisualStyleBackColor = true;
            this.btnSeleccionCliente.Click += new System.EventHandler(this.btnSeleccionCliente_Click);
            // 
            // txtNombre
            // 
            this.txtNombre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNombre.Location = new System.Drawing.Point(9, 14);
            this.txtNombre.MaxLength = 70;
            this.txtNombre.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.SelectionStart = 0;
            this.txtNombre.Size = new System.Drawing.Size(193, 20);
            this.txtNombre.TabIndex = 0;
            this.txtNombre.TextChanged += new System.EventHandler(this.txtNombre_TextChanged);
            // 
            // pnlDatosCliente
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlCodPostalProvincia);
            this.Controls.Add(this.pnlPoblacion);
            this.Controls.Add(this.pnlDireccion);
            this.Controls.Add(this.pnlNombreNif);
            this.Name = "pnlDatosCliente";
            this.Size = new System.Drawing.Size(362, 140);
            this.pnlCodPostalProvincia.ResumeLayout(false);
            this.pnlCodPostalProvincia.PerformLayout();
            this.pnlPoblacion.ResumeLayout(false);
            this.pnlPoblacion.PerformLayout();
            this.pnlDireccion.ResumeLayout(false);
            this.pnlDireccion.PerformLayout();
            this.pnlNombreNif.ResumeLayout(false);
            this.pnlNombreNif.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlCodPostalProvincia;
        private System.Windows.Forms.Panel pnlPoblacion;
        private System.Windows.Forms.Panel pnlDireccion;
        private System.Windows.Forms.Panel pnlNombreNif;
        private System.Windows.Forms.Button btnLetra;
        private System.Windows.Forms.TextBox txtNIF;
        private System.Windows.Forms.Button btnSeleccionCliente;
        private Controles.IxraLix.MNAutoCompleteTextbox txtNombre;
        private System.Windows.Forms.Label lblNombre;
        private System.Windows.Forms.Label lblNIF;
        private System.Windows.Forms.Label lblDireccion;
        private System.Windows.Forms.TextBox txtDireccion;
        private System.Windows.Forms.Label lblPoblacion;
        private System.Windows.Forms.TextBox txtPoblacion;
        private System.Windows.Forms.Label lblCodPostal;
        private System.Windows.Forms.TextBox txtCodPostal;
        private System.Windows.Forms.ComboBox txtProvincia;
        private System.Windows.Forms.Label lblProvincia;
    }
}
