namespace Comun
{
    partial class RecordatoriosAutomaticos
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

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSeleccionarPlantillaWord = new System.Windows.Forms.Button();
            this.txtPlantillaWord = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.btnSeleccionarUsuario2 = new System.Windows.Forms.Button();
            this.txtRecordatorioCorreoUsuario2 = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.chkRecordatorioUsuario2 = new System.Windows.Forms.CheckBox();
            this.label27 = new System.Windows.Forms.Label();
            this.btnSeleccionarUsuario1 = new System.Windows.Forms.Button();
            this.txtRecordatorioCorreoUsuario1 = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.chkRecordatorioUsuario1 = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.btnPlantillaRecordatorioCorreo = new System.Windows.Forms.Button();
            this.txtRecordatorioCorreoCliente = new System.Windows.Forms.TextBox();
            this.lblEnviarCorreoCliente = new System.Windows.Forms.Label();
            this.chkRecordatorioCorreoCliente = new System.Windows.Forms.CheckBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnPlantillaRecordatorioWord = new System.Windows.Forms.Button();
            this.txtRecordatorioWordCliente = new System.Windows.Forms.TextBox();
            this.lblEnviarWordCliente = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.chkRecordatorioWordCliente = new System.Windows.Forms.CheckBox();
            this.lblIncluir = new System.Windows.Forms.Label();
            this.cbxIncluirWordCliente = new System.Windows.Forms.ComboBox();
            this.lblInformacion = new System.Windows.Forms.Label();
            this.pnlRecordatoriosClientes = new System.Windows.Forms.Panel();
            this.cbxAvisoCorreoCliente = new Controles.IxraLix.MNCheckedComboBoxEdit();
            this.pnlRecordatorioClientesWord = new System.Windows.Forms.Panel();
            this.cbxAvisoWordCliente = new Controles.IxraLix.MNCheckedComboBoxEdit();
            this.pnlRecordatorioUsuarios = new System.Windows.Forms.Panel();
            this.cbxAvisoCorreoUsuario1 = new Controles.IxraLix.MNCheckedComboBoxEdit();
            this.pnlRecordatorioUsusariosWord = new System.Windows.Forms.Panel();
            this.cbxAvisoCorreoUsuario2 = new Controles.IxraLix.MNCheckedComboBoxEdit();
            this.pnlMasOpciones = new System.Windows.Forms.Panel();
            this.btnMasOpciones = new Controles.IxraLix.DaltaVia_WinForms();
            this.lblMasOpciones = new System.Windows.Forms.Label();
            this.pnlRecordatorioUsuarioCorreo = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.chkRecordatorioCorreoUsuario = new System.Windows.Forms.CheckBox();
            this.pictureBox13 = new System.Windows.Forms.PictureBox();
            this.txtRecordatorioCorreoUsuario = new System.Windows.Forms.TextBox();
            this.btnRecordatorioCorreoUsuario = new System.Windows.Forms.Button();
            this.pictureBox14 = new System.Windows.Forms.PictureBox();
            this.cbxAvisoCorreoUsuario = new Controles.IxraLix.MNCheckedComboBoxEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.label21 = new System.Windows.Forms.Label();
            this.cbxAvisoSMSCliente = new Controles.IxraLix.MNCheckedComboBoxEdit();
            this.btnPlantillaRecordatorioSMS = new System.Windows.Forms.Button();
            this.txtRecordatorioSMSCliente = new System.Windows.Forms.TextBox();
            this.lblEnviarSmsCliente = new System.Windows.Forms.Label();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.chkRecordatorioSMSCliente = new System.Windows.Forms.CheckBox();
            this.pnlRecordatorioClientesSMS = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.pnlRecordatoriosClientes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAvisoCorreoCliente.Properties)).BeginInit();
            this.pnlRecordatorioClientesWord.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAvisoWordCliente.Properties)).BeginInit();
            this.pnlRecordatorioUsuarios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAvisoCorreoUsuario1.Properties)).BeginInit();
            this.pnlRecordatorioUsusariosWord.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAvisoCorreoUsuario2.Properties)).BeginInit();
            this.pnlMasOpciones.SuspendLayout();
            this.pnlRecordatorioUsuarioCorreo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAvisoCorreoUsuario.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAvisoSMSCliente.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.pnlRecordatorioClientesSMS.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSeleccionarPlantillaWord
            // 
            this.btnSeleccionarPlantillaWord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSeleccionarPlantillaWord.Location = new System.Drawing.Point(629, 23);
            this.btnSeleccionarPlantillaWord.Name = "btnSeleccionarPlantillaWord";
            this.btnSeleccionarPlantillaWord.Size = new System.Drawing.Size(24, 24);
            this.btnSeleccionarPlantillaWord.TabIndex = 7;
            this.btnSeleccionarPlantillaWord.Text = "...";
            this.btnSeleccionarPlantillaWord.UseVisualStyleBackColor = true;
            this.btnSeleccionarPlantillaWord.Click += new System.EventHandler(this.btnSeleccionarPlantillaWord_Click);
            // 
            // txtPlantillaWord
            // 
            this.txtPlantillaWord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPlantillaWord.BackColor = System.Drawing.SystemColors.Window;
            this.txtPlantillaWord.Location = new System.Drawing.Point(352, 25);
            this.txtPlantillaWord.Name = "txtPlantillaWord";
            this.txtPlantillaWord.ReadOnly = true;
            this.txtPlantillaWord.Size = new System.Drawing.Size(271, 20);
            this.txtPlantillaWord.TabIndex = 6;
            this.txtPlantillaWord.TabStop = false;
            this.txtPlantillaWord.TextChanged += new System.EventHandler(this.txtRecordatorioCorreoCliente_TextChanged);
            // 
            // label24
            // 
            this.label24.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(682, 9);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(33, 13);
            this.label24.TabIndex = 3;
            this.label24.Text = "Aviso";
            // 
            // btnSeleccionarUsuario2
            // 
            this.btnSeleccionarUsuario2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSeleccionarUsuario2.Location = new System.Drawing.Point(322, 23);
            this.btnSeleccionarUsuario2.Name = "btnSeleccionarUsuario2";
            this.btnSeleccionarUsuario2.Size = new System.Drawing.Size(24, 24);
            this.btnSeleccionarUsuario2.TabIndex = 5;
            this.btnSeleccionarUsuario2.Text = "...";
            this.btnSeleccionarUsuario2.UseVisualStyleBackColor = true;
            this.btnSeleccionarUsuario2.Click += new System.EventHandler(this.btnSeleccionarUsuario2_Click);
            // 
            // txtRecordatorioCorreoUsuario2
            // 
            this.txtRecordatorioCorreoUsuario2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRecordatorioCorreoUsuario2.BackColor = System.Drawing.SystemColors.Window;
            this.txtRecordatorioCorreoUsuario2.Location = new System.Drawing.Point(13, 25);
            this.txtRecordatorioCorreoUsuario2.Name = "txtRecordatorioCorreoUsuario2";
            this.txtRecordatorioCorreoUsuario2.ReadOnly = true;
            this.txtRecordatorioCorreoUsuario2.Size = new System.Drawing.Size(303, 20);
            this.txtRecordatorioCorreoUsuario2.TabIndex = 4;
            this.txtRecordatorioCorreoUsuario2.TabStop = false;
            this.txtRecordatorioCorreoUsuario2.TextChanged += new System.EventHandler(this.txtRecordatorioCorreoUsuario1_TextChanged);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(52, 9);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(392, 13);
            this.label25.TabIndex = 1;
            this.label25.Text = "Enviar recordatorio automático a los usuarios seleccionados con plantilla de Word";
            // 
            // chkRecordatorioUsuario2
            // 
            this.chkRecordatorioUsuario2.AutoSize = true;
            this.chkRecordatorioUsuario2.Location = new System.Drawing.Point(13, 9);
            this.chkRecordatorioUsuario2.Name = "chkRecordatorioUsuario2";
            this.chkRecordatorioUsuario2.Size = new System.Drawing.Size(15, 14);
            this.chkRecordatorioUsuario2.TabIndex = 0;
            this.chkRecordatorioUsuario2.UseVisualStyleBackColor = true;
            this.chkRecordatorioUsuario2.CheckedChanged += new System.EventHandler(this.chkRecordatorioUsuario2_CheckedChanged);
            // 
            // label27
            // 
            this.label27.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(682, 9);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(33, 13);
            this.label27.TabIndex = 2;
            this.label27.Text = "Aviso";
            // 
            // btnSeleccionarUsuario1
            // 
            this.btnSeleccionarUsuario1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSeleccionarUsuario1.Location = new System.Drawing.Point(629, 23);
            this.btnSeleccionarUsuario1.Name = "btnSeleccionarUsuario1";
            this.btnSeleccionarUsuario1.Size = new System.Drawing.Size(24, 24);
            this.btnSeleccionarUsuario1.TabIndex = 4;
            this.btnSeleccionarUsuario1.Text = "...";
            this.btnSeleccionarUsuario1.UseVisualStyleBackColor = true;
            this.btnSeleccionarUsuario1.Click += new System.EventHandler(this.btnSeleccionarUsuario1_Click);
            // 
            // txtRecordatorioCorreoUsuario1
            // 
            this.txtRecordatorioCorreoUsuario1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRecordatorioCorreoUsuario1.BackColor = System.Drawing.SystemColors.Window;
            this.txtRecordatorioCorreoUsuario1.Location = new System.Drawing.Point(13, 25);
            this.txtRecordatorioCorreoUsuario1.Name = "txtRecordatorioCorreoUsuario1";
            this.txtRecordatorioCorreoUsuario1.ReadOnly = true;
            this.txtRecordatorioCorreoUsuario1.Size = new System.Drawing.Size(610, 20);
            this.txtRecordatorioCorreoUsuario1.TabIndex = 3;
            this.txtRecordatorioCorreoUsuario1.TabStop = false;
            this.txtRecordatorioCorreoUsuario1.TextChanged += new System.EventHandler(this.txtRecordatorioCorreoUsuario1_TextChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(52, 9);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(483, 13);
            this.label28.TabIndex = 1;
            this.label28.Text = "Enviar recordatorio automático al cliente con Asunto: Recordatorio actuación y dat" +
    "os de la actuación";
            // 
            // chkRecordatorioUsuario1
            // 
            this.chkRecordatorioUsuario1.AutoSize = true;
            this.chkRecordatorioUsuario1.Location = new System.Drawing.Point(13, 9);
            this.chkRecordatorioUsuario1.Name = "chkRecordatorioUsuario1";
            this.chkRecordatorioUsuario1.Size = new System.Drawing.Size(15, 14);
            this.chkRecordatorioUsuario1.TabIndex = 0;
            this.chkRecordatorioUsuario1.UseVisualStyleBackColor = true;
            this.chkRecordatorioUsuario1.CheckedChanged += new System.EventHandler(this.chkRecordatorioUsuario1_CheckedChanged);
            // 
            // label20
            // 
            this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(682, 38);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(33, 13);
            this.label20.TabIndex = 3;
            this.label20.Text = "Aviso";
            // 
            // btnPlantillaRecordatorioCorreo
            // 
            this.btnPlantillaRecordatorioCorreo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlantillaRecordatorioCorreo.Location = new System.Drawing.Point(629, 51);
            this.btnPlantillaRecordatorioCorreo.Name = "btnPlantillaRecordatorioCorreo";
            this.btnPlantillaRecordatorioCorreo.Size = new System.Drawing.Size(24, 26);
            this.btnPlantillaRecordatorioCorreo.TabIndex = 5;
            this.btnPlantillaRecordatorioCorreo.Text = "...";
            this.btnPlantillaRecordatorioCorreo.UseVisualStyleBackColor = true;
            this.btnPlantillaRecordatorioCorreo.Click += new System.EventHandler(this.btnPlantillaRecordatorioCorreo_Click);
            // 
            // txtRecordatorioCorreoCliente
            // 
            this.txtRecordatorioCorreoCliente.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRecordatorioCorreoCliente.BackColor = System.Drawing.SystemColors.Window;
            this.txtRecordatorioCorreoCliente.Location = new System.Drawing.Point(13, 54);
            this.txtRecordatorioCorreoCliente.Name = "txtRecordatorioCorreoCliente";
            this.txtRecordatorioCorreoCliente.ReadOnly = true;
            this.txtRecordatorioCorreoCliente.Size = new System.Drawing.Size(610, 20);
            this.txtRecordatorioCorreoCliente.TabIndex = 4;
            this.txtRecordatorioCorreoCliente.TabStop = false;
            this.txtRecordatorioCorreoCliente.TextChanged += new System.EventHandler(this.txtRecordatorioCorreoCliente_TextChanged);
            // 
            // lblEnviarCorreoCliente
            // 
            this.lblEnviarCorreoCliente.AutoSize = true;
            this.lblEnviarCorreoCliente.Location = new System.Drawing.Point(52, 38);
            this.lblEnviarCorreoCliente.Name = "lblEnviarCorreoCliente";
            this.lblEnviarCorreoCliente.Size = new System.Drawing.Size(247, 13);
            this.lblEnviarCorreoCliente.TabIndex = 2;
            this.lblEnviarCorreoCliente.Text = "Enviar recordatorio automático por correo al cliente";
            // 
            // chkRecordatorioCorreoCliente
            // 
            this.chkRecordatorioCorreoCliente.AutoSize = true;
            this.chkRecordatorioCorreoCliente.Location = new System.Drawing.Point(13, 38);
            this.chkRecordatorioCorreoCliente.Name = "chkRecordatorioCorreoCliente";
            this.chkRecordatorioCorreoCliente.Size = new System.Drawing.Size(15, 14);
            this.chkRecordatorioCorreoCliente.TabIndex = 1;
            this.chkRecordatorioCorreoCliente.UseVisualStyleBackColor = true;
            this.chkRecordatorioCorreoCliente.CheckedChanged += new System.EventHandler(this.chkRecordatorioCorreoCliente_CheckedChanged);
            // 
            // pictureBox7
            // 
            this.pictureBox7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox7.BackgroundImage = global::Comun.Properties.Resources.Aviso;
            this.pictureBox7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox7.Location = new System.Drawing.Point(659, 5);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(20, 20);
            this.pictureBox7.TabIndex = 71;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox8
            // 
            this.pictureBox8.BackgroundImage = global::Comun.Properties.Resources.correo_ficha;
            this.pictureBox8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox8.Location = new System.Drawing.Point(29, 4);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(20, 20);
            this.pictureBox8.TabIndex = 65;
            this.pictureBox8.TabStop = false;
            // 
            // pictureBox9
            // 
            this.pictureBox9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox9.BackgroundImage = global::Comun.Properties.Resources.Aviso;
            this.pictureBox9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox9.Location = new System.Drawing.Point(659, 5);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(20, 20);
            this.pictureBox9.TabIndex = 63;
            this.pictureBox9.TabStop = false;
            // 
            // pictureBox10
            // 
            this.pictureBox10.BackgroundImage = global::Comun.Properties.Resources.correo_ficha;
            this.pictureBox10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox10.Location = new System.Drawing.Point(29, 4);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(20, 20);
            this.pictureBox10.TabIndex = 57;
            this.pictureBox10.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox3.BackgroundImage = global::Comun.Properties.Resources.Aviso;
            this.pictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox3.Location = new System.Drawing.Point(659, 34);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(20, 20);
            this.pictureBox3.TabIndex = 46;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = global::Comun.Properties.Resources.correo_ficha;
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox2.Location = new System.Drawing.Point(29, 33);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(20, 20);
            this.pictureBox2.TabIndex = 40;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackgroundImage = global::Comun.Properties.Resources.Aviso;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Location = new System.Drawing.Point(659, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 20);
            this.pictureBox1.TabIndex = 83;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(682, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Aviso";
            // 
            // btnPlantillaRecordatorioWord
            // 
            this.btnPlantillaRecordatorioWord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlantillaRecordatorioWord.Location = new System.Drawing.Point(508, 23);
            this.btnPlantillaRecordatorioWord.Name = "btnPlantillaRecordatorioWord";
            this.btnPlantillaRecordatorioWord.Size = new System.Drawing.Size(24, 24);
            this.btnPlantillaRecordatorioWord.TabIndex = 5;
            this.btnPlantillaRecordatorioWord.Text = "...";
            this.btnPlantillaRecordatorioWord.UseVisualStyleBackColor = true;
            this.btnPlantillaRecordatorioWord.Click += new System.EventHandler(this.btnPlantillaRecordatorioWord_Click);
            // 
            // txtRecordatorioWordCliente
            // 
            this.txtRecordatorioWordCliente.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRecordatorioWordCliente.BackColor = System.Drawing.SystemColors.Window;
            this.txtRecordatorioWordCliente.Location = new System.Drawing.Point(13, 25);
            this.txtRecordatorioWordCliente.Name = "txtRecordatorioWordCliente";
            this.txtRecordatorioWordCliente.ReadOnly = true;
            this.txtRecordatorioWordCliente.Size = new System.Drawing.Size(489, 20);
            this.txtRecordatorioWordCliente.TabIndex = 4;
            this.txtRecordatorioWordCliente.TabStop = false;
            this.txtRecordatorioWordCliente.TextChanged += new System.EventHandler(this.txtRecordatorioCorreoCliente_TextChanged);
            // 
            // lblEnviarWordCliente
            // 
            this.lblEnviarWordCliente.AutoSize = true;
            this.lblEnviarWordCliente.Location = new System.Drawing.Point(52, 9);
            this.lblEnviarWordCliente.Name = "lblEnviarWordCliente";
            this.lblEnviarWordCliente.Size = new System.Drawing.Size(299, 13);
            this.lblEnviarWordCliente.TabIndex = 1;
            this.lblEnviarWordCliente.Text = "Enviar recordatorio automático al cliente con plantilla de Word";
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackgroundImage = global::Comun.Properties.Resources.word;
            this.pictureBox4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox4.Location = new System.Drawing.Point(29, 4);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(20, 20);
            this.pictureBox4.TabIndex = 77;
            this.pictureBox4.TabStop = false;
            // 
            // chkRecordatorioWordCliente
            // 
            this.chkRecordatorioWordCliente.AutoSize = true;
            this.chkRecordatorioWordCliente.Location = new System.Drawing.Point(13, 9);
            this.chkRecordatorioWordCliente.Name = "chkRecordatorioWordCliente";
            this.chkRecordatorioWordCliente.Size = new System.Drawing.Size(15, 14);
            this.chkRecordatorioWordCliente.TabIndex = 0;
            this.chkRecordatorioWordCliente.UseVisualStyleBackColor = true;
            this.chkRecordatorioWordCliente.CheckedChanged += new System.EventHandler(this.chkRecordatorioWordCliente_CheckedChanged);
            // 
            // lblIncluir
            // 
            this.lblIncluir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblIncluir.AutoSize = true;
            this.lblIncluir.Location = new System.Drawing.Point(538, 8);
            this.lblIncluir.Name = "lblIncluir";
            this.lblIncluir.Size = new System.Drawing.Size(35, 13);
            this.lblIncluir.TabIndex = 2;
            this.lblIncluir.Text = "Incluir";
            // 
            // cbxIncluirWordCliente
            // 
            this.cbxIncluirWordCliente.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxIncluirWordCliente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxIncluirWordCliente.FormattingEnabled = true;
            this.cbxIncluirWordCliente.Location = new System.Drawing.Point(538, 25);
            this.cbxIncluirWordCliente.Name = "cbxIncluirWordCliente";
            this.cbxIncluirWordCliente.Size = new System.Drawing.Size(115, 21);
            this.cbxIncluirWordCliente.TabIndex = 6;
            // 
            // lblInformacion
            // 
            this.lblInformacion.AutoSize = true;
            this.lblInformacion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInformacion.Location = new System.Drawing.Point(10, 10);
            this.lblInformacion.Name = "lblInformacion";
            this.lblInformacion.Size = new System.Drawing.Size(597, 13);
            this.lblInformacion.TabIndex = 0;
            this.lblInformacion.Text = "Los recordatorios se enviarán por correo desde la cuenta predeterminada que se co" +
    "nfigura desde el Control de Recordatorios";
            // 
            // pnlRecordatoriosClientes
            // 
            this.pnlRecordatoriosClientes.Controls.Add(this.lblInformacion);
            this.pnlRecordatoriosClientes.Controls.Add(this.chkRecordatorioCorreoCliente);
            this.pnlRecordatoriosClientes.Controls.Add(this.pictureBox2);
            this.pnlRecordatoriosClientes.Controls.Add(this.lblEnviarCorreoCliente);
            this.pnlRecordatoriosClientes.Controls.Add(this.txtRecordatorioCorreoCliente);
            this.pnlRecordatoriosClientes.Controls.Add(this.btnPlantillaRecordatorioCorreo);
            this.pnlRecordatoriosClientes.Controls.Add(this.cbxAvisoCorreoCliente);
            this.pnlRecordatoriosClientes.Controls.Add(this.label20);
            this.pnlRecordatoriosClientes.Controls.Add(this.pictureBox3);
            this.pnlRecordatoriosClientes.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRecordatoriosClientes.Location = new System.Drawing.Point(0, 0);
            this.pnlRecordatoriosClientes.Name = "pnlRecordatoriosClientes";
            this.pnlRecordatoriosClientes.Size = new System.Drawing.Size(795, 76);
            this.pnlRecordatoriosClientes.TabIndex = 0;
            // 
            // cbxAvisoCorreoCliente
            // 
            this.cbxAvisoCorreoCliente.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxAvisoCorreoCliente.BorderColor = System.Drawing.Color.Black;
            this.cbxAvisoCorreoCliente.EditValue = "";
            this.cbxAvisoCorreoCliente.Location = new System.Drawing.Point(659, 54);
            this.cbxAvisoCorreoCliente.Name = "cbxAvisoCorreoCliente";
            this.cbxAvisoCorreoCliente.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxAvisoCorreoCliente.Properties.PopupSizeable = false;
            this.cbxAvisoCorreoCliente.Properties.ShowButtons = false;
            this.cbxAvisoCorreoCliente.Properties.ShowPopupCloseButton = false;
            this.cbxAvisoCorreoCliente.Size = new System.Drawing.Size(121, 20);
            this.cbxAvisoCorreoCliente.TabIndex = 6;
            // 
            // pnlRecordatorioClientesWord
            // 
            this.pnlRecordatorioClientesWord.Controls.Add(this.lblIncluir);
            this.pnlRecordatorioClientesWord.Controls.Add(this.chkRecordatorioWordCliente);
            this.pnlRecordatorioClientesWord.Controls.Add(this.cbxIncluirWordCliente);
            this.pnlRecordatorioClientesWord.Controls.Add(this.pictureBox4);
            this.pnlRecordatorioClientesWord.Controls.Add(this.pictureBox1);
            this.pnlRecordatorioClientesWord.Controls.Add(this.lblEnviarWordCliente);
            this.pnlRecordatorioClientesWord.Controls.Add(this.label1);
            this.pnlRecordatorioClientesWord.Controls.Add(this.txtRecordatorioWordCliente);
            this.pnlRecordatorioClientesWord.Controls.Add(this.cbxAvisoWordCliente);
            this.pnlRecordatorioClientesWord.Controls.Add(this.btnPlantillaRecordatorioWord);
            this.pnlRecordatorioClientesWord.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRecordatorioClientesWord.Location = new System.Drawing.Point(0, 129);
            this.pnlRecordatorioClientesWord.Name = "pnlRecordatorioClientesWord";
            this.pnlRecordatorioClientesWord.Size = new System.Drawing.Size(795, 52);
            this.pnlRecordatorioClientesWord.TabIndex = 1;
            // 
            // cbxAvisoWordCliente
            // 
            this.cbxAvisoWordCliente.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxAvisoWordCliente.BorderColor = System.Drawing.Color.Black;
            this.cbxAvisoWordCliente.EditValue = "";
            this.cbxAvisoWordCliente.Location = new System.Drawing.Point(659, 25);
            this.cbxAvisoWordCliente.Name = "cbxAvisoWordCliente";
            this.cbxAvisoWordCliente.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxAvisoWordCliente.Properties.PopupSizeable = false;
            this.cbxAvisoWordCliente.Properties.ShowButtons = false;
            this.cbxAvisoWordCliente.Properties.ShowPopupCloseButton = false;
            this.cbxAvisoWordCliente.Size = new System.Drawing.Size(121, 20);
            this.cbxAvisoWordCliente.TabIndex = 7;
            // 
            // pnlRecordatorioUsuarios
            // 
            this.pnlRecordatorioUsuarios.Controls.Add(this.chkRecordatorioUsuario1);
            this.pnlRecordatorioUsuarios.Controls.Add(this.pictureBox10);
            this.pnlRecordatorioUsuarios.Controls.Add(this.label28);
            this.pnlRecordatorioUsuarios.Controls.Add(this.txtRecordatorioCorreoUsuario1);
            this.pnlRecordatorioUsuarios.Controls.Add(this.btnSeleccionarUsuario1);
            this.pnlRecordatorioUsuarios.Controls.Add(this.cbxAvisoCorreoUsuario1);
            this.pnlRecordatorioUsuarios.Controls.Add(this.label27);
            this.pnlRecordatorioUsuarios.Controls.Add(this.pictureBox9);
            this.pnlRecordatorioUsuarios.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRecordatorioUsuarios.Location = new System.Drawing.Point(0, 235);
            this.pnlRecordatorioUsuarios.Name = "pnlRecordatorioUsuarios";
            this.pnlRecordatorioUsuarios.Size = new System.Drawing.Size(795, 52);
            this.pnlRecordatorioUsuarios.TabIndex = 2;
            // 
            // cbxAvisoCorreoUsuario1
            // 
            this.cbxAvisoCorreoUsuario1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxAvisoCorreoUsuario1.BorderColor = System.Drawing.Color.Black;
            this.cbxAvisoCorreoUsuario1.EditValue = "";
            this.cbxAvisoCorreoUsuario1.Location = new System.Drawing.Point(659, 25);
            this.cbxAvisoCorreoUsuario1.Name = "cbxAvisoCorreoUsuario1";
            this.cbxAvisoCorreoUsuario1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxAvisoCorreoUsuario1.Properties.PopupSizeable = false;
            this.cbxAvisoCorreoUsuario1.Properties.ShowButtons = false;
            this.cbxAvisoCorreoUsuario1.Properties.ShowPopupCloseButton = false;
            this.cbxAvisoCorreoUsuario1.Size = new System.Drawing.Size(121, 20);
            this.cbxAvisoCorreoUsuario1.TabIndex = 5;
            // 
            // pnlRecordatorioUsusariosWord
            // 
            this.pnlRecordatorioUsusariosWord.Controls.Add(this.label25);
            this.pnlRecordatorioUsusariosWord.Controls.Add(this.chkRecordatorioUsuario2);
            this.pnlRecordatorioUsusariosWord.Controls.Add(this.pictureBox8);
            this.pnlRecordatorioUsusariosWord.Controls.Add(this.btnSeleccionarPlantillaWord);
            this.pnlRecordatorioUsusariosWord.Controls.Add(this.txtRecordatorioCorreoUsuario2);
            this.pnlRecordatorioUsusariosWord.Controls.Add(this.txtPlantillaWord);
            this.pnlRecordatorioUsusariosWord.Controls.Add(this.btnSeleccionarUsuario2);
            this.pnlRecordatorioUsusariosWord.Controls.Add(this.pictureBox7);
            this.pnlRecordatorioUsusariosWord.Controls.Add(this.cbxAvisoCorreoUsuario2);
            this.pnlRecordatorioUsusariosWord.Controls.Add(this.label24);
            this.pnlRecordatorioUsusariosWord.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRecordatorioUsusariosWord.Location = new System.Drawing.Point(0, 287);
            this.pnlRecordatorioUsusariosWord.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.pnlRecordatorioUsusariosWord.Name = "pnlRecordatorioUsusariosWord";
            this.pnlRecordatorioUsusariosWord.Size = new System.Drawing.Size(795, 54);
            this.pnlRecordatorioUsusariosWord.TabIndex = 3;
            // 
            // cbxAvisoCorreoUsuario2
            // 
            this.cbxAvisoCorreoUsuario2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxAvisoCorreoUsuario2.BorderColor = System.Drawing.Color.Black;
            this.cbxAvisoCorreoUsuario2.EditValue = "";
            this.cbxAvisoCorreoUsuario2.Location = new System.Drawing.Point(659, 25);
            this.cbxAvisoCorreoUsuario2.Name = "cbxAvisoCorreoUsuario2";
            this.cbxAvisoCorreoUsuario2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxAvisoCorreoUsuario2.Properties.PopupSizeable = false;
            this.cbxAvisoCorreoUsuario2.Properties.ShowButtons = false;
            this.cbxAvisoCorreoUsuario2.Properties.ShowPopupCloseButton = false;
            this.cbxAvisoCorreoUsuario2.Size = new System.Drawing.Size(121, 20);
            this.cbxAvisoCorreoUsuario2.TabIndex = 8;
            // 
            // pnlMasOpciones
            // 
            this.pnlMasOpciones.Controls.Add(this.btnMasOpciones);
            this.pnlMasOpciones.Controls.Add(this.lblMasOpciones);
            this.pnlMasOpciones.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMasOpciones.Location = new System.Drawing.Point(0, 341);
            this.pnlMasOpciones.Name = "pnlMasOpciones";
            this.pnlMasOpciones.Size = new System.Drawing.Size(795, 22);
            this.pnlMasOpciones.TabIndex = 4;
            this.pnlMasOpciones.Visible = false;
            // 
            // btnMasOpciones
            // 
            this.btnMasOpciones.BackColor = System.Drawing.Color.White;
            this.btnMasOpciones.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnMasOpciones.EstiloSeleccionable = false;
            this.btnMasOpciones.FlatAppearance.BorderSize = 0;
            this.btnMasOpciones.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnMasOpciones.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnMasOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMasOpciones.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMasOpciones.ForeColor = System.Drawing.Color.White;
            this.btnMasOpciones.Image = global::Comun.Properties.Resources.flecha_abajo_2;
            this.btnMasOpciones.Location = new System.Drawing.Point(13, 1);
            this.btnMasOpciones.Name = "btnMasOpciones";
            this.btnMasOpciones.Size = new System.Drawing.Size(26, 17);
            this.btnMasOpciones.TabIndex = 1;
            this.btnMasOpciones.UseVisualStyleBackColor = false;
            this.btnMasOpciones.Click += new System.EventHandler(this.lblMasOpciones_Click);
            // 
            // lblMasOpciones
            // 
            this.lblMasOpciones.AutoSize = true;
            this.lblMasOpciones.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lblMasOpciones.Location = new System.Drawing.Point(26, 1);
            this.lblMasOpciones.Name = "lblMasOpciones";
            this.lblMasOpciones.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblMasOpciones.Size = new System.Drawing.Size(105, 17);
            this.lblMasOpciones.TabIndex = 0;
            this.lblMasOpciones.Text = "Más opciones";
            this.lblMasOpciones.Click += new System.EventHandler(this.lblMasOpciones_Click);
            // 
            // pnlRecordatorioUsuarioCorreo
            // 
            this.pnlRecordatorioUsuarioCorreo.Controls.Add(this.label2);
            this.pnlRecordatorioUsuarioCorreo.Controls.Add(this.chkRecordatorioCorreoUsuario);
            this.pnlRecordatorioUsuarioCorreo.Controls.Add(this.pictureBox13);
            this.pnlRecordatorioUsuarioCorreo.Controls.Add(this.txtRecordatorioCorreoUsuario);
            this.pnlRecordatorioUsuarioCorreo.Controls.Add(this.btnRecordatorioCorreoUsuario);
            this.pnlRecordatorioUsuarioCorreo.Controls.Add(this.pictureBox14);
            this.pnlRecordatorioUsuarioCorreo.Controls.Add(this.cbxAvisoCorreoUsuario);
            this.pnlRecordatorioUsuarioCorreo.Controls.Add(this.label4);
            this.pnlRecordatorioUsuarioCorreo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRecordatorioUsuarioCorreo.Location = new System.Drawing.Point(0, 181);
            this.pnlRecordatorioUsuarioCorreo.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.pnlRecordatorioUsuarioCorreo.Name = "pnlRecordatorioUsuarioCorreo";
            this.pnlRecordatorioUsuarioCorreo.Size = new System.Drawing.Size(795, 54);
            this.pnlRecordatorioUsuarioCorreo.TabIndex = 76;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(52, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(326, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Enviar recordatorio automático por correo al usuario de la actuación";
            // 
            // chkRecordatorioCorreoUsuario
            // 
            this.chkRecordatorioCorreoUsuario.AutoSize = true;
            this.chkRecordatorioCorreoUsuario.Location = new System.Drawing.Point(13, 9);
            this.chkRecordatorioCorreoUsuario.Name = "chkRecordatorioCorreoUsuario";
            this.chkRecordatorioCorreoUsuario.Size = new System.Drawing.Size(15, 14);
            this.chkRecordatorioCorreoUsuario.TabIndex = 0;
            this.chkRecordatorioCorreoUsuario.UseVisualStyleBackColor = true;
            this.chkRecordatorioCorreoUsuario.CheckedChanged += new System.EventHandler(this.chkRecordatorioCorreoUsuario_CheckedChanged);
            // 
            // pictureBox13
            // 
            this.pictureBox13.BackgroundImage = global::Comun.Properties.Resources.correo_ficha;
            this.pictureBox13.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox13.Location = new System.Drawing.Point(29, 4);
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.Size = new System.Drawing.Size(20, 20);
            this.pictureBox13.TabIndex = 65;
            this.pictureBox13.TabStop = false;
            // 
            // txtRecordatorioCorreoUsuario
            // 
            this.txtRecordatorioCorreoUsuario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRecordatorioCorreoUsuario.BackColor = System.Drawing.SystemColors.Window;
            this.txtRecordatorioCorreoUsuario.Location = new System.Drawing.Point(13, 25);
            this.txtRecordatorioCorreoUsuario.Name = "txtRecordatorioCorreoUsuario";
            this.txtRecordatorioCorreoUsuario.ReadOnly = true;
            this.txtRecordatorioCorreoUsuario.Size = new System.Drawing.Size(610, 20);
            this.txtRecordatorioCorreoUsuario.TabIndex = 4;
            this.txtRecordatorioCorreoUsuario.TabStop = false;
            this.txtRecordatorioCorreoUsuario.TextChanged += new System.EventHandler(this.txtRecordatorioCorreoCliente_TextChanged);
            // 
            // btnRecordatorioCorreoUsuario
            // 
            this.btnRecordatorioCorreoUsuario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRecordatorioCorreoUsuario.Location = new System.Drawing.Point(629, 23);
            this.btnRecordatorioCorreoUsuario.Name = "btnRecordatorioCorreoUsuario";
            this.btnRecordatorioCorreoUsuario.Size = new System.Drawing.Size(24, 24);
            this.btnRecordatorioCorreoUsuario.TabIndex = 5;
            this.btnRecordatorioCorreoUsuario.Text = "...";
            this.btnRecordatorioCorreoUsuario.UseVisualStyleBackColor = true;
            this.btnRecordatorioCorreoUsuario.Click += new System.EventHandler(this.btnRecordatorioCorreoUsuario_Click);
            // 
            // pictureBox14
            // 
            this.pictureBox14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox14.BackgroundImage = global::Comun.Properties.Resources.Aviso;
            this.pictureBox14.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox14.Location = new System.Drawing.Point(659, 5);
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.Size = new System.Drawing.Size(20, 20);
            this.pictureBox14.TabIndex = 71;
            this.pictureBox14.TabStop = false;
            // 
            // cbxAvisoCorreoUsuario
            // 
            this.cbxAvisoCorreoUsuario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxAvisoCorreoUsuario.BorderColor = System.Drawing.Color.Black;
            this.cbxAvisoCorreoUsuario.EditValue = "";
            this.cbxAvisoCorreoUsuario.Location = new System.Drawing.Point(659, 25);
            this.cbxAvisoCorreoUsuario.Name = "cbxAvisoCorreoUsuario";
            this.cbxAvisoCorreoUsuario.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxAvisoCorreoUsuario.Properties.PopupSizeable = false;
            this.cbxAvisoCorreoUsuario.Properties.ShowButtons = false;
            this.cbxAvisoCorreoUsuario.Properties.ShowPopupCloseButton = false;
            this.cbxAvisoCorreoUsuario.Size = new System.Drawing.Size(121, 20);
            this.cbxAvisoCorreoUsuario.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(682, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Aviso";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox5.BackgroundImage = global::Comun.Properties.Resources.Aviso;
            this.pictureBox5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox5.Location = new System.Drawing.Point(659, 5);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(20, 20);
            this.pictureBox5.TabIndex = 54;
            this.pictureBox5.TabStop = false;
            // 
            // label21
            // 
            this.label21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(682, 9);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(33, 13);
            this.label21.TabIndex = 9;
            this.label21.Text = "Aviso";
            // 
            // cbxAvisoSMSCliente
            // 
            this.cbxAvisoSMSCliente.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxAvisoSMSCliente.BorderColor = System.Drawing.Color.Black;
            this.cbxAvisoSMSCliente.EditValue = "";
            this.cbxAvisoSMSCliente.Location = new System.Drawing.Point(659, 25);
            this.cbxAvisoSMSCliente.Name = "cbxAvisoSMSCliente";
            this.cbxAvisoSMSCliente.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxAvisoSMSCliente.Properties.PopupSizeable = false;
            this.cbxAvisoSMSCliente.Properties.ShowButtons = false;
            this.cbxAvisoSMSCliente.Properties.ShowPopupCloseButton = false;
            this.cbxAvisoSMSCliente.Size = new System.Drawing.Size(121, 20);
            this.cbxAvisoSMSCliente.TabIndex = 12;
            // 
            // btnPlantillaRecordatorioSMS
            // 
            this.btnPlantillaRecordatorioSMS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlantillaRecordatorioSMS.Location = new System.Drawing.Point(629, 23);
            this.btnPlantillaRecordatorioSMS.Name = "btnPlantillaRecordatorioSMS";
            this.btnPlantillaRecordatorioSMS.Size = new System.Drawing.Size(24, 24);
            this.btnPlantillaRecordatorioSMS.TabIndex = 11;
            this.btnPlantillaRecordatorioSMS.Text = "...";
            this.btnPlantillaRecordatorioSMS.UseVisualStyleBackColor = true;
            this.btnPlantillaRecordatorioSMS.Click += new System.EventHandler(this.btnPlantillaRecordatorioSMS_Click);
            // 
            // txtRecordatorioSMSCliente
            // 
            this.txtRecordatorioSMSCliente.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRecordatorioSMSCliente.BackColor = System.Drawing.SystemColors.Window;
            this.txtRecordatorioSMSCliente.Location = new System.Drawing.Point(13, 25);
            this.txtRecordatorioSMSCliente.Name = "txtRecordatorioSMSCliente";
            this.txtRecordatorioSMSCliente.ReadOnly = true;
            this.txtRecordatorioSMSCliente.Size = new System.Drawing.Size(610, 20);
            this.txtRecordatorioSMSCliente.TabIndex = 10;
            this.txtRecordatorioSMSCliente.TabStop = false;
            this.txtRecordatorioSMSCliente.TextChanged += new System.EventHandler(this.txtRecordatorioCorreoCliente_TextChanged);
            // 
            // lblEnviarSmsCliente
            // 
            this.lblEnviarSmsCliente.AutoSize = true;
            this.lblEnviarSmsCliente.Location = new System.Drawing.Point(52, 9);
            this.lblEnviarSmsCliente.Name = "lblEnviarSmsCliente";
            this.lblEnviarSmsCliente.Size = new System.Drawing.Size(185, 13);
            this.lblEnviarSmsCliente.TabIndex = 8;
            this.lblEnviarSmsCliente.Text = "Enviar recordatorio al cliente por SMS";
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackgroundImage = global::Comun.Properties.Resources.llamadas;
            this.pictureBox6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox6.Location = new System.Drawing.Point(29, 4);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(20, 20);
            this.pictureBox6.TabIndex = 48;
            this.pictureBox6.TabStop = false;
            // 
            // chkRecordatorioSMSCliente
            // 
            this.chkRecordatorioSMSCliente.AutoSize = true;
            this.chkRecordatorioSMSCliente.Location = new System.Drawing.Point(13, 9);
            this.chkRecordatorioSMSCliente.Name = "chkRecordatorioSMSCliente";
            this.chkRecordatorioSMSCliente.Size = new System.Drawing.Size(15, 14);
            this.chkRecordatorioSMSCliente.TabIndex = 7;
            this.chkRecordatorioSMSCliente.UseVisualStyleBackColor = true;
            this.chkRecordatorioSMSCliente.CheckedChanged += new System.EventHandler(this.chkRecordatorioSMSCliente_CheckedChanged);
            // 
            // pnlRecordatorioClientesSMS
            // 
            this.pnlRecordatorioClientesSMS.Controls.Add(this.pictureBox6);
            this.pnlRecordatorioClientesSMS.Controls.Add(this.pictureBox5);
            this.pnlRecordatorioClientesSMS.Controls.Add(this.label21);
            this.pnlRecordatorioClientesSMS.Controls.Add(this.cbxAvisoSMSCliente);
            this.pnlRecordatorioClientesSMS.Controls.Add(this.btnPlantillaRecordatorioSMS);
            this.pnlRecordatorioClientesSMS.Controls.Add(this.txtRecordatorioSMSCliente);
            this.pnlRecordatorioClientesSMS.Controls.Add(this.lblEnviarSmsCliente);
            this.pnlRecordatorioClientesSMS.Controls.Add(this.chkRecordatorioSMSCliente);
            this.pnlRecordatorioClientesSMS.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRecordatorioClientesSMS.Location = new System.Drawing.Point(0, 76);
            this.pnlRecordatorioClientesSMS.Name = "pnlRecordatorioClientesSMS";
            this.pnlRecordatorioClientesSMS.Size = new System.Drawing.Size(795, 53);
            this.pnlRecordatorioClientesSMS.TabIndex = 77;
            // 
            // RecordatoriosAutomaticos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScrollMargin = new System.Drawing.Size(0, 10);
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.pnlMasOpciones);
            this.Controls.Add(this.pnlRecordatorioUsusariosWord);
            this.Controls.Add(this.pnlRecordatorioUsuarios);
            this.Controls.Add(this.pnlRecordatorioUsuarioCorreo);
            this.Controls.Add(this.pnlRecordatorioClientesWord);
            this.Controls.Add(this.pnlRecordatorioClientesSMS);
            this.Controls.Add(this.pnlRecordatoriosClientes);
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.MinimumSize = new System.Drawing.Size(795, 0);
            this.Name = "RecordatoriosAutomaticos";
            this.Size = new System.Drawing.Size(795, 363);
            this.Load += new System.EventHandler(this.RecordatoriosAutomaticos_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.pnlRecordatoriosClientes.ResumeLayout(false);
            this.pnlRecordatoriosClientes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAvisoCorreoCliente.Properties)).EndInit();
            this.pnlRecordatorioClientesWord.ResumeLayout(false);
            this.pnlRecordatorioClientesWord.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAvisoWordCliente.Properties)).EndInit();
            this.pnlRecordatorioUsuarios.ResumeLayout(false);
            this.pnlRecordatorioUsuarios.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAvisoCorreoUsuario1.Properties)).EndInit();
            this.pnlRecordatorioUsusariosWord.ResumeLayout(false);
            this.pnlRecordatorioUsusariosWord.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAvisoCorreoUsuario2.Properties)).EndInit();
            this.pnlMasOpciones.ResumeLayout(false);
            this.pnlMasOpciones.PerformLayout();
            this.pnlRecordatorioUsuarioCorreo.ResumeLayout(false);
            this.pnlRecordatorioUsuarioCorreo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAvisoCorreoUsuario.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAvisoSMSCliente.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.pnlRecordatorioClientesSMS.ResumeLayout(false);
            this.pnlRecordatorioClientesSMS.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSeleccionarPlantillaWord;
        private System.Windows.Forms.TextBox txtPlantillaWord;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.Label label24;
        private Controles.IxraLix.MNCheckedComboBoxEdit cbxAvisoCorreoUsuario2;
        private System.Windows.Forms.Button btnSeleccionarUsuario2;
        private System.Windows.Forms.TextBox txtRecordatorioCorreoUsuario2;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.CheckBox chkRecordatorioUsuario2;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.Label label27;
        private Controles.IxraLix.MNCheckedComboBoxEdit cbxAvisoCorreoUsuario1;
        private System.Windows.Forms.Button btnSeleccionarUsuario1;
        private System.Windows.Forms.TextBox txtRecordatorioCorreoUsuario1;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.PictureBox pictureBox10;
        private System.Windows.Forms.CheckBox chkRecordatorioUsuario1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label label20;
        private Controles.IxraLix.MNCheckedComboBoxEdit cbxAvisoCorreoCliente;
        private System.Windows.Forms.Button btnPlantillaRecordatorioCorreo;
        private System.Windows.Forms.TextBox txtRecordatorioCorreoCliente;
        private System.Windows.Forms.Label lblEnviarCorreoCliente;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.CheckBox chkRecordatorioCorreoCliente;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private Controles.IxraLix.MNCheckedComboBoxEdit cbxAvisoWordCliente;
        private System.Windows.Forms.Button btnPlantillaRecordatorioWord;
        private System.Windows.Forms.TextBox txtRecordatorioWordCliente;
        private System.Windows.Forms.Label lblEnviarWordCliente;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.CheckBox chkRecordatorioWordCliente;
        private System.Windows.Forms.Label lblIncluir;
        private System.Windows.Forms.ComboBox cbxIncluirWordCliente;
        private System.Windows.Forms.Label lblInformacion;
        private System.Windows.Forms.Panel pnlRecordatoriosClientes;
        private System.Windows.Forms.Panel pnlRecordatorioClientesWord;
        private System.Windows.Forms.Panel pnlRecordatorioUsuarios;
        private System.Windows.Forms.Panel pnlRecordatorioUsusariosWord;
        private System.Windows.Forms.Panel pnlMasOpciones;
        private Controles.IxraLix.DaltaVia_WinForms btnMasOpciones;
        private System.Windows.Forms.Label lblMasOpciones;
        private System.Windows.Forms.Panel pnlRecordatorioUsuarioCorreo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkRecordatorioCorreoUsuario;
        private System.Windows.Forms.PictureBox pictureBox13;
        private System.Windows.Forms.TextBox txtRecordatorioCorreoUsuario;
        private System.Windows.Forms.Button btnRecordatorioCorreoUsuario;
        private System.Windows.Forms.PictureBox pictureBox14;
        private Controles.IxraLix.MNCheckedComboBoxEdit cbxAvisoCorreoUsuario;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Label label21;
        private Controles.IxraLix.MNCheckedComboBoxEdit cbxAvisoSMSCliente;
        private System.Windows.Forms.Button btnPlantillaRecordatorioSMS;
        private System.Windows.Forms.TextBox txtRecordatorioSMSCliente;
        private System.Windows.Forms.Label lblEnviarSmsCliente;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.CheckBox chkRecordatorioSMSCliente;
        private System.Windows.Forms.Panel pnlRecordatorioClientesSMS;
    }
}
