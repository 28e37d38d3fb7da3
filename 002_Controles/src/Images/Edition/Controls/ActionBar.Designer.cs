namespace Controles.Images.Edition.Controls
{
    partial class ActionBar
    {
        private System.Windows.Forms.FlowLayoutPanel toolbar;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Button btnGuardarComo;
        private System.Windows.Forms.Button btnDeshacer;
        private System.Windows.Forms.Button btnRehacer;
        private System.Windows.Forms.Button btnBuscar;
        private System.Windows.Forms.Button btnSeleccionar;
        private System.Windows.Forms.Button btnCopiar;
        private System.Windows.Forms.Button btnPegar;
        private System.Windows.Forms.Button btnZoomIn;
        private System.Windows.Forms.Button btnZoomOut;
        private System.Windows.Forms.Button btnCajaTexto;
        private System.Windows.Forms.Button btnCajaImagen;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel splitMove;
        private System.Windows.Forms.Button btnAtras;
        private System.Windows.Forms.Button btnAdelante;
        private System.Windows.Forms.Panel splitFuente1;
        private System.Windows.Forms.Panel splitCajas;
        private System.Windows.Forms.Button btnIzquierda;
        private System.Windows.Forms.Button btnCentro;
        private System.Windows.Forms.Button btnDerecha;
        private DevExpress.XtraEditors.ComboBoxEdit cbxNombreFuente;
        private DevExpress.XtraEditors.ComboBoxEdit cbxLetra;
        private System.Windows.Forms.Panel splitFuente2;
        private System.Windows.Forms.Button btnNegrita;
        private System.Windows.Forms.Button btnItalica;
        private System.Windows.Forms.Button btnSubrayado;
        private System.Windows.Forms.Panel splitFuente3;
        private System.Windows.Forms.Button btnJustificado;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnLogo;
        private System.Windows.Forms.Button btnMaximizar;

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
            this.components = new System.ComponentModel.Container();
            this.toolbar = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitMove = new System.Windows.Forms.Panel();
            this.splitCajas = new System.Windows.Forms.Panel();
            this.splitFuente1 = new System.Windows.Forms.Panel();
            this.cbxNombreFuente = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbxLetra = new DevExpress.XtraEditors.ComboBoxEdit();
            this.splitFuente2 = new System.Windows.Forms.Panel();
            this.splitFuente3 = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnGuardar = new System.Windows.Forms.Button();
            this.btnGuardarComo = new System.Windows.Forms.Button();
            this.btnDeshacer = new System.Windows.Forms.Button();
            this.btnRehacer = new System.Windows.Forms.Button();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.btnSeleccionar = new System.Windows.Forms.Button();
            this.btnCopiar = new System.Windows.Forms.Button();
            this.btnPegar = new System.Windows.Forms.Button();
            this.btnZoomIn = new System.Windows.Forms.Button();
            this.btnZoomOut = new System.Windows.Forms.Button();
            this.btnAtras = new System.Windows.Forms.Button();
            this.btnAdelante = new System.Windows.Forms.Button();
            this.btnCajaTexto = new System.Windows.Forms.Button();
            this.btnCajaImagen = new System.Windows.Forms.Button();
            this.btnLogo = new System.Windows.Forms.Button();
            this.btnNegrita = new System.Windows.Forms.Button();
            this.btnItalica = new System.Windows.Forms.Button();
            this.btnSubrayado = new System.Windows.Forms.Button();
            this.btnIzquierda = new System.Windows.Forms.Button();
            this.btnCentro = new System.Windows.Forms.Button();
            this.btnDerecha = new System.Windows.Forms.Button();
            this.btnJustificado = new System.Windows.Forms.Button();
            this.btnMaximizar = new System.Windows.Forms.Button();
            this.toolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxNombreFuente.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxLetra.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // toolbar
            // 
            this.toolbar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.toolbar.Controls.Add(this.btnGuardar);
            this.toolbar.Controls.Add(this.btnGuardarComo);
            this.toolbar.Controls.Add(this.btnDeshacer);
            this.toolbar.Controls.Add(this.btnRehacer);
            this.toolbar.Controls.Add(this.panel1);
            this.toolbar.Controls.Add(this.btnBuscar);
            this.toolbar.Controls.Add(this.btnSeleccionar);
            this.toolbar.Controls.Add(this.btnCopiar);
            this.toolbar.Controls.Add(this.btnPegar);
            this.toolbar.Controls.Add(this.btnZoomIn);
            this.toolbar.Controls.Add(this.btnZoomOut);
            this.toolbar.Controls.Add(this.splitMove);
            this.toolbar.Controls.Add(this.btnAtras);
            this.toolbar.Controls.Add(this.btnAdelante);
            this.toolbar.Controls.Add(this.splitCajas);
            this.toolbar.Controls.Add(this.btnCajaTexto);
            this.toolbar.Controls.Add(this.btnCajaImagen);
            this.toolbar.Controls.Add(this.btnLogo);
            this.toolbar.Controls.Add(this.splitFuente1);
            this.toolbar.Controls.Add(this.cbxNombreFuente);
            this.toolbar.Controls.Add(this.cbxLetra);
            this.toolbar.Controls.Add(this.splitFuente2);
            this.toolbar.Controls.Add(this.btnNegrita);
            this.toolbar.Controls.Add(this.btnItalica);
            this.toolbar.Controls.Add(this.btnSubrayado);
            this.toolbar.Controls.Add(this.splitFuente3);
            this.toolbar.Controls.Add(this.btnIzquierda);
            this.toolbar.Controls.Add(this.btnCentro);
            this.toolbar.Controls.Add(this.btnDerecha);
            this.toolbar.Controls.Add(this.btnJustificado);
            this.toolbar.Controls.Add(this.btnMaximizar);
            this.toolbar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolbar.Location = new System.Drawing.Point(0, 0);
            this.toolbar.Name = "toolbar";
            this.toolbar.Size = new System.Drawing.Size(1077, 35);
            this.toolbar.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.panel1.Location = new System.Drawing.Point(131, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(2, 28);
            this.panel1.TabIndex = 12;
            this.panel1.TabStop = true;
            // 
            // splitMove
            // 
            this.splitMove.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.splitMove.Location = new System.Drawing.Point(331, 3);
            this.splitMove.Name = "splitMove";
            this.splitMove.Size = new System.Drawing.Size(2, 28);
            this.splitMove.TabIndex = 14;
            this.splitMove.TabStop = true;
            // 
            // splitCajas
            // 
            this.splitCajas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.splitCajas.Location = new System.Drawing.Point(403, 3);
            this.splitCajas.Name = "splitCajas";
            this.splitCajas.Size = new System.Drawing.Size(2, 28);
            this.splitCajas.TabIndex = 18;
            this.splitCajas.TabStop = true;
            this.splitCajas.Visible = false;
            // 
            // splitFuente1
            // 
            this.splitFuente1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.splitFuente1.Location = new System.Drawing.Point(507, 3);
            this.splitFuente1.Name = "splitFuente1";
            this.splitFuente1.Size = new System.Drawing.Size(2, 28);
            this.splitFuente1.TabIndex = 17;
            this.splitFuente1.TabStop = true;
            this.splitFuente1.Visible = false;
            // 
            // cbxNombreFuente
            // 
            this.cbxNombreFuente.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbxNombreFuente.EditValue = "Verdana";
            this.cbxNombreFuente.Location = new System.Drawing.Point(515, 7);
            this.cbxNombreFuente.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.cbxNombreFuente.Name = "cbxNombreFuente";
            this.cbxNombreFuente.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxNombreFuente.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbxNombreFuente.Size = new System.Drawing.Size(100, 20);
            this.cbxNombreFuente.TabIndex = 15;
            this.cbxNombreFuente.Visible = false;
            this.cbxNombreFuente.SelectedIndexChanged += new System.EventHandler(this.cbxNombreFuente_SelectedIndexChanged);
            // 
            // cbxLetra
            // 
            this.cbxLetra.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbxLetra.EditValue = "12";
            this.cbxLetra.Location = new System.Drawing.Point(621, 7);
            this.cbxLetra.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.cbxLetra.Name = "cbxLetra";
            this.cbxLetra.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxLetra.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbxLetra.Size = new System.Drawing.Size(40, 20);
            this.cbxLetra.TabIndex = 16;
            this.cbxLetra.Visible = false;
            this.cbxLetra.SelectedIndexChanged += new System.EventHandler(this.cbxLetra_SelectedIndexChanged);
            // 
            // splitFuente2
            // 
            this.splitFuente2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.splitFuente2.Location = new System.Drawing.Point(667, 3);
            this.splitFuente2.Name = "splitFuente2";
            this.splitFuente2.Size = new System.Drawing.Size(2, 28);
            this.splitFuente2.TabIndex = 27;
            this.splitFuente2.TabStop = true;
            this.splitFuente2.Visible = false;
            // 
            // splitFuente3
            // 
            this.splitFuente3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.splitFuente3.Location = new System.Drawing.Point(771, 3);
            this.splitFuente3.Name = "splitFuente3";
            this.splitFuente3.Size = new System.Drawing.Size(2, 28);
            this.splitFuente3.TabIndex = 28;
            this.splitFuente3.TabStop = true;
            this.splitFuente3.Visible = false;
            // 
            // btnGuardar
            // 
            this.btnGuardar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.Image = global::Controles.Properties.Resources.guardar_of;
            this.btnGuardar.Location = new System.Drawing.Point(3, 3);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(26, 27);
            this.btnGuardar.TabIndex = 0;
            this.btnGuardar.Tag = "Guardar";
            this.toolTip1.SetToolTip(this.btnGuardar, "Guardar");
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.MouseLeave += new System.EventHandler(this.btnToolBar_MouseLeave);
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            this.btnGuardar.EnabledChanged += new System.EventHandler(this.btnToolBar_EnabledChanged);
            this.btnGuardar.MouseEnter += new System.EventHandler(this.btnToolBar_MouseEnter);
            // 
            // btnGuardarComo
            // 
            this.btnGuardarComo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGuardarComo.FlatAppearance.BorderSize = 0;
            this.btnGuardarComo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardarComo.Image = global::Controles.Properties.Resources.guardarcomo_of;
            this.btnGuardarComo.Location = new System.Drawing.Point(35, 3);
            this.btnGuardarComo.Name = "btnGuardarComo";
            this.btnGuardarComo.Size = new System.Drawing.Size(26, 27);
            this.btnGuardarComo.TabIndex = 1;
            this.btnGuardarComo.Tag = "GuardarComo";
            this.toolTip1.SetToolTip(this.btnGuardarComo, "Guardar Como");
            this.btnGuardarComo.UseVisualStyleBackColor = true;
            this.btnGuardarComo.MouseLeave += new System.EventHandler(this.btnToolBar_MouseLeave);
            this.btnGuardarComo.Click += new System.EventHandler(this.btnGuardarComo_Click);
            this.btnGuardarComo.EnabledChanged += new System.EventHandler(this.btnToolBar_EnabledChanged);
            this.btnGuardarComo.MouseEnter += new System.EventHandler(this.btnToolBar_MouseEnter);
            // 
            // btnDeshacer
            // 
            this.btnDeshacer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDeshacer.FlatAppearance.BorderSize = 0;
            this.btnDeshacer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeshacer.Image = global::Controles.Properties.Resources.undo_of;
            this.btnDeshacer.Location = new System.Drawing.Point(67, 3);
            this.btnDeshacer.Name = "btnDeshacer";
            this.btnDeshacer.Size = new System.Drawing.Size(26, 27);
            this.btnDeshacer.TabIndex = 2;
            this.btnDeshacer.Tag = "Deshacer";
            this.toolTip1.SetToolTip(this.btnDeshacer, "Deshacer");
            this.btnDeshacer.UseVisualStyleBackColor = true;
            this.btnDeshacer.MouseLeave += new System.EventHandler(this.btnToolBar_MouseLeave);
            this.btnDeshacer.Click += new System.EventHandler(this.btnDeshacer_Click);
            this.btnDeshacer.EnabledChanged += new System.EventHandler(this.btnToolBar_EnabledChanged);
            this.btnDeshacer.MouseEnter += new System.EventHandler(this.btnToolBar_MouseEnter);
            // 
            // btnRehacer
            // 
            this.btnRehacer.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRehacer.FlatAppearance.BorderSize = 0;
            this.btnRehacer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRehacer.Image = global::Controles.Properties.Resources.redo_of;
            this.btnRehacer.Location = new System.Drawing.Point(99, 3);
            this.btnRehacer.Name = "btnRehacer";
            this.btnRehacer.Size = new System.Drawing.Size(26, 27);
            this.btnRehacer.TabIndex = 3;
            this.btnRehacer.Tag = "Rehacer";
            this.toolTip1.SetToolTip(this.btnRehacer, "Rehacer");
            this.btnRehacer.UseVisualStyleBackColor = true;
            this.btnRehacer.MouseLeave += new System.EventHandler(this.btnToolBar_MouseLeave);
            this.btnRehacer.Click += new System.EventHandler(this.btnRehacer_Click);
            this.btnRehacer.EnabledChanged += new System.EventHandler(this.btnToolBar_EnabledChanged);
            this.btnRehacer.MouseEnter += new System.EventHandler(this.btnToolBar_MouseEnter);
            // 
            // btnBuscar
            // 
            this.btnBuscar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBuscar.FlatAppearance.BorderSize = 0;
            this.btnBuscar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBuscar.Image = global::Controles.Properties.Resources.zoom_of;
            this.btnBuscar.Location = new System.Drawing.Point(139, 3);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(26, 27);
            this.btnBuscar.TabIndex = 4;
            this.btnBuscar.Tag = "Buscar";
            this.toolTip1.SetToolTip(this.btnBuscar, "Buscar");
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Visible = false;
            this.btnBuscar.MouseLeave += new System.EventHandler(this.btnToolBar_MouseLeave);
            this.btnBuscar.EnabledChanged += new System.EventHandler(this.btnToolBar_EnabledChanged);
            this.btnBuscar.MouseEnter += new System.EventHandler(this.btnToolBar_MouseEnter);
            // 
            // btnSeleccionar
            // 
            this.btnSeleccionar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSeleccionar.FlatAppearance.BorderSize = 0;
            this.btnSeleccionar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSeleccionar.Image = global::Controles.Properties.Resources.seleccion_of;
            this.btnSeleccionar.Location = new System.Drawing.Point(171, 3);
            this.btnSeleccionar.Name = "btnSeleccionar";
            this.btnSeleccionar.Size = new System.Drawing.Size(26, 27);
            this.btnSeleccionar.TabIndex = 5;
            this.btnSeleccionar.Tag = "Seleccionar";
            this.toolTip1.SetToolTip(this.btnSeleccionar, "Seleccionar");
            this.btnSeleccionar.UseVisualStyleBackColor = true;
            this.btnSeleccionar.Visible = false;
            this.btnSeleccionar.MouseLeave += new System.EventHandler(this.btnToolBar_MouseLeave);
            this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
            this.btnSeleccionar.EnabledChanged += new System.EventHandler(this.btnToolBar_EnabledChanged);
            this.btnSeleccionar.MouseEnter += new System.EventHandler(this.btnToolBar_MouseEnter);
            // 
            // btnCopiar
            // 
            this.btnCopiar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCopiar.FlatAppearance.BorderSize = 0;
            this.btnCopiar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCopiar.Image = global::Controles.Properties.Resources.copiar_of;
            this.btnCopiar.Location = new System.Drawing.Point(203, 3);
            this.btnCopiar.Name = "btnCopiar";
            this.btnCopiar.Size = new System.Drawing.Size(26, 27);
            this.btnCopiar.TabIndex = 6;
            this.btnCopiar.Tag = "Copiar";
            this.toolTip1.SetToolTip(this.btnCopiar, "Copiar");
            this.btnCopiar.UseVisualStyleBackColor = true;
            this.btnCopiar.Visible = false;
            this.btnCopiar.MouseLeave += new System.EventHandler(this.btnToolBar_MouseLeave);
            this.btnCopiar.Click += new System.EventHandler(this.btnCopiar_Click);
            this.btnCopiar.EnabledChanged += new System.EventHandler(this.btnToolBar_EnabledChanged);
            this.btnCopiar.MouseEnter += new System.EventHandler(this.btnToolBar_MouseEnter);
            // 
            // btnPegar
            // 
            this.btnPegar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPegar.FlatAppearance.BorderSize = 0;
            this.btnPegar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPegar.Image = global::Controles.Properties.Resources.pegar_of;
            this.btnPegar.Location = new System.Drawing.Point(235, 3);
            this.btnPegar.Name = "btnPegar";
            this.btnPegar.Size = new System.Drawing.Size(26, 27);
            this.btnPegar.TabIndex = 7;
            this.btnPegar.Tag = "Pegar";
            this.toolTip1.SetToolTip(this.btnPegar, "Pegar");
            this.btnPegar.UseVisualStyleBackColor = true;
            this.btnPegar.Visible = false;
            this.btnPegar.MouseLeave += new System.EventHandler(this.btnToolBar_MouseLeave);
            this.btnPegar.Click += new System.EventHandler(this.btnPegar_Click);
            this.btnPegar.EnabledChanged += new System.EventHandler(this.btnToolBar_EnabledChanged);
            this.btnPegar.MouseEnter += new System.EventHandler(this.btnToolBar_MouseEnter);
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZoomIn.FlatAppearance.BorderSize = 0;
            this.btnZoomIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnZoomIn.Image = global::Controles.Properties.Resources.barra_zoom_in_of;
            this.btnZoomIn.Location = new System.Drawing.Point(267, 3);
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Size = new System.Drawing.Size(26, 27);
            this.btnZoomIn.TabIndex = 8;
            this.btnZoomIn.Tag = "ZoomIn";
            this.toolTip1.SetToolTip(this.btnZoomIn, "Acercar");
            this.btnZoomIn.UseVisualStyleBackColor = true;
            this.btnZoomIn.MouseLeave += new System.EventHandler(this.btnToolBar_MouseLeave);
            this.btnZoomIn.Click += new System.EventHandler(this.btnZoomIn_Click);
            this.btnZoomIn.EnabledChanged += new System.EventHandler(this.btnToolBar_EnabledChanged);
            this.btnZoomIn.MouseEnter += new System.EventHandler(this.btnToolBar_MouseEnter);
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZoomOut.FlatAppearance.BorderSize = 0;
            this.btnZoomOut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnZoomOut.Image = global::Controles.Properties.Resources.barra_zoom_out_of;
            this.btnZoomOut.Location = new System.Drawing.Point(299, 3);
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Size = new System.Drawing.Size(26, 27);
            this.btnZoomOut.TabIndex = 9;
            this.btnZoomOut.Tag = "ZoomOut";
            this.toolTip1.SetToolTip(this.btnZoomOut, "Alejar");
            this.btnZoomOut.UseVisualStyleBackColor = true;
            this.btnZoomOut.MouseLeave += new System.EventHandler(this.btnToolBar_MouseLeave);
            this.btnZoomOut.Click += new System.EventHandler(this.btnZoomOut_Click);
            this.btnZoomOut.EnabledChanged += new System.EventHandler(this.btnToolBar_EnabledChanged);
            this.btnZoomOut.MouseEnter += new System.EventHandler(this.btnToolBar_MouseEnter);
            // 
            // btnAtras
            // 
            this.btnAtras.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAtras.FlatAppearance.BorderSize = 0;
            this.btnAtras.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAtras.Image = global::Controles.Properties.Resources.atras;
            this.btnAtras.Location = new System.Drawing.Point(339, 3);
            this.btnAtras.Name = "btnAtras";
            this.btnAtras.Size = new System.Drawing.Size(26, 27);
            this.btnAtras.TabIndex = 10;
            this.btnAtras.Tag = "Atras";
            this.toolTip1.SetToolTip(this.btnAtras, "Imagen Anterior");
            this.btnAtras.UseVisualStyleBackColor = true;
            this.btnAtras.MouseLeave += new System.EventHandler(this.btnToolBar_MouseLeave);
            this.btnAtras.Click += new System.EventHandler(this.btnAtras_Click);
            this.btnAtras.MouseEnter += new System.EventHandler(this.btnToolBar_MouseEnter);
            // 
            // btnAdelante
            // 
            this.btnAdelante.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdelante.FlatAppearance.BorderSize = 0;
            this.btnAdelante.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdelante.Image = global::Controles.Properties.Resources.adelante_of;
            this.btnAdelante.Location = new System.Drawing.Point(371, 3);
            this.btnAdelante.Name = "btnAdelante";
            this.btnAdelante.Size = new System.Drawing.Size(26, 27);
            this.btnAdelante.TabIndex = 11;
            this.btnAdelante.Tag = "Adelante";
            this.toolTip1.SetToolTip(this.btnAdelante, "Imagen Siguiente");
            this.btnAdelante.UseVisualStyleBackColor = true;
            this.btnAdelante.MouseLeave += new System.EventHandler(this.btnToolBar_MouseLeave);
            this.btnAdelante.Click += new System.EventHandler(this.btnAdelante_Click);
            this.btnAdelante.MouseEnter += new System.EventHandler(this.btnToolBar_MouseEnter);
            // 
            // btnCajaTexto
            // 
            this.btnCajaTexto.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCajaTexto.FlatAppearance.BorderSize = 0;
            this.btnCajaTexto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCajaTexto.Image = global::Controles.Properties.Resources.cajatexto_of;
            this.btnCajaTexto.Location = new System.Drawing.Point(411, 3);
            this.btnCajaTexto.Name = "btnCajaTexto";
            this.btnCajaTexto.Size = new System.Drawing.Size(26, 27);
            this.btnCajaTexto.TabIndex = 12;
            this.btnCajaTexto.Tag = "CajaTexto";
            this.toolTip1.SetToolTip(this.btnCajaTexto, "Panel de Texto");
            this.btnCajaTexto.UseVisualStyleBackColor = true;
            this.btnCajaTexto.Visible = false;
            this.btnCajaTexto.MouseLeave += new System.EventHandler(this.btnToolBar_MouseLeave);
            this.btnCajaTexto.Click += new System.EventHandler(this.btnCajaTexto_Click);
            this.btnCajaTexto.EnabledChanged += new System.EventHandler(this.btnToolBar_EnabledChanged);
            this.btnCajaTexto.MouseEnter += new System.EventHandler(this.btnToolBar_MouseEnter);
            // 
            // btnCajaImagen
            // 
            this.btnCajaImagen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCajaImagen.FlatAppearance.BorderSize = 0;
            this.btnCajaImagen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCajaImagen.Image = global::Controles.Properties.Resources.cajaimg_of;
            this.btnCajaImagen.Location = new System.Drawing.Point(443, 3);
            this.btnCajaImagen.Name = "btnCajaImagen";
            this.btnCajaImagen.Size = new System.Drawing.Size(26, 27);
            this.btnCajaImagen.TabIndex = 13;
            this.btnCajaImagen.Tag = "CajaImagen";
            this.toolTip1.SetToolTip(this.btnCajaImagen, "Panel de Imagen");
            this.btnCajaImagen.UseVisualStyleBackColor = true;
            this.btnCajaImagen.Visible = false;
            this.btnCajaImagen.MouseLeave += new System.EventHandler(this.btnToolBar_MouseLeave);
            this.btnCajaImagen.Click += new System.EventHandler(this.btnCajaImagen_Click);
            this.btnCajaImagen.EnabledChanged += new System.EventHandler(this.btnToolBar_EnabledChanged);
            this.btnCajaImagen.MouseEnter += new System.EventHandler(this.btnToolBar_MouseEnter);
            // 
            // btnLogo
            // 
            this.btnLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLogo.FlatAppearance.BorderSize = 0;
            this.btnLogo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLogo.Image = global::Controles.Properties.Resources.cajaimg_of;
            this.btnLogo.Location = new System.Drawing.Point(475, 3);
            this.btnLogo.Name = "btnLogo";
            this.btnLogo.Size = new System.Drawing.Size(26, 27);
            this.btnLogo.TabIndex = 14;
            this.btnLogo.Tag = "CajaLogo";
            this.toolTip1.SetToolTip(this.btnLogo, "Panel de Logotipo");
            this.btnLogo.UseVisualStyleBackColor = true;
            this.btnLogo.Visible = false;
            this.btnLogo.Click += new System.EventHandler(this.btnLogo_Click);
            // 
            // btnNegrita
            // 
            this.btnNegrita.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNegrita.FlatAppearance.BorderSize = 0;
            this.btnNegrita.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNegrita.Image = global::Controles.Properties.Resources.Negrita_of;
            this.btnNegrita.Location = new System.Drawing.Point(675, 3);
            this.btnNegrita.Name = "btnNegrita";
            this.btnNegrita.Size = new System.Drawing.Size(26, 27);
            this.btnNegrita.TabIndex = 17;
            this.btnNegrita.Tag = "Negrita";
            this.toolTip1.SetToolTip(this.btnNegrita, "Negrita");
            this.btnNegrita.UseVisualStyleBackColor = true;
            this.btnNegrita.Visible = false;
            this.btnNegrita.MouseLeave += new System.EventHandler(this.btnToolBar_MouseLeave);
            this.btnNegrita.Click += new System.EventHandler(this.btnNegrita_Click);
            this.btnNegrita.MouseEnter += new System.EventHandler(this.btnToolBar_MouseEnter);
            // 
            // btnItalica
            // 
            this.btnItalica.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnItalica.FlatAppearance.BorderSize = 0;
            this.btnItalica.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnItalica.Image = global::Controles.Properties.Resources.Italica_of;
            this.btnItalica.Location = new System.Drawing.Point(707, 3);
            this.btnItalica.Name = "btnItalica";
            this.btnItalica.Size = new System.Drawing.Size(26, 27);
            this.btnItalica.TabIndex = 18;
            this.btnItalica.Tag = "Italica";
            this.toolTip1.SetToolTip(this.btnItalica, "Cursiva");
            this.btnItalica.UseVisualStyleBackColor = true;
            this.btnItalica.Visible = false;
            this.btnItalica.MouseLeave += new System.EventHandler(this.btnToolBar_MouseLeave);
            this.btnItalica.Click += new System.EventHandler(this.btnItalica_Click);
            this.btnItalica.MouseEnter += new System.EventHandler(this.btnToolBar_MouseEnter);
            // 
            // btnSubrayado
            // 
            this.btnSubrayado.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSubrayado.FlatAppearance.BorderSize = 0;
            this.btnSubrayado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubrayado.Image = global::Controles.Properties.Resources.subrallado_of;
            this.btnSubrayado.Location = new System.Drawing.Point(739, 3);
            this.btnSubrayado.Name = "btnSubrayado";
            this.btnSubrayado.Size = new System.Drawing.Size(26, 27);
            this.btnSubrayado.TabIndex = 19;
            this.btnSubrayado.Tag = "Subrayado";
            this.toolTip1.SetToolTip(this.btnSubrayado, "Subrayado");
            this.btnSubrayado.UseVisualStyleBackColor = true;
            this.btnSubrayado.Visible = false;
            this.btnSubrayado.MouseLeave += new System.EventHandler(this.btnToolBar_MouseLeave);
            this.btnSubrayado.Click += new System.EventHandler(this.btnSubrayado_Click);
            this.btnSubrayado.MouseEnter += new System.EventHandler(this.btnToolBar_MouseEnter);
            // 
            // btnIzquierda
            // 
            this.btnIzquierda.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnIzquierda.FlatAppearance.BorderSize = 0;
            this.btnIzquierda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIzquierda.Image = global::Controles.Properties.Resources.align_left_of;
            this.btnIzquierda.Location = new System.Drawing.Point(779, 3);
            this.btnIzquierda.Name = "btnIzquierda";
            this.btnIzquierda.Size = new System.Drawing.Size(26, 27);
            this.btnIzquierda.TabIndex = 20;
            this.btnIzquierda.Tag = "Izquierda";
            this.toolTip1.SetToolTip(this.btnIzquierda, "Alineado a la Izquierda");
            this.btnIzquierda.UseVisualStyleBackColor = true;
            this.btnIzquierda.Visible = false;
            this.btnIzquierda.MouseLeave += new System.EventHandler(this.btnToolBar_MouseLeave);
            this.btnIzquierda.Click += new System.EventHandler(this.btnIzquierda_Click);
            this.btnIzquierda.MouseEnter += new System.EventHandler(this.btnToolBar_MouseEnter);
            // 
            // btnCentro
            // 
            this.btnCentro.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCentro.FlatAppearance.BorderSize = 0;
            this.btnCentro.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCentro.Image = global::Controles.Properties.Resources.align_center_of;
            this.btnCentro.Location = new System.Drawing.Point(811, 3);
            this.btnCentro.Name = "btnCentro";
            this.btnCentro.Size = new System.Drawing.Size(26, 27);
            this.btnCentro.TabIndex = 21;
            this.btnCentro.Tag = "Centrado";
            this.toolTip1.SetToolTip(this.btnCentro, "Centrado");
            this.btnCentro.UseVisualStyleBackColor = true;
            this.btnCentro.Visible = false;
            this.btnCentro.MouseLeave += new System.EventHandler(this.btnToolBar_MouseLeave);
            this.btnCentro.Click += new System.EventHandler(this.btnCentro_Click);
            this.btnCentro.MouseEnter += new System.EventHandler(this.btnToolBar_MouseEnter);
            // 
            // btnDerecha
            // 
            this.btnDerecha.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDerecha.FlatAppearance.BorderSize = 0;
            this.btnDerecha.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDerecha.Image = global::Controles.Properties.Resources.align_right_of;
            this.btnDerecha.Location = new System.Drawing.Point(843, 3);
            this.btnDerecha.Name = "btnDerecha";
            this.btnDerecha.Size = new System.Drawing.Size(26, 27);
            this.btnDerecha.TabIndex = 22;
            this.btnDerecha.Tag = "Derecha";
            this.toolTip1.SetToolTip(this.btnDerecha, "Alineado a la Derecha");
            this.btnDerecha.UseVisualStyleBackColor = true;
            this.btnDerecha.Visible = false;
            this.btnDerecha.MouseLeave += new System.EventHandler(this.btnToolBar_MouseLeave);
            this.btnDerecha.Click += new System.EventHandler(this.btnDerecha_Click);
            this.btnDerecha.MouseEnter += new System.EventHandler(this.btnToolBar_MouseEnter);
            // 
            // btnJustificado
            // 
            this.btnJustificado.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnJustificado.FlatAppearance.BorderSize = 0;
            this.btnJustificado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnJustificado.Image = global::Controles.Properties.Resources.align_justify_of;
            this.btnJustificado.Location = new System.Drawing.Point(875, 3);
            this.btnJustificado.Name = "btnJustificado";
            this.btnJustificado.Size = new System.Drawing.Size(26, 27);
            this.btnJustificado.TabIndex = 23;
            this.btnJustificado.Tag = "Justificado";
            this.toolTip1.SetToolTip(this.btnJustificado, "Justificado");
            this.btnJustificado.UseVisualStyleBackColor = true;
            this.btnJustificado.Visible = false;
            this.btnJustificado.MouseLeave += new System.EventHandler(this.btnToolBar_MouseLeave);
            this.btnJustificado.Click += new System.EventHandler(this.btnJustificado_Click);
            this.btnJustificado.MouseEnter += new System.EventHandler(this.btnToolBar_MouseEnter);
            // 
            // btnMaximizar
            // 
            this.btnMaximizar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMaximizar.FlatAppearance.BorderSize = 0;
            this.btnMaximizar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMaximizar.Image = global::Controles.Properties.Resources.maximizar_of;
            this.btnMaximizar.Location = new System.Drawing.Point(907, 3);
            this.btnMaximizar.Name = "btnMaximizar";
            this.btnMaximizar.Size = new System.Drawing.Size(26, 27);
            this.btnMaximizar.TabIndex = 24;
            this.btnMaximizar.Tag = "Maximizar";
            this.toolTip1.SetToolTip(this.btnMaximizar, "Maximizar");
            this.btnMaximizar.UseVisualStyleBackColor = true;
            this.btnMaximizar.Click += new System.EventHandler(this.btnMaximizar_Click);
            // 
            // ActionBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolbar);
            this.Name = "ActionBar";
            this.Size = new System.Drawing.Size(1077, 35);
            this.toolbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbxNombreFuente.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxLetra.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
