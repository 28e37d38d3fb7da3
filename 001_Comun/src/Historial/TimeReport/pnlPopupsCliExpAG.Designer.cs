namespace Comun.Historial.TimeReport
{
    partial class pnlPopupsCliExpAG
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
            this.pnlExpediente = new System.Windows.Forms.Panel();
            this.btnExpedientes = new System.Windows.Forms.Button();
            this.lblDescripcionExp = new Controles.LabelMN();
            this.popTxtDescripcionExp = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.lblRefExp = new Controles.LabelMN();
            this.popTxtRefExp = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.pnlYearRefExp = new System.Windows.Forms.Panel();
            this.lblYearExp = new Controles.LabelMN();
            this.popTxtYearExp = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.pnlCliente = new System.Windows.Forms.Panel();
            this.lblNomCliente = new Controles.LabelMN();
            this.btnClientes = new System.Windows.Forms.Button();
            this.popTxtNomCliente = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.pnlNumCli = new System.Windows.Forms.Panel();
            this.popTxtNumCliente = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.lblNumCliente = new Controles.LabelMN();
            this.pnlContenedor = new System.Windows.Forms.Panel();
            this.pnlMedio = new System.Windows.Forms.Panel();
            this.pnlExpediente.SuspendLayout();
            this.pnlYearRefExp.SuspendLayout();
            this.pnlCliente.SuspendLayout();
            this.pnlNumCli.SuspendLayout();
            this.pnlContenedor.SuspendLayout();
            this.pnlMedio.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlExpediente
            // 
            this.pnlExpediente.BackColor = System.Drawing.Color.White;
            this.pnlExpediente.Controls.Add(this.btnExpedientes);
            this.pnlExpediente.Controls.Add(this.lblDescripcionExp);
            this.pnlExpediente.Controls.Add(this.popTxtDescripcionExp);
            this.pnlExpediente.Location = new System.Drawing.Point(380, 0);
            this.pnlExpediente.Margin = new System.Windows.Forms.Padding(0);
            this.pnlExpediente.Name = "pnlExpediente";
            this.pnlExpediente.Size = new System.Drawing.Size(242, 53);
            this.pnlExpediente.TabIndex = 20;
            // 
            // btnExpedientes
            // 
            this.btnExpedientes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExpedientes.Location = new System.Drawing.Point(205, 25);
            this.btnExpedientes.Name = "btnExpedientes";
            this.btnExpedientes.Size = new System.Drawing.Size(24, 23);
            this.btnExpedientes.TabIndex = 18;
            this.btnExpedientes.Text = "...";
            this.btnExpedientes.UseVisualStyleBackColor = true;
            this.btnExpedientes.Click += new System.EventHandler(this.btnExpedientes_Click);
            // 
            // lblDescripcionExp
            // 
            this.lblDescripcionExp.AutoSize = true;
            this.lblDescripcionExp.LlaveEtiexcel = null;
            this.lblDescripcionExp.LlaveIni = null;
            this.lblDescripcionExp.Location = new System.Drawing.Point(3, 11);
            this.lblDescripcionExp.Name = "lblDescripcionExp";
            this.lblDescripcionExp.SeccionIni = null;
            this.lblDescripcionExp.Size = new System.Drawing.Size(60, 13);
            this.lblDescripcionExp.TabIndex = 15;
            this.lblDescripcionExp.TablaEtiexcel = null;
            this.lblDescripcionExp.Text = "Expediente";
            // 
            // popTxtDescripcionExp
            // 
            this.popTxtDescripcionExp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.popTxtDescripcionExp.Location = new System.Drawing.Point(4, 28);
            this.popTxtDescripcionExp.MinimumSize = new System.Drawing.Size(0, 20);
            this.popTxtDescripcionExp.Name = "popTxtDescripcionExp";
            this.popTxtDescripcionExp.SelectionStart = 0;
            this.popTxtDescripcionExp.Size = new System.Drawing.Size(195, 20);
            this.popTxtDescripcionExp.TabIndex = 17;
            this.popTxtDescripcionExp.TextChanged += new System.EventHandler(this.popTxtDescripcionExp_TextChanged);
            this.popTxtDescripcionExp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.popTxtDescripcionExp_KeyDown);
            this.popTxtDescripcionExp.Enter += new System.EventHandler(this.popTxtDescripcionExp_Enter);
            this.popTxtDescripcionExp.Leave += new System.EventHandler(this.popTxtDescripcionExp_Leave);
            // 
            // lblRefExp
            // 
            this.lblRefExp.AutoSize = true;
            this.lblRefExp.LlaveEtiexcel = null;
            this.lblRefExp.LlaveIni = null;
            this.lblRefExp.Location = new System.Drawing.Point(41, 12);
            this.lblRefExp.Name = "lblRefExp";
            this.lblRefExp.SeccionIni = null;
            this.lblRefExp.Size = new System.Drawing.Size(32, 13);
            this.lblRefExp.TabIndex = 13;
            this.lblRefExp.TablaEtiexcel = null;
            this.lblRefExp.Text = "Num.";
            // 
            // popTxtRefExp
            // 
            this.popTxtRefExp.Location = new System.Drawing.Point(44, 28);
            this.popTxtRefExp.MinimumSize = new System.Drawing.Size(0, 20);
            this.popTxtRefExp.Name = "popTxtRefExp";
            this.popTxtRefExp.SelectionStart = 0;
            this.popTxtRefExp.Size = new System.Drawing.Size(35, 20);
            this.popTxtRefExp.TabIndex = 16;
            this.popTxtRefExp.TextChanged += new System.EventHandler(this.popTxtRefExp_TextChanged);
            this.popTxtRefExp.Enter += new System.EventHandler(this.popTxtRefExp_Enter);
            this.popTxtRefExp.Leave += new System.EventHandler(this.popTxtRefExp_Leave);
            // 
            // pnlYearRefExp
            // 
            this.pnlYearRefExp.Controls.Add(this.popTxtRefExp);
            this.pnlYearRefExp.Controls.Add(this.lblRefExp);
            this.pnlYearRefExp.Controls.Add(this.lblYearExp);
            this.pnlYearRefExp.Controls.Add(this.popTxtYearExp);
            this.pnlYearRefExp.Location = new System.Drawing.Point(54, 0);
            this.pnlYearRefExp.Name = "pnlYearRefExp";
            this.pnlYearRefExp.Size = new System.Drawing.Size(82, 53);
            this.pnlYearRefExp.TabIndex = 19;
            // 
            // lblYearExp
            // 
            this.lblYearExp.AutoSize = true;
            this.lblYearExp.LlaveEtiexcel = null;
            this.lblYearExp.LlaveIni = null;
            this.lblYearExp.Location = new System.Drawing.Point(-1, 12);
            this.lblYearExp.Name = "lblYearExp";
            this.lblYearExp.SeccionIni = null;
            this.lblYearExp.Size = new System.Drawing.Size(26, 13);
            this.lblYearExp.TabIndex = 17;
            this.lblYearExp.TablaEtiexcel = null;
            this.lblYearExp.Text = "Año";
            // 
            // popTxtYearExp
            // 
            this.popTxtYearExp.Location = new System.Drawing.Point(2, 28);
            this.popTxtYearExp.MinimumSize = new System.Drawing.Size(0, 20);
            this.popTxtYearExp.Name = "popTxtYearExp";
            this.popTxtYearExp.SelectionStart = 0;
            this.popTxtYearExp.Size = new System.Drawing.Size(35, 20);
            this.popTxtYearExp.TabIndex = 15;
            this.popTxtYearExp.TextChanged += new System.EventHandler(this.popTxtYearExp_TextChanged);
            this.popTxtYearExp.Enter += new System.EventHandler(this.popTxtYearExp_Enter);
            this.popTxtYearExp.Leave += new System.EventHandler(this.popTxtYearExp_Leave);
            // 
            // pnlCliente
            // 
            this.pnlCliente.BackColor = System.Drawing.Color.White;
            this.pnlCliente.Controls.Add(this.lblNomCliente);
            this.pnlCliente.Controls.Add(this.btnClientes);
            this.pnlCliente.Controls.Add(this.popTxtNomCliente);
            this.pnlCliente.Location = new System.Drawing.Point(0, 0);
            this.pnlCliente.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCliente.Name = "pnlCliente";
            this.pnlCliente.Size = new System.Drawing.Size(242, 53);
            this.pnlCliente.TabIndex = 19;
            // 
            // lblNomCliente
            // 
            this.lblNomCliente.AutoSize = true;
            this.lblNomCliente.LlaveEtiexcel = null;
            this.lblNomCliente.LlaveIni = null;
            this.lblNomCliente.Location = new System.Drawing.Point(3, 11);
            this.lblNomCliente.Name = "lblNomCliente";
            this.lblNomCliente.SeccionIni = null;
            this.lblNomCliente.Size = new System.Drawing.Size(39, 13);
            this.lblNomCliente.TabIndex = 9;
            this.lblNomCliente.TablaEtiexcel = null;
            this.lblNomCliente.Text = "Cliente";
            // 
            // btnClientes
            // 
            this.btnClientes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClientes.Location = new System.Drawing.Point(205, 25);
            this.btnClientes.Name = "btnClientes";
            this.btnClientes.Size = new System.Drawing.Size(24, 23);
            this.btnClientes.TabIndex = 13;
            this.btnClientes.Text = "...";
            this.btnClientes.UseVisualStyleBackColor = true;
            this.btnClientes.Click += new System.EventHandler(this.btnClientes_Click);
            // 
            // popTxtNomCliente
            // 
            this.popTxtNomCliente.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.popTxtNomCliente.Location = new System.Drawing.Point(3, 28);
            this.popTxtNomCliente.MinimumSize = new System.Drawing.Size(0, 20);
            this.popTxtNomCliente.Name = "popTxtNomCliente";
            this.popTxtNomCliente.SelectionStart = 0;
            this.popTxtNomCliente.Size = new System.Drawing.Size(195, 20);
            this.popTxtNomCliente.TabIndex = 12;
            this.popTxtNomCliente.TextChanged += new System.EventHandler(this.popTxtNomCliente_TextChanged);
            this.popTxtNomCliente.Leave += new System.EventHandler(this.popTxtNomCliente_Leave);
            // 
            // pnlNumCli
            // 
            this.pnlNumCli.Controls.Add(this.popTxtNumCliente);
            this.pnlNumCli.Controls.Add(this.lblNumCliente);
            this.pnlNumCli.Location = new System.Drawing.Point(2, 0);
            this.pnlNumCli.Name = "pnlNumCli";
            this.pnlNumCli.Size = new System.Drawing.Size(50, 53);
            this.pnlNumCli.TabIndex = 18;
            // 
            // popTxtNumCliente
            // 
            this.popTxtNumCliente.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.popTxtNumCliente.Location = new System.Drawing.Point(3, 28);
            this.popTxtNumCliente.MinimumSize = new System.Drawing.Size(0, 20);
            this.popTxtNumCliente.Name = "popTxtNumCliente";
            this.popTxtNumCliente.SelectionStart = 0;
            this.popTxtNumCliente.Size = new System.Drawing.Size(40, 20);
            this.popTxtNumCliente.TabIndex = 14;
            this.popTxtNumCliente.TextChanged += new System.EventHandler(this.popTxtNumCliente_TextChanged);
            this.popTxtNumCliente.Leave += new System.EventHandler(this.popTxtNumCliente_Leave);
            // 
            // lblNumCliente
            // 
            this.lblNumCliente.AutoSize = true;
            this.lblNumCliente.LlaveEtiexcel = null;
            this.lblNumCliente.LlaveIni = null;
            this.lblNumCliente.Location = new System.Drawing.Point(0, 12);
            this.lblNumCliente.Name = "lblNumCliente";
            this.lblNumCliente.SeccionIni = null;
            this.lblNumCliente.Size = new System.Drawing.Size(32, 13);
            this.lblNumCliente.TabIndex = 7;
            this.lblNumCliente.TablaEtiexcel = null;
            this.lblNumCliente.Text = "Núm.";
            // 
            // pnlContenedor
            // 
            this.pnlContenedor.BackColor = System.Drawing.Color.White;
            this.pnlContenedor.Controls.Add(this.pnlMedio);
            this.pnlContenedor.Controls.Add(this.pnlExpediente);
            this.pnlContenedor.Controls.Add(this.pnlCliente);
            this.pnlContenedor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenedor.Location = new System.Drawing.Point(0, 0);
            this.pnlContenedor.Name = "pnlContenedor";
            this.pnlContenedor.Size = new System.Drawing.Size(622, 53);
            this.pnlContenedor.TabIndex = 19;
            // 
            // pnlMedio
            // 
            this.pnlMedio.Controls.Add(this.pnlYearRefExp);
            this.pnlMedio.Controls.Add(this.pnlNumCli);
            this.pnlMedio.Location = new System.Drawing.Point(242, 0);
            this.pnlMedio.Name = "pnlMedio";
            this.pnlMedio.Size = new System.Drawing.Size(138, 53);
            this.pnlMedio.TabIndex = 20;
            // 
            // pnlPopupsCliExpAG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContenedor);
            this.Name = "pnlPopupsCliExpAG";
            this.Size = new System.Drawing.Size(622, 53);
            this.Load += new System.EventHandler(this.pnlPopupsCliExpAG_Load);
            this.pnlExpediente.ResumeLayout(false);
            this.pnlExpediente.PerformLayout();
            this.pnlYearRefExp.ResumeLayout(false);
            this.pnlYearRefExp.PerformLayout();
            this.pnlCliente.ResumeLayout(false);
            this.pnlCliente.PerformLayout();
            this.pnlNumCli.ResumeLayout(false);
            this.pnlNumCli.PerformLayout();
            this.pnlContenedor.ResumeLayout(false);
            this.pnlMedio.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.PopUp.PopUpTextBox txtBuscar;
        private System.Windows.Forms.Panel pnlExpediente;
        private Controles.LabelMN lblRefExp;
        private Controles.LabelMN lblDescripcionExp;
        private Controles.LabelMN lblYearExp;
        private System.Windows.Forms.Panel pnlCliente;
        private Controles.LabelMN lblNumCliente;
        private Controles.LabelMN lblNomCliente;
        private Controles.IxraLix.MNAutoCompleteTextbox popTxtNumCliente;
        private Controles.IxraLix.MNAutoCompleteTextbox popTxtNomCliente;
        private System.Windows.Forms.Panel pnlContenedor;
        private System.Windows.Forms.Button btnExpedientes;
        private System.Windows.Forms.Button btnClientes;
        private Controles.IxraLix.MNAutoCompleteTextbox popTxtRefExp;
        private Controles.IxraLix.MNAutoCompleteTextbox popTxtDescripcionExp;
        private Controles.IxraLix.MNAutoCompleteTextbox popTxtYearExp;
        private System.Windows.Forms.Panel pnlYearRefExp;
        private System.Windows.Forms.Panel pnlNumCli;
        private System.Windows.Forms.Panel pnlMedio;
    }
}
