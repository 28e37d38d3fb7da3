namespace Comun.FormacionBonificada.Formularios
{
    partial class frmBonificacionFBonificada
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.lblImporte2 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDiciembre = new Controles.MNCampo();
            this.chkDiciembre = new System.Windows.Forms.CheckBox();
            this.txtNoviembre = new Controles.MNCampo();
            this.chkNoviembre = new System.Windows.Forms.CheckBox();
            this.txtOctubre = new Controles.MNCampo();
            this.chkOctubre = new System.Windows.Forms.CheckBox();
            this.txtSeptiembre = new Controles.MNCampo();
            this.chkSeptiembre = new System.Windows.Forms.CheckBox();
            this.txtAgosto = new Controles.MNCampo();
            this.chkAgosto = new System.Windows.Forms.CheckBox();
            this.txtJulio = new Controles.MNCampo();
            this.chkJulio = new System.Windows.Forms.CheckBox();
            this.txtJunio = new Controles.MNCampo();
            this.chkJunio = new System.Windows.Forms.CheckBox();
            this.txtMayo = new Controles.MNCampo();
            this.chkMayo = new System.Windows.Forms.CheckBox();
            this.txtAbril = new Controles.MNCampo();
            this.chkAbril = new System.Windows.Forms.CheckBox();
            this.txtMarzo = new Controles.MNCampo();
            this.chkMarzo = new System.Windows.Forms.CheckBox();
            this.txtFebrero = new Controles.MNCampo();
            this.chkFebrero = new System.Windows.Forms.CheckBox();
            this.lblImporte = new System.Windows.Forms.Label();
            this.lmlMes = new System.Windows.Forms.Label();
            this.txtEnero = new Controles.MNCampo();
            this.chkenero = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pnlContenido);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel3);
            this.splitContainer1.Size = new System.Drawing.Size(403, 343);
            this.splitContainer1.SplitterDistance = 286;
            this.splitContainer1.TabIndex = 93;
            // 
            // pnlContenido
            // 
            this.pnlContenido.BackColor = System.Drawing.Color.White;
            this.pnlContenido.Controls.Add(this.lblImporte2);
            this.pnlContenido.Controls.Add(this.label2);
            this.pnlContenido.Controls.Add(this.txtDiciembre);
            this.pnlContenido.Controls.Add(this.chkDiciembre);
            this.pnlContenido.Controls.Add(this.txtNoviembre);
            this.pnlContenido.Controls.Add(this.chkNoviembre);
            this.pnlContenido.Controls.Add(this.txtOctubre);
            this.pnlContenido.Controls.Add(this.chkOctubre);
            this.pnlContenido.Controls.Add(this.txtSeptiembre);
            this.pnlContenido.Controls.Add(this.chkSeptiembre);
            this.pnlContenido.Controls.Add(this.txtAgosto);
            this.pnlContenido.Controls.Add(this.chkAgosto);
            this.pnlContenido.Controls.Add(this.txtJulio);
            this.pnlContenido.Controls.Add(this.chkJulio);
            this.pnlContenido.Controls.Add(this.txtJunio);
            this.pnlContenido.Controls.Add(this.chkJunio);
            this.pnlContenido.Controls.Add(this.txtMayo);
            this.pnlContenido.Controls.Add(this.chkMayo);
            this.pnlContenido.Controls.Add(this.txtAbril);
            this.pnlContenido.Controls.Add(this.chkAbril);
            this.pnlContenido.Controls.Add(this.txtMarzo);
            this.pnlContenido.Controls.Add(this.chkMarzo);
            this.pnlContenido.Controls.Add(this.txtFebrero);
            this.pnlContenido.Controls.Add(this.chkFebrero);
            this.pnlContenido.Controls.Add(this.lblImporte);
            this.pnlContenido.Controls.Add(this.lmlMes);
            this.pnlContenido.Controls.Add(this.txtEnero);
            this.pnlContenido.Controls.Add(this.chkenero);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(403, 286);
            this.pnlContenido.TabIndex = 37;
            // 
            // lblImporte2
            // 
            this.lblImporte2.AutoSize = true;
            this.lblImporte2.BackColor = System.Drawing.SystemColors.Window;
            this.lblImporte2.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblImporte2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImporte2.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblImporte2.Location = new System.Drawing.Point(270, 9);
            this.lblImporte2.Name = "lblImporte2";
            this.lblImporte2.Size = new System.Drawing.Size(42, 13);
            this.lblImporte2.TabIndex = 41;
            this.lblImporte2.Text = "Importe";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.SystemColors.Window;
            this.label2.Cursor = System.Windows.Forms.Cursors.Default;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label2.Location = new System.Drawing.Point(195, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 13);
            this.label2.TabIndex = 40;
            this.label2.Text = "Mes";
            // 
            // txtDiciembre
            // 
            this.txtDiciembre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDiciembre.AutoHideBorder = false;
            this.txtDiciembre.BackColor = System.Drawing.SystemColors.Window;
            this.txtDiciembre.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtDiciembre.ColumnasQueOcupa = 2;
            this.txtDiciembre.Etiqueta = "";
            this.txtDiciembre.FilasQueOcupa = 0;
            this.txtDiciembre.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtDiciembre.Location = new System.Drawing.Point(271, 226);
            this.txtDiciembre.MaxLength = 50;
            this.txtDiciembre.MinimumSize = new System.Drawing.Size(0, 45);
            this.txtDiciembre.Name = "txtDiciembre";
            this.txtDiciembre.Size = new System.Drawing.Size(75, 46);
            this.txtDiciembre.SoloLectura = false;
            this.txtDiciembre.TabIndex = 39;
            this.txtDiciembre.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Real;
            this.txtDiciembre.Valor = null;
            // 
            // chkDiciembre
            // 
            this.chkDiciembre.AutoSize = true;
            this.chkDiciembre.ForeColor = System.Drawing.SystemColors.GrayText;
            this.chkDiciembre.Location = new System.Drawing.Point(195, 246);
            this.chkDiciembre.Name = "chkDiciembre";
            this.chkDiciembre.Size = new System.Drawing.Size(73, 17);
            this.chkDiciembre.TabIndex = 38;
            this.chkDiciembre.Tag = "11";
            this.chkDiciembre.Text = "Diciembre";
            this.chkDiciembre.UseVisualStyleBackColor = true;
            this.chkDiciembre.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // txtNoviembre
            // 
            this.txtNoviembre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNoviembre.AutoHideBorder = false;
            this.txtNoviembre.BackColor = System.Drawing.SystemColors.Window;
            this.txtNoviembre.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtNoviembre.ColumnasQueOcupa = 2;
            this.txtNoviembre.Etiqueta = "";
            this.txtNoviembre.FilasQueOcupa = 0;
            this.txtNoviembre.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtNoviembre.Location = new System.Drawing.Point(271, 183);
            this.txtNoviembre.MaxLength = 50;
            this.txtNoviembre.MinimumSize = new System.Drawing.Size(0, 45);
            this.txtNoviembre.Name = "txtNoviembre";
            this.txtNoviembre.Size = new System.Drawing.Size(75, 46);
            this.txtNoviembre.SoloLectura = false;
            this.txtNoviembre.TabIndex = 37;
            this.txtNoviembre.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Real;
            this.txtNoviembre.Valor = null;
            // 
            // chkNoviembre
            // 
            this.chkNoviembre.AutoSize = true;
            this.chkNoviembre.ForeColor = System.Drawing.SystemColors.GrayText;
            this.chkNoviembre.Location = new System.Drawing.Point(195, 204);
            this.chkNoviembre.Name = "chkNoviembre";
            this.chkNoviembre.Size = new System.Drawing.Size(77, 17);
            this.chkNoviembre.TabIndex = 36;
            this.chkNoviembre.Tag = "10";
            this.chkNoviembre.Text = "Noviembre";
            this.chkNoviembre.UseVisualStyleBackColor = true;
            this.chkNoviembre.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // txtOctubre
            // 
            this.txtOctubre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOctubre.AutoHideBorder = false;
            this.txtOctubre.BackColor = System.Drawing.SystemColors.Window;
            this.txtOctubre.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtOctubre.ColumnasQueOcupa = 2;
            this.txtOctubre.Etiqueta = "";
            this.txtOctubre.FilasQueOcupa = 0;
            this.txtOctubre.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtOctubre.Location = new System.Drawing.Point(271, 142);
            this.txtOctubre.MaxLength = 50;
            this.txtOctubre.MinimumSize = new System.Drawing.Size(0, 45);
            this.txtOctubre.Name = "txtOctubre";
            this.txtOctubre.Size = new System.Drawing.Size(75, 46);
            this.txtOctubre.SoloLectura = false;
            this.txtOctubre.TabIndex = 35;
            this.txtOctubre.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Real;
            this.txtOctubre.Valor = null;
            // 
            // chkOctubre
            // 
            this.chkOctubre.AutoSize = true;
            this.chkOctubre.ForeColor = System.Drawing.SystemColors.GrayText;
            this.chkOctubre.Location = new System.Drawing.Point(195, 162);
            this.chkOctubre.Name = "chkOctubre";
            this.chkOctubre.Size = new System.Drawing.Size(64, 17);
            this.chkOctubre.TabIndex = 34;
            this.chkOctubre.Tag = "9";
            this.chkOctubre.Text = "Octubre";
            this.chkOctubre.UseVisualStyleBackColor = true;
            this.chkOctubre.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // txtSeptiembre
            // 
            this.txtSeptiembre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSeptiembre.AutoHideBorder = false;
            this.txtSeptiembre.BackColor = System.Drawing.SystemColors.Window;
            this.txtSeptiembre.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtSeptiembre.ColumnasQueOcupa = 2;
            this.txtSeptiembre.Etiqueta = "";
            this.txtSeptiembre.FilasQueOcupa = 0;
            this.txtSeptiembre.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtSeptiembre.Location = new System.Drawing.Point(271, 99);
            this.txtSeptiembre.MaxLength = 50;
            this.txtSeptiembre.MinimumSize = new System.Drawing.Size(0, 45);
            this.txtSeptiembre.Name = "txtSeptiembre";
            this.txtSeptiembre.Size = new System.Drawing.Size(75, 46);
            this.txtSeptiembre.SoloLectura = false;
            this.txtSeptiembre.TabIndex = 33;
            this.txtSeptiembre.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Real;
            this.txtSeptiembre.Valor = null;
            // 
            // chkSeptiembre
            // 
            this.chkSeptiembre.AutoSize = true;
            this.chkSeptiembre.ForeColor = System.Drawing.SystemColors.GrayText;
            this.chkSeptiembre.Location = new System.Drawing.Point(195, 120);
            this.chkSeptiembre.Name = "chkSeptiembre";
            this.chkSeptiembre.Size = new System.Drawing.Size(79, 17);
            this.chkSeptiembre.TabIndex = 32;
            this.chkSeptiembre.Tag = "8";
            this.chkSeptiembre.Text = "Septiembre";
            this.chkSeptiembre.UseVisualStyleBackColor = true;
            this.chkSeptiembre.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // txtAgosto
            // 
            this.txtAgosto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAgosto.AutoHideBorder = false;
            this.txtAgosto.BackColor = System.Drawing.SystemColors.Window;
            this.txtAgosto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtAgosto.ColumnasQueOcupa = 2;
            this.txtAgosto.Etiqueta = "";
            this.txtAgosto.FilasQueOcupa = 0;
            this.txtAgosto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtAgosto.Location = new System.Drawing.Point(271, 55);
            this.txtAgosto.MaxLength = 50;
            this.txtAgosto.MinimumSize = new System.Drawing.Size(0, 45);
            this.txtAgosto.Name = "txtAgosto";
            this.txtAgosto.Size = new System.Drawing.Size(75, 46);
            this.txtAgosto.SoloLectura = false;
            this.txtAgosto.TabIndex = 31;
            this.txtAgosto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Real;
            this.txtAgosto.Valor = null;
            // 
            // chkAgosto
            // 
            this.chkAgosto.AutoSize = true;
            this.chkAgosto.ForeColor = System.Drawing.SystemColors.GrayText;
            this.chkAgosto.Location = new System.Drawing.Point(195, 77);
            this.chkAgosto.Name = "chkAgosto";
            this.chkAgosto.Size = new System.Drawing.Size(59, 17);
            this.chkAgosto.TabIndex = 30;
            this.chkAgosto.Tag = "7";
            this.chkAgosto.Text = "Agosto";
            this.chkAgosto.UseVisualStyleBackColor = true;
            this.chkAgosto.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // txtJulio
            // 
            this.txtJulio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtJulio.AutoHideBorder = false;
            this.txtJulio.BackColor = System.Drawing.SystemColors.Window;
            this.txtJulio.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtJulio.ColumnasQueOcupa = 2;
            this.txtJulio.Etiqueta = "";
            this.txtJulio.FilasQueOcupa = 0;
            this.txtJulio.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtJulio.Location = new System.Drawing.Point(271, 12);
            this.txtJulio.MaxLength = 50;
            this.txtJulio.MinimumSize = new System.Drawing.Size(0, 45);
            this.txtJulio.Name = "txtJulio";
            this.txtJulio.Size = new System.Drawing.Size(75, 46);
            this.txtJulio.SoloLectura = false;
            this.txtJulio.TabIndex = 29;
            this.txtJulio.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Real;
            this.txtJulio.Valor = null;
            // 
            // chkJulio
            // 
            this.chkJulio.AutoSize = true;
            this.chkJulio.ForeColor = System.Drawing.SystemColors.GrayText;
            this.chkJulio.Location = new System.Drawing.Point(195, 35);
            this.chkJulio.Name = "chkJulio";
            this.chkJulio.Size = new System.Drawing.Size(47, 17);
            this.chkJulio.TabIndex = 28;
            this.chkJulio.Tag = "6";
            this.chkJulio.Text = "Julio";
            this.chkJulio.UseVisualStyleBackColor = true;
            this.chkJulio.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // txtJunio
            // 
            this.txtJunio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtJunio.AutoHideBorder = false;
            this.txtJunio.BackColor = System.Drawing.SystemColors.Window;
            this.txtJunio.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtJunio.ColumnasQueOcupa = 2;
            this.txtJunio.Etiqueta = "";
            this.txtJunio.FilasQueOcupa = 0;
            this.txtJunio.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtJunio.Location = new System.Drawing.Point(75, 226);
            this.txtJunio.MaxLength = 50;
            this.txtJunio.MinimumSize = new System.Drawing.Size(0, 45);
            this.txtJunio.Name = "txtJunio";
            this.txtJunio.Size = new System.Drawing.Size(75, 46);
            this.txtJunio.SoloLectura = false;
            this.txtJunio.TabIndex = 27;
            this.txtJunio.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Real;
            this.txtJunio.Valor = null;
            // 
            // chkJunio
            // 
            this.chkJunio.AutoSize = true;
            this.chkJunio.ForeColor = System.Drawing.SystemColors.GrayText;
            this.chkJunio.Location = new System.Drawing.Point(12, 246);
            this.chkJunio.Name = "chkJunio";
            this.chkJunio.Size = new System.Drawing.Size(51, 17);
            this.chkJunio.TabIndex = 26;
            this.chkJunio.Tag = "5";
            this.chkJunio.Text = "Junio";
            this.chkJunio.UseVisualStyleBackColor = true;
            this.chkJunio.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // txtMayo
            // 
            this.txtMayo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMayo.AutoHideBorder = false;
            this.txtMayo.BackColor = System.Drawing.SystemColors.Window;
            this.txtMayo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtMayo.ColumnasQueOcupa = 2;
            this.txtMayo.Etiqueta = "";
            this.txtMayo.FilasQueOcupa = 0;
            this.txtMayo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtMayo.Location = new System.Drawing.Point(75, 183);
            this.txtMayo.MaxLength = 50;
            this.txtMayo.MinimumSize = new System.Drawing.Size(0, 45);
            this.txtMayo.Name = "txtMayo";
            this.txtMayo.Size = new System.Drawing.Size(75, 46);
            this.txtMayo.SoloLectura = false;
            this.txtMayo.TabIndex = 25;
            this.txtMayo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Real;
            this.txtMayo.Valor = null;
            // 
            // chkMayo
            // 
            this.chkMayo.AutoSize = true;
            this.chkMayo.ForeColor = System.Drawing.SystemColors.GrayText;
            this.chkMayo.Location = new System.Drawing.Point(12, 204);
            this.chkMayo.Name = "chkMayo";
            this.chkMayo.Size = new System.Drawing.Size(52, 17);
            this.chkMayo.TabIndex = 24;
            this.chkMayo.Tag = "4";
            this.chkMayo.Text = "Mayo";
            this.chkMayo.UseVisualStyleBackColor = true;
            this.chkMayo.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // txtAbril
            // 
            this.txtAbril.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAbril.AutoHideBorder = false;
            this.txtAbril.BackColor = System.Drawing.SystemColors.Window;
            this.txtAbril.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtAbril.ColumnasQueOcupa = 2;
            this.txtAbril.Etiqueta = "";
            this.txtAbril.FilasQueOcupa = 0;
            this.txtAbril.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtAbril.Location = new System.Drawing.Point(75, 142);
            this.txtAbril.MaxLength = 50;
            this.txtAbril.MinimumSize = new System.Drawing.Size(0, 45);
            this.txtAbril.Name = "txtAbril";
            this.txtAbril.Size = new System.Drawing.Size(75, 46);
            this.txtAbril.SoloLectura = false;
            this.txtAbril.TabIndex = 23;
            this.txtAbril.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Real;
            this.txtAbril.Valor = null;
            // 
            // chkAbril
            // 
            this.chkAbril.AutoSize = true;
            this.chkAbril.ForeColor = System.Drawing.SystemColors.GrayText;
            this.chkAbril.Location = new System.Drawing.Point(12, 162);
            this.chkAbril.Name = "chkAbril";
            this.chkAbril.Size = new System.Drawing.Size(46, 17);
            this.chkAbril.TabIndex = 22;
            this.chkAbril.Tag = "3";
            this.chkAbril.Text = "Abril";
            this.chkAbril.UseVisualStyleBackColor = true;
            this.chkAbril.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // txtMarzo
            // 
            this.txtMarzo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMarzo.AutoHideBorder = false;
            this.txtMarzo.BackColor = System.Drawing.SystemColors.Window;
            this.txtMarzo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtMarzo.ColumnasQueOcupa = 2;
            this.txtMarzo.Etiqueta = "";
            this.txtMarzo.FilasQueOcupa = 0;
            this.txtMarzo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtMarzo.Location = new System.Drawing.Point(75, 99);
            this.txtMarzo.MaxLength = 50;
            this.txtMarzo.MinimumSize = new System.Drawing.Size(0, 45);
            this.txtMarzo.Name = "txtMarzo";
            this.txtMarzo.Size = new System.Drawing.Size(75, 46);
            this.txtMarzo.SoloLectura = false;
            this.txtMarzo.TabIndex = 21;
            this.txtMarzo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Real;
            this.txtMarzo.Valor = null;
            // 
            // chkMarzo
            // 
            this.chkMarzo.AutoSize = true;
            this.chkMarzo.ForeColor = System.Drawing.SystemColors.GrayText;
            this.chkMarzo.Location = new System.Drawing.Point(12, 120);
            this.chkMarzo.Name = "chkMarzo";
            this.chkMarzo.Size = new System.Drawing.Size(55, 17);
            this.chkMarzo.TabIndex = 20;
            this.chkMarzo.Tag = "2";
            this.chkMarzo.Text = "Marzo";
            this.chkMarzo.UseVisualStyleBackColor = true;
            this.chkMarzo.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // txtFebrero
            // 
            this.txtFebrero.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFebrero.AutoHideBorder = false;
            this.txtFebrero.BackColor = System.Drawing.SystemColors.Window;
            this.txtFebrero.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtFebrero.ColumnasQueOcupa = 2;
            this.txtFebrero.Etiqueta = "";
            this.txtFebrero.FilasQueOcupa = 0;
            this.txtFebrero.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtFebrero.Location = new System.Drawing.Point(75, 55);
            this.txtFebrero.MaxLength = 50;
            this.txtFebrero.MinimumSize = new System.Drawing.Size(0, 45);
            this.txtFebrero.Name = "txtFebrero";
            this.txtFebrero.Size = new System.Drawing.Size(75, 46);
            this.txtFebrero.SoloLectura = false;
            this.txtFebrero.TabIndex = 19;
            this.txtFebrero.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Real;
            this.txtFebrero.Valor = null;
            // 
            // chkFebrero
            // 
            this.chkFebrero.AutoSize = true;
            this.chkFebrero.ForeColor = System.Drawing.SystemColors.GrayText;
            this.chkFebrero.Location = new System.Drawing.Point(12, 77);
            this.chkFebrero.Name = "chkFebrero";
            this.chkFebrero.Size = new System.Drawing.Size(62, 17);
            this.chkFebrero.TabIndex = 18;
            this.chkFebrero.Tag = "1";
            this.chkFebrero.Text = "Febrero";
            this.chkFebrero.UseVisualStyleBackColor = true;
            this.chkFebrero.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // lblImporte
            // 
            this.lblImporte.AutoSize = true;
            this.lblImporte.BackColor = System.Drawing.SystemColors.Window;
            this.lblImporte.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblImporte.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImporte.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblImporte.Location = new System.Drawing.Point(77, 9);
            this.lblImporte.Name = "lblImporte";
            this.lblImporte.Size = new System.Drawing.Size(42, 13);
            this.lblImporte.TabIndex = 17;
            this.lblImporte.Text = "Importe";
            // 
            // lmlMes
            // 
            this.lmlMes.AutoSize = true;
            this.lmlMes.BackColor = System.Drawing.SystemColors.Window;
            this.lmlMes.Cursor = System.Windows.Forms.Cursors.Default;
            this.lmlMes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lmlMes.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lmlMes.Location = new System.Drawing.Point(12, 9);
            this.lmlMes.Name = "lmlMes";
            this.lmlMes.Size = new System.Drawing.Size(27, 13);
            this.lmlMes.TabIndex = 16;
            this.lmlMes.Text = "Mes";
            // 
            // txtEnero
            // 
            this.txtEnero.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEnero.AutoHideBorder = false;
            this.txtEnero.BackColor = System.Drawing.SystemColors.Window;
            this.txtEnero.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtEnero.ColumnasQueOcupa = 2;
            this.txtEnero.Etiqueta = "";
            this.txtEnero.FilasQueOcupa = 0;
            this.txtEnero.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtEnero.Location = new System.Drawing.Point(75, 12);
            this.txtEnero.MaxLength = 50;
            this.txtEnero.MinimumSize = new System.Drawing.Size(0, 45);
            this.txtEnero.Name = "txtEnero";
            this.txtEnero.Size = new System.Drawing.Size(75, 46);
            this.txtEnero.SoloLectura = false;
            this.txtEnero.TabIndex = 15;
            this.txtEnero.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Real;
            this.txtEnero.Valor = null;
            // 
            // chkenero
            // 
            this.chkenero.AutoSize = true;
            this.chkenero.ForeColor = System.Drawing.SystemColors.GrayText;
            this.chkenero.Location = new System.Drawing.Point(12, 35);
            this.chkenero.Name = "chkenero";
            this.chkenero.Size = new System.Drawing.Size(54, 17);
            this.chkenero.TabIndex = 11;
            this.chkenero.Tag = "0";
            this.chkenero.Text = "Enero";
            this.chkenero.UseVisualStyleBackColor = true;
            this.chkenero.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel3.Controls.Add(this.btnAceptar);
            this.panel3.Controls.Add(this.btnCancelar);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(403, 53);
            this.panel3.TabIndex = 89;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(108, 4);
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.btnAceptar.MinimumSize = new System.Drawing.Size(0, 45);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 45);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(204, 4);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.btnCancelar.MinimumSize = new System.Drawing.Size(0, 45);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 45);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            // 
            // frmBonificacionFBonificada
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(403, 343);
            this.Controls.Add(this.splitContainer1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBonificacionFBonificada";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bonificación Mensual";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.pnlContenido.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel pnlContenido;
        private Controles.MNCampo txtEnero;
        private System.Windows.Forms.CheckBox chkenero;
        private System.Windows.Forms.Panel panel3;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private System.Windows.Forms.Label lblImporte;
        private System.Windows.Forms.Label lmlMes;
        private Controles.MNCampo txtDiciembre;
        private System.Windows.Forms.CheckBox chkDiciembre;
        private Controles.MNCampo txtNoviembre;
        private System.Windows.Forms.CheckBox chkNoviembre;
        private Controles.MNCampo txtOctubre;
        private System.Windows.Forms.CheckBox chkOctubre;
        private Controles.MNCampo txtSeptiembre;
        private System.Windows.Forms.CheckBox chkSeptiembre;
        private Controles.MNCampo txtAgosto;
        private System.Windows.Forms.CheckBox chkAgosto;
        private Controles.MNCampo txtJulio;
        private System.Windows.Forms.CheckBox chkJulio;
        private Controles.MNCampo txtJunio;
        private System.Windows.Forms.CheckBox chkJunio;
        private Controles.MNCampo txtMayo;
        private System.Windows.Forms.CheckBox chkMayo;
        private Controles.MNCampo txtAbril;
        private System.Windows.Forms.CheckBox chkAbril;
        private Controles.MNCampo txtMarzo;
        private System.Windows.Forms.CheckBox chkMarzo;
        private Controles.MNCampo txtFebrero;
        private System.Windows.Forms.CheckBox chkFebrero;
        private System.Windows.Forms.Label lblImporte2;
        private System.Windows.Forms.Label label2;
    }
}
