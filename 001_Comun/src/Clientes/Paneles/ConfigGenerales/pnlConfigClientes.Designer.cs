namespace Comun.Clientes.Paneles.ConfigGenerales
{
    partial class pnlConfigClientes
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
            this.chkEsRealizadaCli = new System.Windows.Forms.CheckBox();
            this.btnActuPredefCli = new System.Windows.Forms.Button();
            this.txtActuPredefAltaFicha = new System.Windows.Forms.TextBox();
            this.label188 = new System.Windows.Forms.Label();
            this.chkCrearActuAltaFichaCli = new System.Windows.Forms.CheckBox();
            this.chkLineasCli = new System.Windows.Forms.CheckBox();
            this.btnPlantillaClientes = new System.Windows.Forms.Button();
            this.txtPlantillaCli = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlPlantillaCliente = new System.Windows.Forms.Panel();
            this.pnlLineasSombreadas = new System.Windows.Forms.Panel();
            this.pnlActuacionAltaCliente = new System.Windows.Forms.Panel();
            this.chkMostrarServicios = new System.Windows.Forms.CheckBox();
            this.pnlMostrarServicios = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.pnlPlantillaCliente.SuspendLayout();
            this.pnlLineasSombreadas.SuspendLayout();
            this.pnlActuacionAltaCliente.SuspendLayout();
            this.pnlMostrarServicios.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkEsRealizadaCli
            // 
            this.chkEsRealizadaCli.AutoSize = true;
            this.chkEsRealizadaCli.Enabled = false;
            this.chkEsRealizadaCli.Location = new System.Drawing.Point(42, 65);
            this.chkEsRealizadaCli.Name = "chkEsRealizadaCli";
            this.chkEsRealizadaCli.Size = new System.Drawing.Size(197, 17);
            this.chkEsRealizadaCli.TabIndex = 21;
            this.chkEsRealizadaCli.Text = "Dar marca de Realizada por defecto";
            this.chkEsRealizadaCli.UseVisualStyleBackColor = true;
            this.chkEsRealizadaCli.Visible = false;
            // 
            // btnActuPredefCli
            // 
            this.btnActuPredefCli.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnActuPredefCli.Location = new System.Drawing.Point(280, 39);
            this.btnActuPredefCli.Name = "btnActuPredefCli";
            this.btnActuPredefCli.Size = new System.Drawing.Size(27, 23);
            this.btnActuPredefCli.TabIndex = 20;
            this.btnActuPredefCli.Text = "...";
            this.btnActuPredefCli.UseVisualStyleBackColor = true;
            this.btnActuPredefCli.Visible = false;
            this.btnActuPredefCli.Click += new System.EventHandler(this.btnActuPredefCli_Click);
            // 
            // txtActuPredefAltaFicha
            // 
            this.txtActuPredefAltaFicha.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtActuPredefAltaFicha.Location = new System.Drawing.Point(42, 40);
            this.txtActuPredefAltaFicha.Name = "txtActuPredefAltaFicha";
            this.txtActuPredefAltaFicha.ReadOnly = true;
            this.txtActuPredefAltaFicha.Size = new System.Drawing.Size(234, 20);
            this.txtActuPredefAltaFicha.TabIndex = 19;
            this.txtActuPredefAltaFicha.Visible = false;
            // 
            // label188
            // 
            this.label188.AutoSize = true;
            this.label188.Location = new System.Drawing.Point(39, 24);
            this.label188.Name = "label188";
            this.label188.Size = new System.Drawing.Size(310, 13);
            this.label188.TabIndex = 22;
            this.label188.Text = "Predefine la actuación que se creará por defecto en el alta ficha\r\n";
            this.label188.Visible = false;
            // 
            // chkCrearActuAltaFichaCli
            // 
            this.chkCrearActuAltaFichaCli.AutoSize = true;
            this.chkCrearActuAltaFichaCli.Location = new System.Drawing.Point(16, 6);
            this.chkCrearActuAltaFichaCli.Name = "chkCrearActuAltaFichaCli";
            this.chkCrearActuAltaFichaCli.Size = new System.Drawing.Size(191, 17);
            this.chkCrearActuAltaFichaCli.TabIndex = 18;
            this.chkCrearActuAltaFichaCli.Text = "Crear actuación al dar de alta ficha";
            this.chkCrearActuAltaFichaCli.UseVisualStyleBackColor = true;
            this.chkCrearActuAltaFichaCli.Visible = false;
            this.chkCrearActuAltaFichaCli.CheckedChanged += new System.EventHandler(this.chkCrearActuAltaFichaCli_CheckedChanged);
            // 
            // chkLineasCli
            // 
            this.chkLineasCli.AutoSize = true;
            this.chkLineasCli.Location = new System.Drawing.Point(16, 6);
            this.chkLineasCli.Name = "chkLineasCli";
            this.chkLineasCli.Size = new System.Drawing.Size(215, 17);
            this.chkLineasCli.TabIndex = 17;
            this.chkLineasCli.Text = "Mostrar líneas sombreadas en las rejillas";
            this.chkLineasCli.UseVisualStyleBackColor = true;
            // 
            // btnPlantillaClientes
            // 
            this.btnPlantillaClientes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlantillaClientes.Location = new System.Drawing.Point(270, 22);
            this.btnPlantillaClientes.Name = "btnPlantillaClientes";
            this.btnPlantillaClientes.Size = new System.Drawing.Size(27, 23);
            this.btnPlantillaClientes.TabIndex = 15;
            this.btnPlantillaClientes.Text = "...";
            this.btnPlantillaClientes.UseVisualStyleBackColor = true;
            this.btnPlantillaClientes.Click += new System.EventHandler(this.btnPlantillaClientes_Click);
            // 
            // txtPlantillaCli
            // 
            this.txtPlantillaCli.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPlantillaCli.Location = new System.Drawing.Point(16, 23);
            this.txtPlantillaCli.Name = "txtPlantillaCli";
            this.txtPlantillaCli.ReadOnly = true;
            this.txtPlantillaCli.Size = new System.Drawing.Size(250, 20);
            this.txtPlantillaCli.TabIndex = 13;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(13, 7);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(327, 13);
            this.label28.TabIndex = 16;
            this.label28.Text = "Modelo de Plantilla que se usará para Imprimir la Carátula del Cliente";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(13, 8);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(52, 13);
            this.label27.TabIndex = 14;
            this.label27.Text = "Clientes";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label27);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(551, 28);
            this.panel1.TabIndex = 24;
            // 
            // pnlPlantillaCliente
            // 
            this.pnlPlantillaCliente.Controls.Add(this.btnPlantillaClientes);
            this.pnlPlantillaCliente.Controls.Add(this.txtPlantillaCli);
            this.pnlPlantillaCliente.Controls.Add(this.label28);
            this.pnlPlantillaCliente.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPlantillaCliente.Location = new System.Drawing.Point(0, 28);
            this.pnlPlantillaCliente.Name = "pnlPlantillaCliente";
            this.pnlPlantillaCliente.Size = new System.Drawing.Size(551, 49);
            this.pnlPlantillaCliente.TabIndex = 25;
            // 
            // pnlLineasSombreadas
            // 
            this.pnlLineasSombreadas.Controls.Add(this.chkLineasCli);
            this.pnlLineasSombreadas.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLineasSombreadas.Location = new System.Drawing.Point(0, 77);
            this.pnlLineasSombreadas.Name = "pnlLineasSombreadas";
            this.pnlLineasSombreadas.Size = new System.Drawing.Size(551, 25);
            this.pnlLineasSombreadas.TabIndex = 26;
            // 
            // pnlActuacionAltaCliente
            // 
            this.pnlActuacionAltaCliente.Controls.Add(this.chkCrearActuAltaFichaCli);
            this.pnlActuacionAltaCliente.Controls.Add(this.label188);
            this.pnlActuacionAltaCliente.Controls.Add(this.txtActuPredefAltaFicha);
            this.pnlActuacionAltaCliente.Controls.Add(this.btnActuPredefCli);
            this.pnlActuacionAltaCliente.Controls.Add(this.chkEsRealizadaCli);
            this.pnlActuacionAltaCliente.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlActuacionAltaCliente.Location = new System.Drawing.Point(0, 102);
            this.pnlActuacionAltaCliente.Name = "pnlActuacionAltaCliente";
            this.pnlActuacionAltaCliente.Size = new System.Drawing.Size(551, 85);
            this.pnlActuacionAltaCliente.TabIndex = 27;
            this.pnlActuacionAltaCliente.Visible = false;
            // 
            // chkMostrarServicios
            // 
            this.chkMostrarServicios.AutoSize = true;
            this.chkMostrarServicios.Location = new System.Drawing.Point(16, 6);
            this.chkMostrarServicios.Name = "chkMostrarServicios";
            this.chkMostrarServicios.Size = new System.Drawing.Size(163, 17);
            this.chkMostrarServicios.TabIndex = 23;
            this.chkMostrarServicios.Text = "Mostrar pestaña de Servicios";
            this.chkMostrarServicios.UseVisualStyleBackColor = true;
            // 
            // pnlMostrarServicios
            // 
            this.pnlMostrarServicios.Controls.Add(this.chkMostrarServicios);
            this.pnlMostrarServicios.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMostrarServicios.Location = new System.Drawing.Point(0, 187);
            this.pnlMostrarServicios.Name = "pnlMostrarServicios";
            this.pnlMostrarServicios.Size = new System.Drawing.Size(551, 25);
            this.pnlMostrarServicios.TabIndex = 29;
            // 
            // pnlConfigClientes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.pnlMostrarServicios);
            this.Controls.Add(this.pnlActuacionAltaCliente);
            this.Controls.Add(this.pnlLineasSombreadas);
            this.Controls.Add(this.pnlPlantillaCliente);
            this.Controls.Add(this.panel1);
            this.Name = "pnlConfigClientes";
            this.Size = new System.Drawing.Size(551, 275);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlPlantillaCliente.ResumeLayout(false);
            this.pnlPlantillaCliente.PerformLayout();
            this.pnlLineasSombreadas.ResumeLayout(false);
            this.pnlLineasSombreadas.PerformLayout();
            this.pnlActuacionAltaCliente.ResumeLayout(false);
            this.pnlActuacionAltaCliente.PerformLayout();
            this.pnlMostrarServicios.ResumeLayout(false);
            this.pnlMostrarServicios.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chkEsRealizadaCli;
        private System.Windows.Forms.Button btnActuPredefCli;
        private System.Windows.Forms.TextBox txtActuPredefAltaFicha;
        private System.Windows.Forms.Label label188;
        private System.Windows.Forms.CheckBox chkCrearActuAltaFichaCli;
        private System.Windows.Forms.CheckBox chkLineasCli;
        private System.Windows.Forms.Button btnPlantillaClientes;
        private System.Windows.Forms.TextBox txtPlantillaCli;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlPlantillaCliente;
        private System.Windows.Forms.Panel pnlLineasSombreadas;
        private System.Windows.Forms.Panel pnlActuacionAltaCliente;
        private System.Windows.Forms.CheckBox chkMostrarServicios;
        private System.Windows.Forms.Panel pnlMostrarServicios;
    }
}
