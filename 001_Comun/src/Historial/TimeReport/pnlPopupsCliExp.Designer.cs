namespace Comun.Historial.TimeReport
{
    partial class pnlPopupsCliExp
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
            this.pnlExpediente = new System.Windows.Forms.Panel();
            this.btnExpedientes = new System.Windows.Forms.Button();
            this.lblDescripcionExp = new Controles.LabelMN();
            this.popTxtDescripcionExp = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.pnlYearRefExp = new System.Windows.Forms.Panel();
            this.popTxtRefExp = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.lblRefExp = new Controles.LabelMN();
            this.lblYearExp = new Controles.LabelMN();
            this.popTxtYearExp = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.pnlExpCompleto = new System.Windows.Forms.Panel();
            this.pnlExpediente.SuspendLayout();
            this.pnlYearRefExp.SuspendLayout();
            this.pnlExpCompleto.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlExpediente
            // 
            this.pnlExpediente.AutoSize = true;
            this.pnlExpediente.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlExpediente.BackColor = System.Drawing.Color.White;
            this.pnlExpediente.Controls.Add(this.btnExpedientes);
            this.pnlExpediente.Controls.Add(this.lblDescripcionExp);
            this.pnlExpediente.Controls.Add(this.popTxtDescripcionExp);
            this.pnlExpediente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlExpediente.Location = new System.Drawing.Point(82, 0);
            this.pnlExpediente.Margin = new System.Windows.Forms.Padding(0);
            this.pnlExpediente.Name = "pnlExpediente";
            this.pnlExpediente.Size = new System.Drawing.Size(260, 39);
            this.pnlExpediente.TabIndex = 1;
            // 
            // btnExpedientes
            // 
            this.btnExpedientes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExpedientes.Location = new System.Drawing.Point(231, 13);
            this.btnExpedientes.Name = "btnExpedientes";
            this.btnExpedientes.Size = new System.Drawing.Size(24, 23);
            this.btnExpedientes.TabIndex = 1;
            this.btnExpedientes.Text = "...";
            this.btnExpedientes.UseVisualStyleBackColor = true;
            this.btnExpedientes.Click += new System.EventHandler(this.btnExpedientes_Click);
            // 
            // lblDescripcionExp
            // 
            this.lblDescripcionExp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescripcionExp.AutoSize = true;
            this.lblDescripcionExp.campoTipoFicherocli = null;
            this.lblDescripcionExp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblDescripcionExp.LlaveEtiexcel = null;
            this.lblDescripcionExp.LlaveIni = null;
            this.lblDescripcionExp.Location = new System.Drawing.Point(3, 0);
            this.lblDescripcionExp.Name = "lblDescripcionExp";
            this.lblDescripcionExp.SeccionIni = null;
            this.lblDescripcionExp.Size = new System.Drawing.Size(33, 13);
            this.lblDescripcionExp.TabIndex = 15;
            this.lblDescripcionExp.TablaEtiexcel = null;
            this.lblDescripcionExp.Text = "Ficha";
            // 
            // popTxtDescripcionExp
            // 
            this.popTxtDescripcionExp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.popTxtDescripcionExp.Location = new System.Drawing.Point(6, 16);
            this.popTxtDescripcionExp.MinimumSize = new System.Drawing.Size(0, 20);
            this.popTxtDescripcionExp.Name = "popTxtDescripcionExp";
            this.popTxtDescripcionExp.SelectionStart = 0;
            this.popTxtDescripcionExp.Size = new System.Drawing.Size(217, 20);
            this.popTxtDescripcionExp.TabIndex = 0;
            this.popTxtDescripcionExp.TextChanged += new System.EventHandler(this.popTxtDescripcionExp_TextChanged);
            this.popTxtDescripcionExp.ElementoSeleccionado += new Controles.IxraLix.MNAutoCompleteTextbox.ElementoSeleccionadoHandler(this.popTxtDescripcionExp_ElementoSeleccionado);
            this.popTxtDescripcionExp.Enter += new System.EventHandler(this.popTxtDescripcionExp_Enter);
            this.popTxtDescripcionExp.Leave += new System.EventHandler(this.popTxtDescripcionExp_Leave);
            // 
            // pnlYearRefExp
            // 
            this.pnlYearRefExp.Controls.Add(this.popTxtRefExp);
            this.pnlYearRefExp.Controls.Add(this.lblRefExp);
            this.pnlYearRefExp.Controls.Add(this.lblYearExp);
            this.pnlYearRefExp.Controls.Add(this.popTxtYearExp);
            this.pnlYearRefExp.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlYearRefExp.Location = new System.Drawing.Point(0, 0);
            this.pnlYearRefExp.Name = "pnlYearRefExp";
            this.pnlYearRefExp.Size = new System.Drawing.Size(82, 39);
            this.pnlYearRefExp.TabIndex = 0;
            this.pnlYearRefExp.Visible = false;
            // 
            // popTxtRefExp
            // 
            this.popTxtRefExp.Location = new System.Drawing.Point(44, 16);
            this.popTxtRefExp.MinimumSize = new System.Drawing.Size(0, 20);
            this.popTxtRefExp.Name = "popTxtRefExp";
            this.popTxtRefExp.SelectionStart = 0;
            this.popTxtRefExp.Size = new System.Drawing.Size(35, 20);
            this.popTxtRefExp.TabIndex = 1;
            this.popTxtRefExp.TextChanged += new System.EventHandler(this.popTxtRefExp_TextChanged);
            this.popTxtRefExp.Enter += new System.EventHandler(this.popTxtRefExp_Enter);
            this.popTxtRefExp.Leave += new System.EventHandler(this.popTxtRefExp_Leave);
            // 
            // lblRefExp
            // 
            this.lblRefExp.AutoSize = true;
            this.lblRefExp.campoTipoFicherocli = null;
            this.lblRefExp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblRefExp.LlaveEtiexcel = null;
            this.lblRefExp.LlaveIni = null;
            this.lblRefExp.Location = new System.Drawing.Point(41, 0);
            this.lblRefExp.Name = "lblRefExp";
            this.lblRefExp.SeccionIni = null;
            this.lblRefExp.Size = new System.Drawing.Size(32, 13);
            this.lblRefExp.TabIndex = 13;
            this.lblRefExp.TablaEtiexcel = null;
            this.lblRefExp.Text = "Num.";
            // 
            // lblYearExp
            // 
            this.lblYearExp.AutoSize = true;
            this.lblYearExp.campoTipoFicherocli = null;
            this.lblYearExp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblYearExp.LlaveEtiexcel = null;
            this.lblYearExp.LlaveIni = null;
            this.lblYearExp.Location = new System.Drawing.Point(3, 0);
            this.lblYearExp.Name = "lblYearExp";
            this.lblYearExp.SeccionIni = null;
            this.lblYearExp.Size = new System.Drawing.Size(26, 13);
            this.lblYearExp.TabIndex = 17;
            this.lblYearExp.TablaEtiexcel = null;
            this.lblYearExp.Text = "Año";
            // 
            // popTxtYearExp
            // 
            this.popTxtYearExp.Location = new System.Drawing.Point(6, 16);
            this.popTxtYearExp.MinimumSize = new System.Drawing.Size(0, 20);
            this.popTxtYearExp.Name = "popTxtYearExp";
            this.popTxtYearExp.SelectionStart = 0;
            this.popTxtYearExp.Size = new System.Drawing.Size(35, 20);
            this.popTxtYearExp.TabIndex = 0;
            this.popTxtYearExp.TextChanged += new System.EventHandler(this.popTxtYearExp_TextChanged);
            this.popTxtYearExp.Enter += new System.EventHandler(this.popTxtYearExp_Enter);
            this.popTxtYearExp.Leave += new System.EventHandler(this.popTxtYearExp_Leave);
            // 
            // pnlExpCompleto
            // 
            this.pnlExpCompleto.AutoSize = true;
            this.pnlExpCompleto.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlExpCompleto.Controls.Add(this.pnlExpediente);
            this.pnlExpCompleto.Controls.Add(this.pnlYearRefExp);
            this.pnlExpCompleto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlExpCompleto.Location = new System.Drawing.Point(0, 0);
            this.pnlExpCompleto.Name = "pnlExpCompleto";
            this.pnlExpCompleto.Size = new System.Drawing.Size(342, 39);
            this.pnlExpCompleto.TabIndex = 1;
            // 
            // pnlPopupsCliExp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlExpCompleto);
            this.Name = "pnlPopupsCliExp";
            this.Size = new System.Drawing.Size(342, 39);
            this.pnlExpediente.ResumeLayout(false);
            this.pnlExpediente.PerformLayout();
            this.pnlYearRefExp.ResumeLayout(false);
            this.pnlYearRefExp.PerformLayout();
            this.pnlExpCompleto.ResumeLayout(false);
            this.pnlExpCompleto.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controles.PopUp.PopUpTextBox txtBuscar;

        private System.Windows.Forms.Panel pnlExpediente;
        private Controles.LabelMN lblRefExp;
        private Controles.LabelMN lblDescripcionExp;
        private Controles.LabelMN lblYearExp;
        private System.Windows.Forms.Button btnExpedientes;
        private Controles.IxraLix.MNAutoCompleteTextbox popTxtRefExp;
        private Controles.IxraLix.MNAutoCompleteTextbox popTxtDescripcionExp;
        private Controles.IxraLix.MNAutoCompleteTextbox popTxtYearExp;
        private System.Windows.Forms.Panel pnlYearRefExp;
        private System.Windows.Forms.Panel pnlExpCompleto;
    }
}
