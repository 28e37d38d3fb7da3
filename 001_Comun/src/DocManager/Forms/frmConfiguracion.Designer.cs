namespace Comun.DocManager.Forms
{
    partial class frmConfiguracion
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlCapturar = new System.Windows.Forms.Panel();
            this.txtrutaCaptura = new Controles.IxraLix.MNTextEdit();
            this.btnCapturar = new Controles.IxraLix.DaltaVia_WinForms();
            this.chkCapturaBorrar = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkCapturaAuto = new System.Windows.Forms.CheckBox();
            this.pnlPaginasFirma = new System.Windows.Forms.Panel();
            this.comboPaginasFirma = new System.Windows.Forms.ComboBox();
            this.lblPaginasFirma = new System.Windows.Forms.Label();
            this.pnlPosicionFirma = new System.Windows.Forms.Panel();
            this.comboPosicionFirma = new System.Windows.Forms.ComboBox();
            this.lblPosicionFirma = new System.Windows.Forms.Label();
            this.pnlEnviarA = new System.Windows.Forms.Panel();
            this.chkEnviarA = new System.Windows.Forms.CheckBox();
            this.pnlVisor = new System.Windows.Forms.Panel();
            this.comboVisor = new System.Windows.Forms.ComboBox();
            this.lblVisor = new System.Windows.Forms.Label();
            this.pnlVentanaAlta = new System.Windows.Forms.Panel();
            this.radioAbrirWord = new System.Windows.Forms.RadioButton();
            this.radioIndependiente = new System.Windows.Forms.RadioButton();
            this.radioAbajo = new System.Windows.Forms.RadioButton();
            this.radioDerecha = new System.Windows.Forms.RadioButton();
            this.lblVentanaAlta = new System.Windows.Forms.Label();
            this.pnlDocumentos = new System.Windows.Forms.Panel();
            this.chkImagenesCorreo = new System.Windows.Forms.CheckBox();
            this.chkPresupuestos = new System.Windows.Forms.CheckBox();
            this.chkLinks = new System.Windows.Forms.CheckBox();
            this.chkMensajeCorreo = new System.Windows.Forms.CheckBox();
            this.chkLexnet = new System.Windows.Forms.CheckBox();
            this.chkCorreo = new System.Windows.Forms.CheckBox();
            this.chkProforma = new System.Windows.Forms.CheckBox();
            this.chkFacturas = new System.Windows.Forms.CheckBox();
            this.chkHistorial = new System.Windows.Forms.CheckBox();
            this.chkDocumentacion = new System.Windows.Forms.CheckBox();
            this.radioMostrarSolo = new System.Windows.Forms.RadioButton();
            this.radioMostrarTodo = new System.Windows.Forms.RadioButton();
            this.lblDocumentos = new System.Windows.Forms.Label();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.flowPaneles = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.pnlCapturar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtrutaCaptura.Properties)).BeginInit();
            this.pnlPaginasFirma.SuspendLayout();
            this.pnlPosicionFirma.SuspendLayout();
            this.pnlEnviarA.SuspendLayout();
            this.pnlVisor.SuspendLayout();
            this.pnlVentanaAlta.SuspendLayout();
            this.pnlDocumentos.SuspendLayout();
            this.flowPaneles.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCapturar
            // 
            this.pnlCapturar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCapturar.Controls.Add(this.txtrutaCaptura);
            this.pnlCapturar.Controls.Add(this.btnCapturar);
            this.pnlCapturar.Controls.Add(this.chkCapturaBorrar);
            this.pnlCapturar.Controls.Add(this.label1);
            this.pnlCapturar.Controls.Add(this.chkCapturaAuto);
            this.pnlCapturar.Location = new System.Drawing.Point(33, 604);
            this.pnlCapturar.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.pnlCapturar.Name = "pnlCapturar";
            this.pnlCapturar.Size = new System.Drawing.Size(300, 96);
            this.pnlCapturar.TabIndex = 9;
            // 
            // txtrutaCaptura
            // 
            this.txtrutaCaptura.BorderColor = System.Drawing.Color.Transparent;
            this.txtrutaCaptura.HideBoxBorder = false;
            this.txtrutaCaptura.Location = new System.Drawing.Point(22, 43);
            this.txtrutaCaptura.Name = "txtrutaCaptura";
            this.txtrutaCaptura.Size = new System.Drawing.Size(226, 20);
            this.txtrutaCaptura.TabIndex = 9;
            this.txtrutaCaptura.ValorInterno = "";
            // 
            // btnCapturar
            // 
            this.btnCapturar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCapturar.FlatAppearance.BorderSize = 0;
            this.btnCapturar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCapturar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCapturar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCapturar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCapturar.ForeColor = System.Drawing.Color.White;
            this.btnCapturar.Location = new System.Drawing.Point(253, 42);
            this.btnCapturar.Name = "btnCapturar";
            this.btnCapturar.Size = new System.Drawing.Size(27, 21);
            this.btnCapturar.TabIndex = 8;
            this.btnCapturar.Text = "...";
            this.btnCapturar.UseVisualStyleBackColor = false;
            this.btnCapturar.Click += new System.EventHandler(this.btnCapturar_Click);
            // 
            // chkCapturaBorrar
            // 
            this.chkCapturaBorrar.AutoSize = true;
            this.chkCapturaBorrar.Location = new System.Drawing.Point(7, 69);
            this.chkCapturaBorrar.Name = "chkCapturaBorrar";
            this.chkCapturaBorrar.Size = new System.Drawing.Size(268, 17);
            this.chkCapturaBorrar.TabIndex = 7;
            this.chkCapturaBorrar.Text = "Eliminar los documentos de la carpeta al importarlos";
            this.chkCapturaBorrar.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(229, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Seleccionar carpeta para capturar documentos";
            // 
            // chkCapturaAuto
            // 
            this.chkCapturaAuto.AutoSize = true;
            this.chkCapturaAuto.Location = new System.Drawing.Point(8, 3);
            this.chkCapturaAuto.Name = "chkCapturaAuto";
            this.chkCapturaAuto.Size = new System.Drawing.Size(272, 17);
            this.chkCapturaAuto.TabIndex = 5;
            this.chkCapturaAuto.Text = "Detección automática de documentos para capturar";
            this.chkCapturaAuto.UseVisualStyleBackColor = true;
            // 
            // pnlPaginasFirma
            // 
            this.pnlPaginasFirma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPaginasFirma.Controls.Add(this.comboPaginasFirma);
            this.pnlPaginasFirma.Controls.Add(this.lblPaginasFirma);
            this.pnlPaginasFirma.Location = new System.Drawing.Point(33, 545);
            this.pnlPaginasFirma.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.pnlPaginasFirma.Name = "pnlPaginasFirma";
            this.pnlPaginasFirma.Size = new System.Drawing.Size(300, 53);
            this.pnlPaginasFirma.TabIndex = 8;
            // 
            // comboPaginasFirma
            // 
            this.comboPaginasFirma.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPaginasFirma.FormattingEnabled = true;
            this.comboPaginasFirma.Location = new System.Drawing.Point(37, 21);
            this.comboPaginasFirma.Name = "comboPaginasFirma";
            this.comboPaginasFirma.Size = new System.Drawing.Size(155, 21);
            this.comboPaginasFirma.TabIndex = 1;
            // 
            // lblPaginasFirma
            // 
            this.lblPaginasFirma.AutoSize = true;
            this.lblPaginasFirma.Location = new System.Drawing.Point(35, 5);
            this.lblPaginasFirma.Name = "lblPaginasFirma";
            this.lblPaginasFirma.Size = new System.Drawing.Size(204, 13);
            this.lblPaginasFirma.TabIndex = 0;
            this.lblPaginasFirma.Text = "Página en que se mostrará la Firma Digital";
            // 
            // pnlPosicionFirma
            // 
            this.pnlPosicionFirma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPosicionFirma.Controls.Add(this.comboPosicionFirma);
            this.pnlPosicionFirma.Controls.Add(this.lblPosicionFirma);
            this.pnlPosicionFirma.Location = new System.Drawing.Point(33, 486);
            this.pnlPosicionFirma.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.pnlPosicionFirma.Name = "pnlPosicionFirma";
            this.pnlPosicionFirma.Size = new System.Drawing.Size(300, 53);
            this.pnlPosicionFirma.TabIndex = 7;
            // 
            // comboPosicionFirma
            // 
            this.comboPosicionFirma.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPosicionFirma.FormattingEnabled = true;
            this.comboPosicionFirma.Location = new System.Drawing.Point(37, 21);
            this.comboPosicionFirma.Name = "comboPosicionFirma";
            this.comboPosicionFirma.Size = new System.Drawing.Size(155, 21);
            this.comboPosicionFirma.TabIndex = 1;
            // 
            // lblPosicionFirma
            // 
            this.lblPosicionFirma.AutoSize = true;
            this.lblPosicionFirma.Location = new System.Drawing.Point(35, 5);
            this.lblPosicionFirma.Name = "lblPosicionFirma";
            this.lblPosicionFirma.Size = new System.Drawing.Size(141, 13);
            this.lblPosicionFirma.TabIndex = 0;
            this.lblPosicionFirma.Text = "Ubicación de la Firma Digital";
            // 
            // pnlEnviarA
            // 
            this.pnlEnviarA.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlEnviarA.Controls.Add(this.chkEnviarA);
            this.pnlEnviarA.Location = new System.Drawing.Point(33, 706);
            this.pnlEnviarA.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.pnlEnviarA.Name = "pnlEnviarA";
            this.pnlEnviarA.Size = new System.Drawing.Size(300, 44);
            this.pnlEnviarA.TabIndex = 6;
            // 
            // chkEnviarA
            // 
            this.chkEnviarA.AutoSize = true;
            this.chkEnviarA.Location = new System.Drawing.Point(8, 14);
            this.chkEnviarA.Name = "chkEnviarA";
            this.chkEnviarA.Size = new System.Drawing.Size(246, 17);
            this.chkEnviarA.TabIndex = 4;
            this.chkEnviarA.Text = "Añadir Adjuntos WelleTo al menú 'Enviar A'";
            this.chkEnviarA.UseVisualStyleBackColor = true;
            this.chkEnviarA.Click += new System.EventHandler(this.chkEnviarA_CheckedChanged);
            // 
            // pnlVisor
            // 
            this.pnlVisor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlVisor.Controls.Add(this.comboVisor);
            this.pnlVisor.Controls.Add(this.lblVisor);
            this.pnlVisor.Location = new System.Drawing.Point(33, 427);
            this.pnlVisor.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.pnlVisor.Name = "pnlVisor";
            this.pnlVisor.Size = new System.Drawing.Size(300, 53);
            this.pnlVisor.TabIndex = 4;
            // 
            // comboVisor
            // 
            this.comboVisor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboVisor.FormattingEnabled = true;
            this.comboVisor.Location = new System.Drawing.Point(37, 21);
            this.comboVisor.Name = "comboVisor";
            this.comboVisor.Size = new System.Drawing.Size(155, 21);
            this.comboVisor.TabIndex = 1;
            // 
            // lblVisor
            // 
            this.lblVisor.AutoSize = true;
            this.lblVisor.Location = new System.Drawing.Point(35, 5);
            this.lblVisor.Name = "lblVisor";
            this.lblVisor.Size = new System.Drawing.Size(130, 13);
            this.lblVisor.TabIndex = 0;
            this.lblVisor.Text = "Visor de documentos PDF";
            // 
            // pnlVentanaAlta
            // 
            this.pnlVentanaAlta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlVentanaAlta.Controls.Add(this.radioAbrirWord);
            this.pnlVentanaAlta.Controls.Add(this.radioIndependiente);
            this.pnlVentanaAlta.Controls.Add(this.radioAbajo);
            this.pnlVentanaAlta.Controls.Add(this.radioDerecha);
            this.pnlVentanaAlta.Controls.Add(this.lblVentanaAlta);
            this.pnlVentanaAlta.Location = new System.Drawing.Point(33, 302);
            this.pnlVentanaAlta.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.pnlVentanaAlta.Name = "pnlVentanaAlta";
            this.pnlVentanaAlta.Size = new System.Drawing.Size(300, 119);
            this.pnlVentanaAlta.TabIndex = 2;
            // 
            // radioAbrirWord
            // 
            this.radioAbrirWord.AutoSize = true;
            this.radioAbrirWord.Location = new System.Drawing.Point(95, 92);
            this.radioAbrirWord.Name = "radioAbrirWord";
            this.radioAbrirWord.Size = new System.Drawing.Size(113, 17);
            this.radioAbrirWord.TabIndex = 7;
            this.radioAbrirWord.Text = "Abrir usando Word";
            this.radioAbrirWord.UseVisualStyleBackColor = true;
            // 
            // radioIndependiente
            // 
            this.radioIndependiente.AutoSize = true;
            this.radioIndependiente.Location = new System.Drawing.Point(95, 69);
            this.radioIndependiente.Name = "radioIndependiente";
            this.radioIndependiente.Size = new System.Drawing.Size(136, 17);
            this.radioIndependiente.TabIndex = 6;
            this.radioIndependiente.Text = "Ventana Independiente";
            this.radioIndependiente.UseVisualStyleBackColor = true;
            // 
            // radioAbajo
            // 
            this.radioAbajo.AutoSize = true;
            this.radioAbajo.Location = new System.Drawing.Point(95, 46);
            this.radioAbajo.Name = "radioAbajo";
            this.radioAbajo.Size = new System.Drawing.Size(52, 17);
            this.radioAbajo.TabIndex = 5;
            this.radioAbajo.Text = "Abajo";
            this.radioAbajo.UseVisualStyleBackColor = true;
            // 
            // radioDerecha
            // 
            this.radioDerecha.AutoSize = true;
            this.radioDerecha.Checked = true;
            this.radioDerecha.Location = new System.Drawing.Point(95, 23);
            this.radioDerecha.Name = "radioDerecha";
            this.radioDerecha.Size = new System.Drawing.Size(66, 17);
            this.radioDerecha.TabIndex = 4;
            this.radioDerecha.TabStop = true;
            this.radioDerecha.Text = "Derecha";
            this.radioDerecha.UseVisualStyleBackColor = true;
            // 
            // lblVentanaAlta
            // 
            this.lblVentanaAlta.AutoSize = true;
            this.lblVentanaAlta.Location = new System.Drawing.Point(5, 5);
            this.lblVentanaAlta.Name = "lblVentanaAlta";
            this.lblVentanaAlta.Size = new System.Drawing.Size(176, 13);
            this.lblVentanaAlta.TabIndex = 0;
            this.lblVentanaAlta.Text = "Ubicación ventana Alta Documento";
            // 
            // pnlDocumentos
            // 
            this.pnlDocumentos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDocumentos.Controls.Add(this.chkImagenesCorreo);
            this.pnlDocumentos.Controls.Add(this.chkPresupuestos);
            this.pnlDocumentos.Controls.Add(this.chkLinks);
            this.pnlDocumentos.Controls.Add(this.chkMensajeCorreo);
            this.pnlDocumentos.Controls.Add(this.chkLexnet);
            this.pnlDocumentos.Controls.Add(this.chkCorreo);
            this.pnlDocumentos.Controls.Add(this.chkProforma);
            this.pnlDocumentos.Controls.Add(this.chkFacturas);
            this.pnlDocumentos.Controls.Add(this.chkHistorial);
            this.pnlDocumentos.Controls.Add(this.chkDocumentacion);
            this.pnlDocumentos.Controls.Add(this.radioMostrarSolo);
            this.pnlDocumentos.Controls.Add(this.radioMostrarTodo);
            this.pnlDocumentos.Controls.Add(this.lblDocumentos);
            this.pnlDocumentos.Location = new System.Drawing.Point(33, 3);
            this.pnlDocumentos.Margin = new System.Windows.Forms.Padding(33, 3, 3, 3);
            this.pnlDocumentos.Name = "pnlDocumentos";
            this.pnlDocumentos.Size = new System.Drawing.Size(300, 293);
            this.pnlDocumentos.TabIndex = 1;
            // 
            // chkImagenesCorreo
            // 
            this.chkImagenesCorreo.AutoSize = true;
            this.chkImagenesCorreo.Location = new System.Drawing.Point(111, 203);
            this.chkImagenesCorreo.Name = "chkImagenesCorreo";
            this.chkImagenesCorreo.Size = new System.Drawing.Size(106, 17);
            this.chkImagenesCorreo.TabIndex = 12;
            this.chkImagenesCorreo.Text = "Imágenes Correo";
            this.chkImagenesCorreo.UseVisualStyleBackColor = true;
            // 
            // chkPresupuestos
            // 
            this.chkPresupuestos.AutoSize = true;
            this.chkPresupuestos.Location = new System.Drawing.Point(95, 159);
            this.chkPresupuestos.Name = "chkPresupuestos";
            this.chkPresupuestos.Size = new System.Drawing.Size(134, 17);
            this.chkPresupuestos.TabIndex = 7;
            this.chkPresupuestos.Text = "Adjuntos Presupuestos";
            this.chkPresupuestos.UseVisualStyleBackColor = true;
            // 
            // chkLinks
            // 
            this.chkLinks.AutoSize = true;
            this.chkLinks.Location = new System.Drawing.Point(95, 272);
            this.chkLinks.Name = "chkLinks";
            this.chkLinks.Size = new System.Drawing.Size(46, 17);
            this.chkLinks.TabIndex = 11;
            this.chkLinks.Text = "Link";
            this.chkLinks.UseVisualStyleBackColor = true;
            // 
            // chkMensajeCorreo
            // 
            this.chkMensajeCorreo.AutoSize = true;
            this.chkMensajeCorreo.Checked = true;
            this.chkMensajeCorreo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMensajeCorreo.Location = new System.Drawing.Point(95, 249);
            this.chkMensajeCorreo.Name = "chkMensajeCorreo";
            this.chkMensajeCorreo.Size = new System.Drawing.Size(57, 17);
            this.chkMensajeCorreo.TabIndex = 10;
            this.chkMensajeCorreo.Text = "Correo";
            this.chkMensajeCorreo.UseVisualStyleBackColor = true;
            // 
            // chkLexnet
            // 
            this.chkLexnet.AutoSize = true;
            this.chkLexnet.Location = new System.Drawing.Point(95, 226);
            this.chkLexnet.Name = "chkLexnet";
            this.chkLexnet.Size = new System.Drawing.Size(102, 17);
            this.chkLexnet.TabIndex = 9;
            this.chkLexnet.Text = "Adjuntos Lexnet";
            this.chkLexnet.UseVisualStyleBackColor = true;
            // 
            // chkCorreo
            // 
            this.chkCorreo.AutoSize = true;
            this.chkCorreo.Checked = true;
            this.chkCorreo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCorreo.Location = new System.Drawing.Point(95, 180);
            this.chkCorreo.Name = "chkCorreo";
            this.chkCorreo.Size = new System.Drawing.Size(101, 17);
            this.chkCorreo.TabIndex = 8;
            this.chkCorreo.Text = "Adjuntos Correo";
            this.chkCorreo.UseVisualStyleBackColor = true;
            this.chkCorreo.CheckedChanged += new System.EventHandler(this.chkCorreo_CheckedChanged);
            // 
            // chkProforma
            // 
            this.chkProforma.AutoSize = true;
            this.chkProforma.Location = new System.Drawing.Point(95, 136);
            this.chkProforma.Name = "chkProforma";
            this.chkProforma.Size = new System.Drawing.Size(112, 17);
            this.chkProforma.TabIndex = 6;
            this.chkProforma.Text = "Adjuntos Proforma";
            this.chkProforma.UseVisualStyleBackColor = true;
            // 
            // chkFacturas
            // 
            this.chkFacturas.AutoSize = true;
            this.chkFacturas.Location = new System.Drawing.Point(95, 113);
            this.chkFacturas.Name = "chkFacturas";
            this.chkFacturas.Size = new System.Drawing.Size(111, 17);
            this.chkFacturas.TabIndex = 5;
            this.chkFacturas.Text = "Adjuntos Facturas";
            this.chkFacturas.UseVisualStyleBackColor = true;
            // 
            // chkHistorial
            // 
            this.chkHistorial.AutoSize = true;
            this.chkHistorial.Checked = true;
            this.chkHistorial.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHistorial.Location = new System.Drawing.Point(95, 90);
            this.chkHistorial.Name = "chkHistorial";
            this.chkHistorial.Size = new System.Drawing.Size(193, 17);
            this.chkHistorial.TabIndex = 4;
            this.chkHistorial.Text = "Adjuntos y documentos del Historial";
            this.chkHistorial.UseVisualStyleBackColor = true;
            // 
            // chkDocumentacion
            // 
            this.chkDocumentacion.AutoSize = true;
            this.chkDocumentacion.Checked = true;
            this.chkDocumentacion.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDocumentacion.Location = new System.Drawing.Point(95, 67);
            this.chkDocumentacion.Name = "chkDocumentacion";
            this.chkDocumentacion.Size = new System.Drawing.Size(109, 17);
            this.chkDocumentacion.TabIndex = 3;
            this.chkDocumentacion.Text = "Pestaña Adjuntos";
            this.chkDocumentacion.UseVisualStyleBackColor = true;
            // 
            // radioMostrarSolo
            // 
            this.radioMostrarSolo.AutoSize = true;
            this.radioMostrarSolo.Location = new System.Drawing.Point(65, 44);
            this.radioMostrarSolo.Name = "radioMostrarSolo";
            this.radioMostrarSolo.Size = new System.Drawing.Size(82, 17);
            this.radioMostrarSolo.TabIndex = 2;
            this.radioMostrarSolo.TabStop = true;
            this.radioMostrarSolo.Text = "Mostrar solo";
            this.radioMostrarSolo.UseVisualStyleBackColor = true;
            // 
            // radioMostrarTodo
            // 
            this.radioMostrarTodo.AutoSize = true;
            this.radioMostrarTodo.Location = new System.Drawing.Point(65, 21);
            this.radioMostrarTodo.Name = "radioMostrarTodo";
            this.radioMostrarTodo.Size = new System.Drawing.Size(84, 17);
            this.radioMostrarTodo.TabIndex = 1;
            this.radioMostrarTodo.TabStop = true;
            this.radioMostrarTodo.Text = "Mostrar todo";
            this.radioMostrarTodo.UseVisualStyleBackColor = true;
            this.radioMostrarTodo.CheckedChanged += new System.EventHandler(this.radioMostrarTodo_CheckedChanged);
            // 
            // lblDocumentos
            // 
            this.lblDocumentos.AutoSize = true;
            this.lblDocumentos.Location = new System.Drawing.Point(5, 5);
            this.lblDocumentos.Name = "lblDocumentos";
            this.lblDocumentos.Size = new System.Drawing.Size(186, 13);
            this.lblDocumentos.TabIndex = 0;
            this.lblDocumentos.Text = "Seleccionar los documentos a mostrar";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(102, 10);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "&Guardar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(202, 10);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // flowPaneles
            // 
            this.flowPaneles.BackColor = System.Drawing.Color.White;
            this.flowPaneles.Controls.Add(this.pnlDocumentos);
            this.flowPaneles.Controls.Add(this.pnlVentanaAlta);
            this.flowPaneles.Controls.Add(this.pnlVisor);
            this.flowPaneles.Controls.Add(this.pnlPosicionFirma);
            this.flowPaneles.Controls.Add(this.pnlPaginasFirma);
            this.flowPaneles.Controls.Add(this.pnlCapturar);
            this.flowPaneles.Controls.Add(this.pnlEnviarA);
            this.flowPaneles.Location = new System.Drawing.Point(12, 12);
            this.flowPaneles.Name = "flowPaneles";
            this.flowPaneles.Size = new System.Drawing.Size(368, 401);
            this.flowPaneles.TabIndex = 10;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 425);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(394, 62);
            this.pnlBotones.TabIndex = 11;
            // 
            // frmConfiguracion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(394, 487);
            this.Controls.Add(this.pnlBotones);
            this.Controls.Add(this.flowPaneles);
            this.Estilo = Controles.IxraLix.LorreVik.EEstilo.Dialogo;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfiguracion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuración";
            this.Load += new System.EventHandler(this.frmConfiguracion_Load);
            this.pnlCapturar.ResumeLayout(false);
            this.pnlCapturar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtrutaCaptura.Properties)).EndInit();
            this.pnlPaginasFirma.ResumeLayout(false);
            this.pnlPaginasFirma.PerformLayout();
            this.pnlPosicionFirma.ResumeLayout(false);
            this.pnlPosicionFirma.PerformLayout();
            this.pnlEnviarA.ResumeLayout(false);
            this.pnlEnviarA.PerformLayout();
            this.pnlVisor.ResumeLayout(false);
            this.pnlVisor.PerformLayout();
            this.pnlVentanaAlta.ResumeLayout(false);
            this.pnlVentanaAlta.PerformLayout();
            this.pnlDocumentos.ResumeLayout(false);
            this.pnlDocumentos.PerformLayout();
            this.flowPaneles.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlDocumentos;
        private System.Windows.Forms.RadioButton radioMostrarSolo;
        private System.Windows.Forms.RadioButton radioMostrarTodo;
        private System.Windows.Forms.Label lblDocumentos;
        private System.Windows.Forms.CheckBox chkLexnet;
        private System.Windows.Forms.CheckBox chkCorreo;
        private System.Windows.Forms.CheckBox chkProforma;
        private System.Windows.Forms.CheckBox chkFacturas;
        private System.Windows.Forms.CheckBox chkHistorial;
        private System.Windows.Forms.CheckBox chkDocumentacion;
        private System.Windows.Forms.Panel pnlVentanaAlta;
        private System.Windows.Forms.Label lblVentanaAlta;
        private System.Windows.Forms.Panel pnlVisor;
        private System.Windows.Forms.ComboBox comboVisor;
        private System.Windows.Forms.Label lblVisor;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private System.Windows.Forms.RadioButton radioIndependiente;
        private System.Windows.Forms.RadioButton radioAbajo;
        private System.Windows.Forms.RadioButton radioDerecha;
        private System.Windows.Forms.RadioButton radioAbrirWord;
        private System.Windows.Forms.Panel pnlEnviarA;
        private System.Windows.Forms.CheckBox chkEnviarA;
        private System.Windows.Forms.CheckBox chkMensajeCorreo;
        private System.Windows.Forms.Panel pnlPosicionFirma;
        private System.Windows.Forms.ComboBox comboPosicionFirma;
        private System.Windows.Forms.Label lblPosicionFirma;
        private System.Windows.Forms.Panel pnlPaginasFirma;
        private System.Windows.Forms.Label lblPaginasFirma;
        private System.Windows.Forms.ComboBox comboPaginasFirma;
        private System.Windows.Forms.Panel pnlCapturar;
        private System.Windows.Forms.CheckBox chkCapturaBorrar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkCapturaAuto;
        private Controles.IxraLix.MNTextEdit txtrutaCaptura;
        private Controles.IxraLix.DaltaVia_WinForms btnCapturar;
        private System.Windows.Forms.CheckBox chkLinks;
        private System.Windows.Forms.CheckBox chkPresupuestos;
        private System.Windows.Forms.FlowLayoutPanel flowPaneles;
        private System.Windows.Forms.Panel pnlBotones;
        private System.Windows.Forms.CheckBox chkImagenesCorreo;
    }
}
