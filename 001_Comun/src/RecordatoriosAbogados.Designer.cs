namespace Comun
{
    partial class RecordatoriosAbogados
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

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.chkRecordatorioCorreoAbogados = new System.Windows.Forms.CheckBox();
            this.lblEnviarCorreoAbogados = new System.Windows.Forms.Label();
            this.txtRecordatorioCorreoAbogados = new System.Windows.Forms.TextBox();
            this.btnPlantillaRecordatorioCorreo = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxAvisoCorreoAbogados = new Controles.IxraLix.MNCheckedComboBoxEdit();
            this.chkRecordatorioSMSAbogados = new System.Windows.Forms.CheckBox();
            this.lblEnviarSMSAbogado = new System.Windows.Forms.Label();
            this.btnPlantillaRecordatorioSMS = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxAvisoSMSAbogados = new Controles.IxraLix.MNCheckedComboBoxEdit();
            this.txtRecordatorioSMSAbogado = new System.Windows.Forms.TextBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlRecordatorioSms = new System.Windows.Forms.Panel();
            this.pnlRecordatorioCorreo = new System.Windows.Forms.Panel();
            this.pnlRecordatorioWord = new System.Windows.Forms.Panel();
            this.lblIncluir = new System.Windows.Forms.Label();
            this.chkRecordatorioWordAbogado = new System.Windows.Forms.CheckBox();
            this.cbxIncluirWordAbo = new System.Windows.Forms.ComboBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.lblRecordarAbogadoWord = new System.Windows.Forms.Label();
            this.txtRecordatorioWordAbo = new System.Windows.Forms.TextBox();
            this.cbxAvisoWordAbo = new Controles.IxraLix.MNCheckedComboBoxEdit();
            this.btnPlantillaAbogadoWord = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAvisoCorreoAbogados.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAvisoSMSAbogados.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlRecordatorioSms.SuspendLayout();
            this.pnlRecordatorioCorreo.SuspendLayout();
            this.pnlRecordatorioWord.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAvisoWordAbo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkRecordatorioCorreoAbogados
            // 
            this.chkRecordatorioCorreoAbogados.AutoSize = true;
            this.chkRecordatorioCorreoAbogados.Location = new System.Drawing.Point(14, 7);
            this.chkRecordatorioCorreoAbogados.Name = "chkRecordatorioCorreoAbogados";
            this.chkRecordatorioCorreoAbogados.Size = new System.Drawing.Size(15, 14);
            this.chkRecordatorioCorreoAbogados.TabIndex = 0;
            this.chkRecordatorioCorreoAbogados.UseVisualStyleBackColor = true;
            this.chkRecordatorioCorreoAbogados.CheckedChanged += new System.EventHandler(this.chkRecordatorioCorreoAbogados_CheckedChanged);
            // 
            // lblEnviarCorreoAbogados
            // 
            this.lblEnviarCorreoAbogados.AutoSize = true;
            this.lblEnviarCorreoAbogados.Location = new System.Drawing.Point(53, 7);
            this.lblEnviarCorreoAbogados.Name = "lblEnviarCorreoAbogados";
            this.lblEnviarCorreoAbogados.Size = new System.Drawing.Size(158, 13);
            this.lblEnviarCorreoAbogados.TabIndex = 2;
            this.lblEnviarCorreoAbogados.Text = "Recordar por correo al abogado";
            // 
            // txtRecordatorioCorreoAbogados
            // 
            this.txtRecordatorioCorreoAbogados.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRecordatorioCorreoAbogados.Location = new System.Drawing.Point(14, 27);
            this.txtRecordatorioCorreoAbogados.Name = "txtRecordatorioCorreoAbogados";
            this.txtRecordatorioCorreoAbogados.Size = new System.Drawing.Size(536, 20);
            this.txtRecordatorioCorreoAbogados.TabIndex = 0;
            this.txtRecordatorioCorreoAbogados.TabStop = false;
            this.txtRecordatorioCorreoAbogados.TextChanged += new System.EventHandler(this.txtRecordatorioCorreoAbogados_TextChanged);
            // 
            // btnPlantillaRecordatorioCorreo
            // 
            this.btnPlantillaRecordatorioCorreo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlantillaRecordatorioCorreo.Location = new System.Drawing.Point(556, 24);
            this.btnPlantillaRecordatorioCorreo.Name = "btnPlantillaRecordatorioCorreo";
            this.btnPlantillaRecordatorioCorreo.Size = new System.Drawing.Size(24, 24);
            this.btnPlantillaRecordatorioCorreo.TabIndex = 1;
            this.btnPlantillaRecordatorioCorreo.Text = "...";
            this.btnPlantillaRecordatorioCorreo.UseVisualStyleBackColor = true;
            this.btnPlantillaRecordatorioCorreo.Click += new System.EventHandler(this.btnPlantillaRecordatorioCorreo_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(609, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Aviso";
            // 
            // cbxAvisoCorreoAbogados
            // 
            this.cbxAvisoCorreoAbogados.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxAvisoCorreoAbogados.BorderColor = System.Drawing.Color.Black;
            this.cbxAvisoCorreoAbogados.Location = new System.Drawing.Point(586, 27);
            this.cbxAvisoCorreoAbogados.Name = "cbxAvisoCorreoAbogados";
            this.cbxAvisoCorreoAbogados.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxAvisoCorreoAbogados.Properties.PopupSizeable = false;
            this.cbxAvisoCorreoAbogados.Properties.ShowButtons = false;
            this.cbxAvisoCorreoAbogados.Properties.ShowPopupCloseButton = false;
            this.cbxAvisoCorreoAbogados.Size = new System.Drawing.Size(121, 20);
            this.cbxAvisoCorreoAbogados.TabIndex = 2;
            // 
            // chkRecordatorioSMSAbogados
            // 
            this.chkRecordatorioSMSAbogados.AutoSize = true;
            this.chkRecordatorioSMSAbogados.Location = new System.Drawing.Point(14, 8);
            this.chkRecordatorioSMSAbogados.Name = "chkRecordatorioSMSAbogados";
            this.chkRecordatorioSMSAbogados.Size = new System.Drawing.Size(15, 14);
            this.chkRecordatorioSMSAbogados.TabIndex = 4;
            this.chkRecordatorioSMSAbogados.UseVisualStyleBackColor = true;
            this.chkRecordatorioSMSAbogados.CheckedChanged += new System.EventHandler(this.chkRecordatorioSMSAbogados_CheckedChanged);
            // 
            // lblEnviarSMSAbogado
            // 
            this.lblEnviarSMSAbogado.AutoSize = true;
            this.lblEnviarSMSAbogado.Location = new System.Drawing.Point(53, 8);
            this.lblEnviarSMSAbogado.Name = "lblEnviarSMSAbogado";
            this.lblEnviarSMSAbogado.Size = new System.Drawing.Size(146, 13);
            this.lblEnviarSMSAbogado.TabIndex = 11;
            this.lblEnviarSMSAbogado.Text = "Recordar por sms al abogado";
            // 
            // btnPlantillaRecordatorioSMS
            // 
            this.btnPlantillaRecordatorioSMS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlantillaRecordatorioSMS.Location = new System.Drawing.Point(556, 25);
            this.btnPlantillaRecordatorioSMS.Name = "btnPlantillaRecordatorioSMS";
            this.btnPlantillaRecordatorioSMS.Size = new System.Drawing.Size(24, 24);
            this.btnPlantillaRecordatorioSMS.TabIndex = 1;
            this.btnPlantillaRecordatorioSMS.Tag = "";
            this.btnPlantillaRecordatorioSMS.Text = "...";
            this.btnPlantillaRecordatorioSMS.UseVisualStyleBackColor = true;
            this.btnPlantillaRecordatorioSMS.Click += new System.EventHandler(this.btnPlantillaRecordatorioSMS_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(609, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Aviso";
            // 
            // cbxAvisoSMSAbogados
            // 
            this.cbxAvisoSMSAbogados.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxAvisoSMSAbogados.BorderColor = System.Drawing.Color.Black;
            this.cbxAvisoSMSAbogados.Location = new System.Drawing.Point(586, 28);
            this.cbxAvisoSMSAbogados.Name = "cbxAvisoSMSAbogados";
            this.cbxAvisoSMSAbogados.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxAvisoSMSAbogados.Properties.PopupSizeable = false;
            this.cbxAvisoSMSAbogados.Properties.ShowButtons = false;
            this.cbxAvisoSMSAbogados.Properties.ShowPopupCloseButton = false;
            this.cbxAvisoSMSAbogados.Size = new System.Drawing.Size(121, 20);
            this.cbxAvisoSMSAbogados.TabIndex = 2;
            // 
            // txtRecordatorioSMSAbogado
            // 
            this.txtRecordatorioSMSAbogado.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRecordatorioSMSAbogado.Location = new System.Drawing.Point(14, 28);
            this.txtRecordatorioSMSAbogado.Name = "txtRecordatorioSMSAbogado";
            this.txtRecordatorioSMSAbogado.Size = new System.Drawing.Size(536, 20);
            this.txtRecordatorioSMSAbogado.TabIndex = 0;
            this.txtRecordatorioSMSAbogado.TabStop = false;
            this.txtRecordatorioSMSAbogado.TextChanged += new System.EventHandler(this.txtRecordatorioCorreoAbogados_TextChanged);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox4.BackgroundImage = global::Comun.Properties.Resources.Aviso;
            this.pictureBox4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox4.Location = new System.Drawing.Point(586, 5);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(20, 20);
            this.pictureBox4.TabIndex = 13;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackgroundImage = global::Comun.Properties.Resources.llamadas;
            this.pictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox3.Location = new System.Drawing.Point(30, 3);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(20, 20);
            this.pictureBox3.TabIndex = 10;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox2.BackgroundImage = global::Comun.Properties.Resources.Aviso;
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox2.Location = new System.Drawing.Point(586, 4);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(20, 20);
            this.pictureBox2.TabIndex = 6;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::Comun.Properties.Resources.correo_ficha;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(30, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 20);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // pnlRecordatorioSms
            // 
            this.pnlRecordatorioSms.Controls.Add(this.txtRecordatorioSMSAbogado);
            this.pnlRecordatorioSms.Controls.Add(this.pictureBox3);
            this.pnlRecordatorioSms.Controls.Add(this.cbxAvisoSMSAbogados);
            this.pnlRecordatorioSms.Controls.Add(this.chkRecordatorioSMSAbogados);
            this.pnlRecordatorioSms.Controls.Add(this.label2);
            this.pnlRecordatorioSms.Controls.Add(this.lblEnviarSMSAbogado);
            this.pnlRecordatorioSms.Controls.Add(this.pictureBox4);
            this.pnlRecordatorioSms.Controls.Add(this.btnPlantillaRecordatorioSMS);
            this.pnlRecordatorioSms.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRecordatorioSms.Location = new System.Drawing.Point(0, 52);
            this.pnlRecordatorioSms.Name = "pnlRecordatorioSms";
            this.pnlRecordatorioSms.Size = new System.Drawing.Size(721, 51);
            this.pnlRecordatorioSms.TabIndex = 1;
            // 
            // pnlRecordatorioCorreo
            // 
            this.pnlRecordatorioCorreo.Controls.Add(this.chkRecordatorioCorreoAbogados);
            this.pnlRecordatorioCorreo.Controls.Add(this.pictureBox1);
            this.pnlRecordatorioCorreo.Controls.Add(this.lblEnviarCorreoAbogados);
            this.pnlRecordatorioCorreo.Controls.Add(this.txtRecordatorioCorreoAbogados);
            this.pnlRecordatorioCorreo.Controls.Add(this.btnPlantillaRecordatorioCorreo);
            this.pnlRecordatorioCorreo.Controls.Add(this.pictureBox2);
            this.pnlRecordatorioCorreo.Controls.Add(this.label1);
            this.pnlRecordatorioCorreo.Controls.Add(this.cbxAvisoCorreoAbogados);
            this.pnlRecordatorioCorreo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRecordatorioCorreo.Location = new System.Drawing.Point(0, 0);
            this.pnlRecordatorioCorreo.Name = "pnlRecordatorioCorreo";
            this.pnlRecordatorioCorreo.Size = new System.Drawing.Size(721, 52);
            this.pnlRecordatorioCorreo.TabIndex = 0;
            // 
            // pnlRecordatorioWord
            // 
            this.pnlRecordatorioWord.Controls.Add(this.label3);
            this.pnlRecordatorioWord.Controls.Add(this.lblIncluir);
            this.pnlRecordatorioWord.Controls.Add(this.chkRecordatorioWordAbogado);
            this.pnlRecordatorioWord.Controls.Add(this.cbxIncluirWordAbo);
            this.pnlRecordatorioWord.Controls.Add(this.pictureBox7);
            this.pnlRecordatorioWord.Controls.Add(this.pictureBox8);
            this.pnlRecordatorioWord.Controls.Add(this.lblRecordarAbogadoWord);
            this.pnlRecordatorioWord.Controls.Add(this.txtRecordatorioWordAbo);
            this.pnlRecordatorioWord.Controls.Add(this.cbxAvisoWordAbo);
            this.pnlRecordatorioWord.Controls.Add(this.btnPlantillaAbogadoWord);
            this.pnlRecordatorioWord.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRecordatorioWord.Location = new System.Drawing.Point(0, 103);
            this.pnlRecordatorioWord.Name = "pnlRecordatorioWord";
            this.pnlRecordatorioWord.Size = new System.Drawing.Size(721, 51);
            this.pnlRecordatorioWord.TabIndex = 2;
            // 
            // lblIncluir
            // 
            this.lblIncluir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblIncluir.AutoSize = true;
            this.lblIncluir.Location = new System.Drawing.Point(465, 6);
            this.lblIncluir.Name = "lblIncluir";
            this.lblIncluir.Size = new System.Drawing.Size(35, 13);
            this.lblIncluir.TabIndex = 86;
            this.lblIncluir.Text = "Incluir";
            // 
            // chkRecordatorioWordAbogado
            // 
            this.chkRecordatorioWordAbogado.AutoSize = true;
            this.chkRecordatorioWordAbogado.Location = new System.Drawing.Point(14, 6);
            this.chkRecordatorioWordAbogado.Name = "chkRecordatorioWordAbogado";
            this.chkRecordatorioWordAbogado.Size = new System.Drawing.Size(15, 14);
            this.chkRecordatorioWordAbogado.TabIndex = 84;
            this.chkRecordatorioWordAbogado.UseVisualStyleBackColor = true;
            this.chkRecordatorioWordAbogado.CheckedChanged += new System.EventHandler(this.chkRecordatorioWordAbogado_CheckedChanged);
            // 
            // cbxIncluirWordAbo
            // 
            this.cbxIncluirWordAbo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxIncluirWordAbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxIncluirWordAbo.FormattingEnabled = true;
            this.cbxIncluirWordAbo.Location = new System.Drawing.Point(465, 26);
            this.cbxIncluirWordAbo.Name = "cbxIncluirWordAbo";
            this.cbxIncluirWordAbo.Size = new System.Drawing.Size(115, 21);
            this.cbxIncluirWordAbo.TabIndex = 2;
            // 
            // pictureBox7
            // 
            this.pictureBox7.BackgroundImage = global::Comun.Properties.Resources.word;
            this.pictureBox7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox7.Location = new System.Drawing.Point(30, 1);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(20, 20);
            this.pictureBox7.TabIndex = 91;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox8
            // 
            this.pictureBox8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox8.BackgroundImage = global::Comun.Properties.Resources.Aviso;
            this.pictureBox8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox8.Location = new System.Drawing.Point(586, 5);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(20, 20);
            this.pictureBox8.TabIndex = 92;
            this.pictureBox8.TabStop = false;
            // 
            // lblRecordarAbogadoWord
            // 
            this.lblRecordarAbogadoWord.AutoSize = true;
            this.lblRecordarAbogadoWord.Location = new System.Drawing.Point(53, 6);
            this.lblRecordarAbogadoWord.Name = "lblRecordarAbogadoWord";
            this.lblRecordarAbogadoWord.Size = new System.Drawing.Size(246, 13);
            this.lblRecordarAbogadoWord.TabIndex = 85;
            this.lblRecordarAbogadoWord.Text = "Recordar por correo al abogado con plantilla Word";
            // 
            // txtRecordatorioWordAbo
            // 
            this.txtRecordatorioWordAbo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRecordatorioWordAbo.BackColor = System.Drawing.SystemColors.Window;
            this.txtRecordatorioWordAbo.Location = new System.Drawing.Point(14, 26);
            this.txtRecordatorioWordAbo.Name = "txtRecordatorioWordAbo";
            this.txtRecordatorioWordAbo.ReadOnly = true;
            this.txtRecordatorioWordAbo.Size = new System.Drawing.Size(415, 20);
            this.txtRecordatorioWordAbo.TabIndex = 0;
            this.txtRecordatorioWordAbo.TabStop = false;
            this.txtRecordatorioWordAbo.TextChanged += new System.EventHandler(this.txtRecordatorioCorreoAbogados_TextChanged);
            // 
            // cbxAvisoWordAbo
            // 
            this.cbxAvisoWordAbo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxAvisoWordAbo.BorderColor = System.Drawing.Color.Black;
            this.cbxAvisoWordAbo.Location = new System.Drawing.Point(586, 26);
            this.cbxAvisoWordAbo.Name = "cbxAvisoWordAbo";
            this.cbxAvisoWordAbo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxAvisoWordAbo.Properties.PopupSizeable = false;
            this.cbxAvisoWordAbo.Properties.ShowButtons = false;
            this.cbxAvisoWordAbo.Properties.ShowPopupCloseButton = false;
            this.cbxAvisoWordAbo.Size = new System.Drawing.Size(121, 20);
            this.cbxAvisoWordAbo.TabIndex = 3;
            // 
            // btnPlantillaAbogadoWord
            // 
            this.btnPlantillaAbogadoWord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlantillaAbogadoWord.Location = new System.Drawing.Point(435, 23);
            this.btnPlantillaAbogadoWord.Name = "btnPlantillaAbogadoWord";
            this.btnPlantillaAbogadoWord.Size = new System.Drawing.Size(24, 24);
            this.btnPlantillaAbogadoWord.TabIndex = 1;
            this.btnPlantillaAbogadoWord.Text = "...";
            this.btnPlantillaAbogadoWord.UseVisualStyleBackColor = true;
            this.btnPlantillaAbogadoWord.Click += new System.EventHandler(this.btnPlantillaAbogadoWord_Click);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(609, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 13);
            this.label3.TabIndex = 93;
            this.label3.Text = "Aviso";
            // 
            // RecordatoriosAbogados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRecordatorioWord);
            this.Controls.Add(this.pnlRecordatorioSms);
            this.Controls.Add(this.pnlRecordatorioCorreo);
            this.Name = "RecordatoriosAbogados";
            this.Size = new System.Drawing.Size(721, 156);
            this.Load += new System.EventHandler(this.RecordatoriosAbogados_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cbxAvisoCorreoAbogados.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAvisoSMSAbogados.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlRecordatorioSms.ResumeLayout(false);
            this.pnlRecordatorioSms.PerformLayout();
            this.pnlRecordatorioCorreo.ResumeLayout(false);
            this.pnlRecordatorioCorreo.PerformLayout();
            this.pnlRecordatorioWord.ResumeLayout(false);
            this.pnlRecordatorioWord.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAvisoWordAbo.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chkRecordatorioCorreoAbogados;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblEnviarCorreoAbogados;
        private System.Windows.Forms.TextBox txtRecordatorioCorreoAbogados;
        private System.Windows.Forms.Button btnPlantillaRecordatorioCorreo;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label1;
        private Controles.IxraLix.MNCheckedComboBoxEdit cbxAvisoCorreoAbogados;
        private System.Windows.Forms.CheckBox chkRecordatorioSMSAbogados;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label lblEnviarSMSAbogado;
        private System.Windows.Forms.Button btnPlantillaRecordatorioSMS;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Label label2;
        private Controles.IxraLix.MNCheckedComboBoxEdit cbxAvisoSMSAbogados;
        private System.Windows.Forms.TextBox txtRecordatorioSMSAbogado;
        private System.Windows.Forms.Panel pnlRecordatorioSms;
        private System.Windows.Forms.Panel pnlRecordatorioCorreo;
        private System.Windows.Forms.Panel pnlRecordatorioWord;
        private System.Windows.Forms.Label lblIncluir;
        private System.Windows.Forms.CheckBox chkRecordatorioWordAbogado;
        private System.Windows.Forms.ComboBox cbxIncluirWordAbo;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.Label lblRecordarAbogadoWord;
        private System.Windows.Forms.TextBox txtRecordatorioWordAbo;
        private Controles.IxraLix.MNCheckedComboBoxEdit cbxAvisoWordAbo;
        private System.Windows.Forms.Button btnPlantillaAbogadoWord;
        private System.Windows.Forms.Label label3;
    }
}
