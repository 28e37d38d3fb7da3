namespace Controles
{
    partial class RichHtmlEditor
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
            this.barraHerramientas = new System.Windows.Forms.ToolStrip();
            this.btnCortar = new System.Windows.Forms.ToolStripButton();
            this.btnCopiar = new System.Windows.Forms.ToolStripButton();
            this.btnPegar = new System.Windows.Forms.ToolStripButton();
            this.btnDeshacer = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnIzquierda = new System.Windows.Forms.ToolStripButton();
            this.btnCentrado = new System.Windows.Forms.ToolStripButton();
            this.btnDerecha = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnNegrita = new System.Windows.Forms.ToolStripButton();
            this.btnCursiva = new System.Windows.Forms.ToolStripButton();
            this.btnSubrayado = new System.Windows.Forms.ToolStripButton();
            this.btnTachado = new System.Windows.Forms.ToolStripButton();
            this.btnLista = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDisSangria = new System.Windows.Forms.ToolStripButton();
            this.btnAumSangria = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnFuente = new System.Windows.Forms.ToolStripButton();
            this.btnColor = new System.Windows.Forms.ToolStripButton();
            this.btnColorFondo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnImagen = new System.Windows.Forms.ToolStripButton();
            this.btnInsertarLink = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnZoomIn = new System.Windows.Forms.ToolStripButton();
            this.tsbtnZoomOut = new System.Windows.Forms.ToolStripButton();
            this.tstxtZoomFactor = new System.Windows.Forms.ToolStripTextBox();
            this.pnlEditor = new System.Windows.Forms.Panel();
            this.editor = new System.Windows.Forms.RichTextBox();
            this.menuClickDerecho = new System.Windows.Forms.ContextMenuStrip();
            this.mnuCortar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopiar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPegar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSelecTodo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeshacer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFuente = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViñeta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuParrafo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuColores = new System.Windows.Forms.ToolStripMenuItem();
            this.txtPlano = new System.Windows.Forms.TextBox();
            this.barraHerramientas2 = new System.Windows.Forms.MenuStrip();
            this.archivoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.guardarComoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imprimirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.salirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ediciónToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCortar2 = new System.Windows.Forms.ToolStripMenuItem();
            this.copiarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pegarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.seleccionarTodoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deshacerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buscarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buscarToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.buscarSiguienteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reemplazarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buscarToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.formatoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnNegrita2 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCursiva2 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSubrayado2 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnFuente2 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnLista2 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnIzquierda2 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDerecha2 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCentrado2 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAumSangria2 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDisSangria2 = new System.Windows.Forms.ToolStripMenuItem();
            this.panelHerramientas = new System.Windows.Forms.Panel();
            this.btnMostrarBarra = new System.Windows.Forms.PictureBox();
            this.barraHerramientas.SuspendLayout();
            this.pnlEditor.SuspendLayout();
            this.menuClickDerecho.SuspendLayout();
            this.barraHerramientas2.SuspendLayout();
            this.panelHerramientas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMostrarBarra)).BeginInit();
            this.SuspendLayout();
            // 
            // barraHerramientas
            // 
            this.barraHerramientas.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.barraHerramientas.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCortar,
            this.btnCopiar,
            this.btnPegar,
            this.btnDeshacer,
            this.toolStripSeparator4,
            this.btnIzquierda,
            this.btnCentrado,
            this.btnDerecha,
            this.toolStripSeparator1,
            this.btnNegrita,
            this.btnCursiva,
            this.btnSubrayado,
            this.btnTachado,
            this.btnLista,
            this.toolStripSeparator5,
            this.btnDisSangria,
            this.btnAumSangria,
            this.toolStripSeparator2,
            this.btnFuente,
            this.btnColor,
            this.btnColorFondo,
            this.toolStripSeparator3,
            this.btnImagen,
            this.btnInsertarLink,
            this.toolStripSeparator6,
            this.tsbtnZoomIn,
            this.tsbtnZoomOut,
            this.tstxtZoomFactor});
            this.barraHerramientas.Location = new System.Drawing.Point(0, 0);
            this.barraHerramientas.Name = "barraHerramientas";
            this.barraHerramientas.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.barraHerramientas.Size = new System.Drawing.Size(702, 25);
            this.barraHerramientas.TabIndex = 2;
            this.barraHerramientas.Text = "toolStrip1";
            // 
            // btnCortar
            // 
            this.btnCortar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCortar.Enabled = false;
            this.btnCortar.Image = global::Controles.Properties.Resources.Cortar_16x16__Cut_1_Green_;
            this.btnCortar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCortar.Name = "btnCortar";
            this.btnCortar.Size = new System.Drawing.Size(23, 22);
            this.btnCortar.Text = "Cortar";
            this.btnCortar.ToolTipText = "Cortar  (Ctrl+X)";
            this.btnCortar.Click += new System.EventHandler(this.btnCortar_Click);
            // 
            // btnCopiar
            // 
            this.btnCopiar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCopiar.Enabled = false;
            this.btnCopiar.Image = global::Controles.Properties.Resources.Copiar_16x16__copy_;
            this.btnCopiar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopiar.Name = "btnCopiar";
            this.btnCopiar.Size = new System.Drawing.Size(23, 22);
            this.btnCopiar.Text = "Copiar";
            this.btnCopiar.ToolTipText = "Copiar  (Ctrl+C)";
            this.btnCopiar.Click += new System.EventHandler(this.btnCopiar_Click);
            // 
            // btnPegar
            // 
            this.btnPegar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPegar.Image = global::Controles.Properties.Resources.Pegar_16x16__paste_;
            this.btnPegar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPegar.Name = "btnPegar";
            this.btnPegar.Size = new System.Drawing.Size(23, 22);
            this.btnPegar.Text = "Pegar";
            this.btnPegar.ToolTipText = "Pegar  (Ctrl+V)";
            this.btnPegar.Click += new System.EventHandler(this.btnPegar_Click);
            // 
            // btnDeshacer
            // 
            this.btnDeshacer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDeshacer.Enabled = false;
            this.btnDeshacer.Image = global::Controles.Properties.Resources.undo_of;
            this.btnDeshacer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDeshacer.Name = "btnDeshacer";
            this.btnDeshacer.Size = new System.Drawing.Size(23, 22);
            this.btnDeshacer.Text = "Deshacer";
            this.btnDeshacer.ToolTipText = "Deshacer  (Ctrl+Z)";
            this.btnDeshacer.Click += new System.EventHandler(this.btnDeshacer_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // btnIzquierda
            // 
            this.btnIzquierda.Checked = true;
            this.btnIzquierda.CheckOnClick = true;
            this.btnIzquierda.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnIzquierda.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnIzquierda.Image = global::Controles.Properties.Resources.Izquierda;
            this.btnIzquierda.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnIzquierda.Name = "btnIzquierda";
            this.btnIzquierda.Size = new System.Drawing.Size(23, 22);
            this.btnIzquierda.Text = "Alineado izquierda";
            this.btnIzquierda.CheckedChanged += new System.EventHandler(this.btnIzquierda_CheckedChanged);
            this.btnIzquierda.Click += new System.EventHandler(this.btnIzquierda_Click);
            // 
            // btnCentrado
            // 
            this.btnCentrado.CheckOnClick = true;
            this.btnCentrado.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCentrado.Image = global::Controles.Properties.Resources.Centrado;
            this.btnCentrado.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCentrado.Name = "btnCentrado";
            this.btnCentrado.Size = new System.Drawing.Size(23, 22);
            this.btnCentrado.Text = "Centrado";
            this.btnCentrado.CheckedChanged += new System.EventHandler(this.btnCentrado_CheckedChanged);
            this.btnCentrado.Click += new System.EventHandler(this.btnCentrado_Click);
            // 
            // btnDerecha
            // 
            this.btnDerecha.CheckOnClick = true;
            this.btnDerecha.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDerecha.Image = global::Controles.Properties.Resources.Derecha;
            this.btnDerecha.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDerecha.Name = "btnDerecha";
            this.btnDerecha.Size = new System.Drawing.Size(23, 22);
            this.btnDerecha.Text = "Alineado derecha";
            this.btnDerecha.CheckedChanged += new System.EventHandler(this.btnDerecha_CheckedChanged);
            this.btnDerecha.Click += new System.EventHandler(this.btnDerecha_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnNegrita
            // 
            this.btnNegrita.CheckOnClick = true;
            this.btnNegrita.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNegrita.Image = global::Controles.Properties.Resources.Negrita_16x16;
            this.btnNegrita.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNegrita.Name = "btnNegrita";
            this.btnNegrita.Size = new System.Drawing.Size(23, 22);
            this.btnNegrita.Text = "Negrita";
            this.btnNegrita.ToolTipText = "Negrita (Ctrl+N)";
            this.btnNegrita.Click += new System.EventHandler(this.btnNegrita_Click);
            // 
            // btnCursiva
            // 
            this.btnCursiva.CheckOnClick = true;
            this.btnCursiva.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCursiva.Image = global::Controles.Properties.Resources.Cursiva_16x16;
            this.btnCursiva.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCursiva.Name = "btnCursiva";
            this.btnCursiva.Size = new System.Drawing.Size(23, 22);
            this.btnCursiva.Text = "Cursiva";
            this.btnCursiva.ToolTipText = "Cursiva  (Ctrl+K)";
            this.btnCursiva.Click += new System.EventHandler(this.btnCursiva_Click);
            // 
            // btnSubrayado
            // 
            this.btnSubrayado.CheckOnClick = true;
            this.btnSubrayado.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSubrayado.Image = global::Controles.Properties.Resources.Subrayado_16x16;
            this.btnSubrayado.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSubrayado.Name = "btnSubrayado";
            this.btnSubrayado.Size = new System.Drawing.Size(23, 22);
            this.btnSubrayado.Text = "Subrayado";
            this.btnSubrayado.ToolTipText = "Subrayado  (Ctrl+S)";
            this.btnSubrayado.Click += new System.EventHandler(this.btnSubrayado_Click);
            // 
            // btnTachado
            // 
            this.btnTachado.CheckOnClick = true;
            this.btnTachado.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnTachado.Image = global::Controles.Properties.Resources.Tachado_16x16;
            this.btnTachado.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTachado.Name = "btnTachado";
            this.btnTachado.Size = new System.Drawing.Size(23, 22);
            this.btnTachado.Text = "Tachado";
            this.btnTachado.ToolTipText = "Tachado  (Ctrl+T)";
            this.btnTachado.Click += new System.EventHandler(this.btnTachado_Click);
            // 
            // btnLista
            // 
            this.btnLista.CheckOnClick = true;
            this.btnLista.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLista.Image = global::Controles.Properties.Resources.Lista;
            this.btnLista.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLista.Name = "btnLista";
            this.btnLista.Size = new System.Drawing.Size(23, 22);
            this.btnLista.Text = "Lista";
            this.btnLista.Click += new System.EventHandler(this.ControlTabulacion_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // btnDisSangria
            // 
            this.btnDisSangria.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDisSangria.Image = global::Controles.Properties.Resources.Reducir_Sangría_16x16__arrow_left_2_;
            this.btnDisSangria.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDisSangria.Name = "btnDisSangria";
            this.btnDisSangria.Size = new System.Drawing.Size(23, 22);
            this.btnDisSangria.Text = "Disminuir sangria";
            this.btnDisSangria.Click += new System.EventHandler(this.ControlTabulacion_Click);
            // 
            // btnAumSangria
            // 
            this.btnAumSangria.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAumSangria.Image = global::Controles.Properties.Resources.Ampliar_Sangría_16x16__arrow_right_2_;
            this.btnAumSangria.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAumSangria.Name = "btnAumSangria";
            this.btnAumSangria.Size = new System.Drawing.Size(23, 22);
            this.btnAumSangria.Text = "Aumentar Sangria";
            this.btnAumSangria.Click += new System.EventHandler(this.ControlTabulacion_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnFuente
            // 
            this.btnFuente.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFuente.Image = global::Controles.Properties.Resources.Fuente_16x16__fonts_;
            this.btnFuente.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFuente.Name = "btnFuente";
            this.btnFuente.Size = new System.Drawing.Size(23, 22);
            this.btnFuente.Text = "Fuente";
            this.btnFuente.Click += new System.EventHandler(this.btnFuente_Click);
            // 
            // btnColor
            // 
            this.btnColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnColor.Image = global::Controles.Properties.Resources.icono_color_fuente;
            this.btnColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(23, 22);
            this.btnColor.Text = "Color de fuente";
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnColorFondo
            // 
            this.btnColorFondo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnColorFondo.Image = global::Controles.Properties.Resources.color_fondo;
            this.btnColorFondo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnColorFondo.Name = "btnColorFondo";
            this.btnColorFondo.Size = new System.Drawing.Size(23, 22);
            this.btnColorFondo.Text = "Color de fondo";
            this.btnColorFondo.Click += new System.EventHandler(this.btnColorFondo_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnImagen
            // 
            this.btnImagen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnImagen.Image = global::Controles.Properties.Resources.Clip_16x16;
            this.btnImagen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnImagen.Name = "btnImagen";
            this.btnImagen.Size = new System.Drawing.Size(23, 22);
            this.btnImagen.Text = "Insertar imagen como adjunto";
            this.btnImagen.Visible = false;
            this.btnImagen.Click += new System.EventHandler(this.btnImagen_Click);
            // 
            // btnInsertarLink
            // 
            this.btnInsertarLink.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnInsertarLink.Image = global::Controles.Properties.Resources.Ver_Imagen_16x16__photograph_1_;
            this.btnInsertarLink.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnInsertarLink.Name = "btnInsertarLink";
            this.btnInsertarLink.Size = new System.Drawing.Size(23, 22);
            this.btnInsertarLink.Text = "Insertar imagen externa";
            this.btnInsertarLink.ToolTipText = "Insertar imagen externa";
            this.btnInsertarLink.Visible = false;
            this.btnInsertarLink.Click += new System.EventHandler(this.btnInsertarLink_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator6.Visible = false;
            // 
            // tsbtnZoomIn
            // 
            this.tsbtnZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnZoomIn.Image = global::Controles.Properties.Resources.zoomin;
            this.tsbtnZoomIn.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbtnZoomIn.Name = "tsbtnZoomIn";
            this.tsbtnZoomIn.Size = new System.Drawing.Size(23, 22);
            this.tsbtnZoomIn.Text = "toolStripButton1";
            this.tsbtnZoomIn.ToolTipText = "Zoom In";
            this.tsbtnZoomIn.Click += new System.EventHandler(this.tsbtnZoomIn_Click);
            // 
            // tsbtnZoomOut
            // 
            this.tsbtnZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnZoomOut.Image = global::Controles.Properties.Resources.zoomout;
            this.tsbtnZoomOut.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbtnZoomOut.Name = "tsbtnZoomOut";
            this.tsbtnZoomOut.Size = new System.Drawing.Size(23, 22);
            this.tsbtnZoomOut.Text = "toolStripButton2";
            this.tsbtnZoomOut.ToolTipText = "Zoom Out";
            this.tsbtnZoomOut.Click += new System.EventHandler(this.tsbtnZoomOut_Click);
            // 
            // tstxtZoomFactor
            // 
            this.tstxtZoomFactor.Name = "tstxtZoomFactor";
            this.tstxtZoomFactor.Size = new System.Drawing.Size(30, 25);
            this.tstxtZoomFactor.Visible = false;
            // 
            // pnlEditor
            // 
            this.pnlEditor.Controls.Add(this.editor);
            this.pnlEditor.Controls.Add(this.txtPlano);
            this.pnlEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEditor.Location = new System.Drawing.Point(0, 25);
            this.pnlEditor.Name = "pnlEditor";
            this.pnlEditor.Size = new System.Drawing.Size(702, 278);
            this.pnlEditor.TabIndex = 3;
            // 
            // editor
            // 
            this.editor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.editor.ContextMenuStrip = this.menuClickDerecho;
            this.editor.DetectUrls = false;
            this.editor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editor.Location = new System.Drawing.Point(0, 0);
            this.editor.Name = "editor";
            this.editor.Size = new System.Drawing.Size(702, 278);
            this.editor.TabIndex = 5;
            this.editor.Text = "";
            this.editor.ReadOnlyChanged += new System.EventHandler(this.editor_ReadOnlyChanged);
            this.editor.TextChanged += new System.EventHandler(this.editor_TextChanged);
            this.editor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.editor_KeyDown);
            // 
            // menuClickDerecho
            // 
            this.menuClickDerecho.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCortar,
            this.mnuCopiar,
            this.mnuPegar,
            this.mnuSelecTodo,
            this.mnuDeshacer,
            this.mnuFuente,
            this.mnuViñeta,
            this.mnuParrafo,
            this.mnuColores});
            this.menuClickDerecho.Name = "contextMenuStrip1";
            this.menuClickDerecho.Size = new System.Drawing.Size(205, 202);
            this.menuClickDerecho.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // mnuCortar
            // 
            this.mnuCortar.AutoToolTip = true;
            this.mnuCortar.Enabled = false;
            this.mnuCortar.Image = global::Controles.Properties.Resources.Cortar_16x16__Cut_1_Green_;
            this.mnuCortar.Name = "mnuCortar";
            this.mnuCortar.ShortcutKeyDisplayString = "Ctrl+X";
            this.mnuCortar.Size = new System.Drawing.Size(204, 22);
            this.mnuCortar.Text = "Cortar";
            this.mnuCortar.Click += new System.EventHandler(this.btnCortar_Click);
            // 
            // mnuCopiar
            // 
            this.mnuCopiar.AutoToolTip = true;
            this.mnuCopiar.Enabled = false;
            this.mnuCopiar.Image = global::Controles.Properties.Resources.Copiar_16x16__copy_;
            this.mnuCopiar.Name = "mnuCopiar";
            this.mnuCopiar.ShortcutKeyDisplayString = "Ctrl+C";
            this.mnuCopiar.Size = new System.Drawing.Size(204, 22);
            this.mnuCopiar.Text = "Copiar";
            this.mnuCopiar.Click += new System.EventHandler(this.btnCopiar_Click);
            // 
            // mnuPegar
            // 
            this.mnuPegar.AutoToolTip = true;
            this.mnuPegar.Image = global::Controles.Properties.Resources.Pegar_16x16__paste_;
            this.mnuPegar.Name = "mnuPegar";
            this.mnuPegar.ShortcutKeyDisplayString = "Ctrl+V";
            this.mnuPegar.Size = new System.Drawing.Size(204, 22);
            this.mnuPegar.Text = "Pegar";
            this.mnuPegar.Click += new System.EventHandler(this.btnPegar_Click);
            // 
            // mnuSelecTodo
            // 
            this.mnuSelecTodo.Name = "mnuSelecTodo";
            this.mnuSelecTodo.ShortcutKeyDisplayString = "Ctrl+A";
            this.mnuSelecTodo.Size = new System.Drawing.Size(204, 22);
            this.mnuSelecTodo.Text = "Seleccionar todo";
            this.mnuSelecTodo.Click += new System.EventHandler(this.seleccionarTodoToolStripMenuItem_Click);
            // 
            // mnuDeshacer
            // 
            this.mnuDeshacer.Enabled = false;
            this.mnuDeshacer.Image = global::Controles.Properties.Resources.undo_of;
            this.mnuDeshacer.Name = "mnuDeshacer";
            this.mnuDeshacer.ShortcutKeyDisplayString = "Ctrl+Z";
            this.mnuDeshacer.Size = new System.Drawing.Size(204, 22);
            this.mnuDeshacer.Text = "Deshacer";
            this.mnuDeshacer.Click += new System.EventHandler(this.mnuDeshacer_Click);
            // 
            // mnuFuente
            // 
            this.mnuFuente.Image = global::Controles.Properties.Resources.Fuente_16x16__fonts_;
            this.mnuFuente.Name = "mnuFuente";
            this.mnuFuente.Size = new System.Drawing.Size(204, 22);
            this.mnuFuente.Text = "Fuente";
            this.mnuFuente.Click += new System.EventHandler(this.btnFuente_Click);
            // 
            // mnuViñeta
            // 
            this.mnuViñeta.Image = global::Controles.Properties.Resources.Lista;
            this.mnuViñeta.Name = "mnuViñeta";
            this.mnuViñeta.Size = new System.Drawing.Size(204, 22);
            this.mnuViñeta.Text = "Viñeta";
            this.mnuViñeta.Click += new System.EventHandler(this.ControlTabulacion_Click);
            // 
            // mnuParrafo
            // 
            this.mnuParrafo.Image = global::Controles.Properties.Resources.cropon;
            this.mnuParrafo.Name = "mnuParrafo";
            this.mnuParrafo.Size = new System.Drawing.Size(204, 22);
            this.mnuParrafo.Text = "Párrafo";
            this.mnuParrafo.Click += new System.EventHandler(this.ControlTabulacion_Click);
            // 
            // mnuColores
            // 
            this.mnuColores.Image = global::Controles.Properties.Resources.color_fondo;
            this.mnuColores.Name = "mnuColores";
            this.mnuColores.Size = new System.Drawing.Size(204, 22);
            this.mnuColores.Text = "Color Fuente";
            this.mnuColores.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // txtPlano
            // 
            this.txtPlano.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPlano.Location = new System.Drawing.Point(0, 0);
            this.txtPlano.Multiline = true;
            this.txtPlano.Name = "txtPlano";
            this.txtPlano.Size = new System.Drawing.Size(702, 278);
            this.txtPlano.TabIndex = 4;
            this.txtPlano.Visible = false;
            this.txtPlano.ReadOnlyChanged += new System.EventHandler(this.txtPlano_ReadOnlyChanged);
            this.txtPlano.TextChanged += new System.EventHandler(this.txtPlano_TextChanged);
            // 
            // barraHerramientas2
            // 
            this.barraHerramientas2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.archivoToolStripMenuItem,
            this.ediciónToolStripMenuItem,
            this.buscarToolStripMenuItem,
            this.formatoToolStripMenuItem});
            this.barraHerramientas2.Location = new System.Drawing.Point(0, 0);
            this.barraHerramientas2.Name = "barraHerramientas2";
            this.barraHerramientas2.Size = new System.Drawing.Size(702, 24);
            this.barraHerramientas2.TabIndex = 4;
            this.barraHerramientas2.Text = "menuStrip1";
            this.barraHerramientas2.Visible = false;
            // 
            // archivoToolStripMenuItem
            // 
            this.archivoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.guardarComoToolStripMenuItem,
            this.imprimirToolStripMenuItem,
            this.salirToolStripMenuItem});
            this.archivoToolStripMenuItem.Name = "archivoToolStripMenuItem";
            this.archivoToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.archivoToolStripMenuItem.Text = "Archivo";
            // 
            // guardarComoToolStripMenuItem
            // 
            this.guardarComoToolStripMenuItem.Image = global::Controles.Properties.Resources.guardar_of;
            this.guardarComoToolStripMenuItem.Name = "guardarComoToolStripMenuItem";
            this.guardarComoToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.guardarComoToolStripMenuItem.Text = "Guardar como";
            this.guardarComoToolStripMenuItem.Click += new System.EventHandler(this.guardarComoToolStripMenuItem_Click);
            // 
            // imprimirToolStripMenuItem
            // 
            this.imprimirToolStripMenuItem.Name = "imprimirToolStripMenuItem";
            this.imprimirToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.imprimirToolStripMenuItem.Text = "Imprimir";
            this.imprimirToolStripMenuItem.Click += new System.EventHandler(this.imprimirToolStripMenuItem_Click);
            // 
            // salirToolStripMenuItem
            // 
            this.salirToolStripMenuItem.Name = "salirToolStripMenuItem";
            this.salirToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.salirToolStripMenuItem.Text = "Salir";
            this.salirToolStripMenuItem.Visible = false;
            this.salirToolStripMenuItem.Click += new System.EventHandler(this.salirToolStripMenuItem_Click);
            // 
            // ediciónToolStripMenuItem
            // 
            this.ediciónToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCortar2,
            this.copiarToolStripMenuItem,
            this.pegarToolStripMenuItem,
            this.seleccionarTodoToolStripMenuItem,
            this.deshacerToolStripMenuItem});
            this.ediciónToolStripMenuItem.Name = "ediciónToolStripMenuItem";
            this.ediciónToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.ediciónToolStripMenuItem.Text = "Edición";
            // 
            // btnCortar2
            // 
            this.btnCortar2.AutoToolTip = true;
            this.btnCortar2.Enabled = false;
            this.btnCortar2.Image = global::Controles.Properties.Resources.Cortar_16x16__Cut_1_Green_;
            this.btnCortar2.Name = "btnCortar2";
            this.btnCortar2.ShortcutKeyDisplayString = "Ctrl+X";
            this.btnCortar2.Size = new System.Drawing.Size(204, 22);
            this.btnCortar2.Text = "Cortar";
            this.btnCortar2.Click += new System.EventHandler(this.btnCortar_Click);
            // 
            // copiarToolStripMenuItem
            // 
            this.copiarToolStripMenuItem.AutoToolTip = true;
            this.copiarToolStripMenuItem.Enabled = false;
            this.copiarToolStripMenuItem.Image = global::Controles.Properties.Resources.Copiar_16x16__copy_;
            this.copiarToolStripMenuItem.Name = "copiarToolStripMenuItem";
            this.copiarToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+C";
            this.copiarToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.copiarToolStripMenuItem.Text = "Copiar";
            this.copiarToolStripMenuItem.Click += new System.EventHandler(this.btnCopiar_Click);
            // 
            // pegarToolStripMenuItem
            // 
            this.pegarToolStripMenuItem.AutoToolTip = true;
            this.pegarToolStripMenuItem.Image = global::Controles.Properties.Resources.Pegar_16x16__paste_;
            this.pegarToolStripMenuItem.Name = "pegarToolStripMenuItem";
            this.pegarToolStripMenuItem.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pegarToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+V";
            this.pegarToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.pegarToolStripMenuItem.Text = "Pegar";
            this.pegarToolStripMenuItem.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.pegarToolStripMenuItem.Click += new System.EventHandler(this.btnPegar_Click);
            // 
            // seleccionarTodoToolStripMenuItem
            // 
            this.seleccionarTodoToolStripMenuItem.Name = "seleccionarTodoToolStripMenuItem";
            this.seleccionarTodoToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+A";
            this.seleccionarTodoToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.seleccionarTodoToolStripMenuItem.Text = "Seleccionar todo";
            this.seleccionarTodoToolStripMenuItem.Click += new System.EventHandler(this.seleccionarTodoToolStripMenuItem_Click);
            // 
            // deshacerToolStripMenuItem
            // 
            this.deshacerToolStripMenuItem.Image = global::Controles.Properties.Resources.undo_of;
            this.deshacerToolStripMenuItem.Name = "deshacerToolStripMenuItem";
            this.deshacerToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Z";
            this.deshacerToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.deshacerToolStripMenuItem.Text = "Deshacer";
            this.deshacerToolStripMenuItem.Click += new System.EventHandler(this.mnuDeshacer_Click);
            // 
            // buscarToolStripMenuItem
            // 
            this.buscarToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buscarToolStripMenuItem1,
            this.buscarSiguienteToolStripMenuItem,
            this.reemplazarToolStripMenuItem,
            this.buscarToolStripMenuItem2});
            this.buscarToolStripMenuItem.Name = "buscarToolStripMenuItem";
            this.buscarToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
            this.buscarToolStripMenuItem.Text = "Buscar";
            // 
            // buscarToolStripMenuItem1
            // 
            this.buscarToolStripMenuItem1.Name = "buscarToolStripMenuItem1";
            this.buscarToolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.buscarToolStripMenuItem1.Text = "Buscar";
            this.buscarToolStripMenuItem1.Click += new System.EventHandler(this.buscarToolStripMenuItem1_Click);
            // 
            // buscarSiguienteToolStripMenuItem
            // 
            this.buscarSiguienteToolStripMenuItem.Name = "buscarSiguienteToolStripMenuItem";
            this.buscarSiguienteToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.buscarSiguienteToolStripMenuItem.Text = "Buscar siguiente";
            this.buscarSiguienteToolStripMenuItem.Visible = false;
            // 
            // reemplazarToolStripMenuItem
            // 
            this.reemplazarToolStripMenuItem.Name = "reemplazarToolStripMenuItem";
            this.reemplazarToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.reemplazarToolStripMenuItem.Text = "Reemplazar";
            this.reemplazarToolStripMenuItem.Visible = false;
            // 
            // buscarToolStripMenuItem2
            // 
            this.buscarToolStripMenuItem2.Name = "buscarToolStripMenuItem2";
            this.buscarToolStripMenuItem2.Size = new System.Drawing.Size(160, 22);
            this.buscarToolStripMenuItem2.Text = "Buscar primero";
            this.buscarToolStripMenuItem2.Visible = false;
            // 
            // formatoToolStripMenuItem
            // 
            this.formatoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNegrita2,
            this.btnCursiva2,
            this.btnSubrayado2,
            this.btnFuente2,
            this.btnLista2,
            this.btnIzquierda2,
            this.btnDerecha2,
            this.btnCentrado2,
            this.btnAumSangria2,
            this.btnDisSangria2});
            this.formatoToolStripMenuItem.Name = "formatoToolStripMenuItem";
            this.formatoToolStripMenuItem.Size = new System.Drawing.Size(64, 20);
            this.formatoToolStripMenuItem.Text = "Formato";
            // 
            // btnNegrita2
            // 
            this.btnNegrita2.Image = global::Controles.Properties.Resources.Negrita_16x16;
            this.btnNegrita2.Name = "btnNegrita2";
            this.btnNegrita2.ShortcutKeyDisplayString = "Ctrl+N";
            this.btnNegrita2.Size = new System.Drawing.Size(183, 22);
            this.btnNegrita2.Text = "Negrita";
            this.btnNegrita2.Click += new System.EventHandler(this.btnNegrita_Click);
            // 
            // btnCursiva2
            // 
            this.btnCursiva2.Image = global::Controles.Properties.Resources.Cursiva_16x16;
            this.btnCursiva2.Name = "btnCursiva2";
            this.btnCursiva2.ShortcutKeyDisplayString = "Ctrl+K";
            this.btnCursiva2.Size = new System.Drawing.Size(183, 22);
            this.btnCursiva2.Text = "Cursiva";
            this.btnCursiva2.Click += new System.EventHandler(this.btnCursiva_Click);
            // 
            // btnSubrayado2
            // 
            this.btnSubrayado2.Image = global::Controles.Properties.Resources.Subrayado_16x16;
            this.btnSubrayado2.Name = "btnSubrayado2";
            this.btnSubrayado2.ShortcutKeyDisplayString = "Ctrl+S";
            this.btnSubrayado2.Size = new System.Drawing.Size(183, 22);
            this.btnSubrayado2.Text = "Subrayado";
            this.btnSubrayado2.Click += new System.EventHandler(this.btnSubrayado_Click);
            // 
            // btnFuente2
            // 
            this.btnFuente2.Image = global::Controles.Properties.Resources.Fuente_16x16__fonts_;
            this.btnFuente2.Name = "btnFuente2";
            this.btnFuente2.Size = new System.Drawing.Size(183, 22);
            this.btnFuente2.Text = "Fuente";
            this.btnFuente2.Click += new System.EventHandler(this.btnFuente_Click);
            // 
            // btnLista2
            // 
            this.btnLista2.CheckOnClick = true;
            this.btnLista2.Image = global::Controles.Properties.Resources.Lista;
            this.btnLista2.Name = "btnLista2";
            this.btnLista2.Size = new System.Drawing.Size(183, 22);
            this.btnLista2.Text = "Viñetas";
            this.btnLista2.Click += new System.EventHandler(this.ControlTabulacion_Click);
            // 
            // btnIzquierda2
            // 
            this.btnIzquierda2.CheckOnClick = true;
            this.btnIzquierda2.Image = global::Controles.Properties.Resources.Izquierda;
            this.btnIzquierda2.Name = "btnIzquierda2";
            this.btnIzquierda2.Size = new System.Drawing.Size(183, 22);
            this.btnIzquierda2.Text = "Alinear a la izquierda";
            this.btnIzquierda2.Click += new System.EventHandler(this.btnIzquierda_Click);
            // 
            // btnDerecha2
            // 
            this.btnDerecha2.CheckOnClick = true;
            this.btnDerecha2.Image = global::Controles.Properties.Resources.Derecha;
            this.btnDerecha2.Name = "btnDerecha2";
            this.btnDerecha2.Size = new System.Drawing.Size(183, 22);
            this.btnDerecha2.Text = "Alinear a la derecha";
            this.btnDerecha2.Click += new System.EventHandler(this.btnDerecha_Click);
            // 
            // btnCentrado2
            // 
            this.btnCentrado2.CheckOnClick = true;
            this.btnCentrado2.Image = global::Controles.Properties.Resources.Centrado;
            this.btnCentrado2.Name = "btnCentrado2";
            this.btnCentrado2.Size = new System.Drawing.Size(183, 22);
            this.btnCentrado2.Text = "Centrar";
            this.btnCentrado2.Click += new System.EventHandler(this.btnCentrado_Click);
            // 
            // btnAumSangria2
            // 
            this.btnAumSangria2.Image = global::Controles.Properties.Resources.Ampliar_Sangría_16x16__arrow_right_2_;
            this.btnAumSangria2.Name = "btnAumSangria2";
            this.btnAumSangria2.Size = new System.Drawing.Size(183, 22);
            this.btnAumSangria2.Text = "Aumentar sangria";
            this.btnAumSangria2.Click += new System.EventHandler(this.ControlTabulacion_Click);
            // 
            // btnDisSangria2
            // 
            this.btnDisSangria2.Image = global::Controles.Properties.Resources.Reducir_Sangría_16x16__arrow_left_2_;
            this.btnDisSangria2.Name = "btnDisSangria2";
            this.btnDisSangria2.Size = new System.Drawing.Size(183, 22);
            this.btnDisSangria2.Text = "Disminuir sangria";
            this.btnDisSangria2.Click += new System.EventHandler(this.ControlTabulacion_Click);
            // 
            // panelHerramientas
            // 
            this.panelHerramientas.AutoSize = true;
            this.panelHerramientas.Controls.Add(this.barraHerramientas);
            this.panelHerramientas.Controls.Add(this.barraHerramientas2);
            this.panelHerramientas.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHerramientas.Location = new System.Drawing.Point(0, 0);
            this.panelHerramientas.Name = "panelHerramientas";
            this.panelHerramientas.Size = new System.Drawing.Size(702, 25);
            this.panelHerramientas.TabIndex = 6;
            // 
            // btnMostrarBarra
            // 
            this.btnMostrarBarra.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMostrarBarra.BackColor = System.Drawing.Color.White;
            this.btnMostrarBarra.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMostrarBarra.Image = global::Controles.Properties.Resources.editarNotas;
            this.btnMostrarBarra.Location = new System.Drawing.Point(677, 0);
            this.btnMostrarBarra.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.btnMostrarBarra.Name = "btnMostrarBarra";
            this.btnMostrarBarra.Size = new System.Drawing.Size(25, 25);
            this.btnMostrarBarra.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnMostrarBarra.TabIndex = 14;
            this.btnMostrarBarra.TabStop = false;
            this.btnMostrarBarra.Click += new System.EventHandler(this.btnMostrarBarra_Click);
            // 
            // RichHtmlEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnMostrarBarra);
            this.Controls.Add(this.pnlEditor);
            this.Controls.Add(this.panelHerramientas);
            this.Name = "RichHtmlEditor";
            this.Size = new System.Drawing.Size(702, 303);
            this.barraHerramientas.ResumeLayout(false);
            this.barraHerramientas.PerformLayout();
            this.pnlEditor.ResumeLayout(false);
            this.pnlEditor.PerformLayout();
            this.menuClickDerecho.ResumeLayout(false);
            this.barraHerramientas2.ResumeLayout(false);
            this.barraHerramientas2.PerformLayout();
            this.panelHerramientas.ResumeLayout(false);
            this.panelHerramientas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMostrarBarra)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip barraHerramientas;
        private System.Windows.Forms.ToolStripButton btnIzquierda;
        private System.Windows.Forms.ToolStripButton btnCentrado;
        private System.Windows.Forms.ToolStripButton btnDerecha;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnNegrita;
        private System.Windows.Forms.ToolStripButton btnCursiva;
        private System.Windows.Forms.ToolStripButton btnSubrayado;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnTachado;
        private System.Windows.Forms.ToolStripButton btnFuente;
        private System.Windows.Forms.ToolStripButton btnColor;
        private System.Windows.Forms.Panel pnlEditor;
        private System.Windows.Forms.TextBox txtPlano;
        private System.Windows.Forms.RichTextBox editor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnImagen;
        private System.Windows.Forms.ToolStripButton btnInsertarLink;
        private System.Windows.Forms.ToolStripButton btnCortar;
        private System.Windows.Forms.ToolStripButton btnCopiar;
        private System.Windows.Forms.ToolStripButton btnPegar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton btnColorFondo;
        private System.Windows.Forms.ToolStripButton btnLista;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton btnDisSangria;
        private System.Windows.Forms.ToolStripButton btnAumSangria;
        private System.Windows.Forms.MenuStrip barraHerramientas2;
        private System.Windows.Forms.ToolStripMenuItem archivoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem guardarComoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem imprimirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem salirToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ediciónToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem btnCortar2;
        private System.Windows.Forms.ToolStripMenuItem copiarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pegarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem seleccionarTodoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deshacerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem buscarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem buscarToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem buscarSiguienteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reemplazarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem buscarToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem formatoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem btnNegrita2;
        private System.Windows.Forms.ToolStripMenuItem btnCursiva2;
        private System.Windows.Forms.ToolStripMenuItem btnSubrayado2;
        private System.Windows.Forms.ToolStripMenuItem btnFuente2;
        private System.Windows.Forms.ToolStripMenuItem btnLista2;
        private System.Windows.Forms.ToolStripMenuItem btnIzquierda2;
        private System.Windows.Forms.ToolStripMenuItem btnDerecha2;
        private System.Windows.Forms.ToolStripMenuItem btnCentrado2;
        private System.Windows.Forms.ToolStripMenuItem btnAumSangria2;
        private System.Windows.Forms.ToolStripMenuItem btnDisSangria2;
        private System.Windows.Forms.Panel panelHerramientas;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton tsbtnZoomIn;
        private System.Windows.Forms.ToolStripButton tsbtnZoomOut;
        private System.Windows.Forms.ContextMenuStrip menuClickDerecho;
        private System.Windows.Forms.ToolStripMenuItem mnuCortar;
        private System.Windows.Forms.ToolStripMenuItem mnuCopiar;
        private System.Windows.Forms.ToolStripMenuItem mnuPegar;
        private System.Windows.Forms.ToolStripMenuItem mnuSelecTodo;
        private System.Windows.Forms.ToolStripMenuItem mnuDeshacer;
        private System.Windows.Forms.ToolStripMenuItem mnuFuente;
        private System.Windows.Forms.ToolStripMenuItem mnuViñeta;
        private System.Windows.Forms.ToolStripMenuItem mnuParrafo;
        private System.Windows.Forms.ToolStripMenuItem mnuColores;
        private System.Windows.Forms.ToolStripTextBox tstxtZoomFactor;
        private System.Windows.Forms.ToolStripButton btnDeshacer;
        private System.Windows.Forms.PictureBox btnMostrarBarra;
    }
}
