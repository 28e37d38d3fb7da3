namespace Comun.Gestor.Paneles
{
    partial class PanelFavoritos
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelFavoritos));
            this.treeFavoritos = new System.Windows.Forms.TreeView();
            this.imageListTreeView = new System.Windows.Forms.ImageList(this.components);
            this.menuBorrar = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.borrarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListDrag = new System.Windows.Forms.ImageList(this.components);
            this.btnBorrar = new System.Windows.Forms.Button();
            this.btnAdicionarFavorito = new System.Windows.Forms.Button();
            this.btnFijar = new System.Windows.Forms.Button();
            this.btnCambiarNombre = new System.Windows.Forms.Button();
            this.tabControl1 = new Controles.IxraLix.MNTabControl();
            this.tabPersonales = new DevExpress.XtraTab.XtraTabPage();
            this.tabModulo = new DevExpress.XtraTab.XtraTabPage();
            this.tabGenerales = new DevExpress.XtraTab.XtraTabPage();
            this.pnlDown = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlPestana = new System.Windows.Forms.Panel();
            this.menuBorrar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.pnlDown.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlPestana.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeFavoritos
            // 
            this.treeFavoritos.AllowDrop = true;
            this.treeFavoritos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeFavoritos.FullRowSelect = true;
            this.treeFavoritos.ImageIndex = 0;
            this.treeFavoritos.ImageList = this.imageListTreeView;
            this.treeFavoritos.Location = new System.Drawing.Point(7, 41);
            this.treeFavoritos.Name = "treeFavoritos";
            this.treeFavoritos.SelectedImageIndex = 0;
            this.treeFavoritos.ShowLines = false;
            this.treeFavoritos.ShowPlusMinus = false;
            this.treeFavoritos.ShowRootLines = false;
            this.treeFavoritos.Size = new System.Drawing.Size(227, 321);
            this.treeFavoritos.TabIndex = 37;
            this.treeFavoritos.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeFavoritos_BeforeCollapse);
            this.treeFavoritos.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeFavoritos_BeforeExpand);
            this.treeFavoritos.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeFavoritos_ItemDrag);
            this.treeFavoritos.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeFavoritos_NodeMouseClick);
            this.treeFavoritos.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeFavoritos_NodeMouseDoubleClick);
            this.treeFavoritos.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeFavoritos_DragDrop);
            this.treeFavoritos.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeFavoritos_DragEnter);
            this.treeFavoritos.DragOver += new System.Windows.Forms.DragEventHandler(this.treeFavoritos_DragOver);
            this.treeFavoritos.DragLeave += new System.EventHandler(this.treeFavoritos_DragLeave);
            this.treeFavoritos.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.treeFavoritos_GiveFeedback);
            this.treeFavoritos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeFavoritos_KeyDown);
            // 
            // imageListTreeView
            // 
            this.imageListTreeView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTreeView.ImageStream")));
            this.imageListTreeView.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTreeView.Images.SetKeyName(0, "carpeta.png");
            this.imageListTreeView.Images.SetKeyName(1, "carpetaopen.png");
            this.imageListTreeView.Images.SetKeyName(2, "favoritos2.png");
            // 
            // menuBorrar
            // 
            this.menuBorrar.BackColor = System.Drawing.SystemColors.Control;
            this.menuBorrar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.borrarToolStripMenuItem});
            this.menuBorrar.Name = "menuBorrar";
            this.menuBorrar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuBorrar.Size = new System.Drawing.Size(162, 26);
            // 
            // borrarToolStripMenuItem
            // 
            this.borrarToolStripMenuItem.Name = "borrarToolStripMenuItem";
            this.borrarToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.borrarToolStripMenuItem.Text = "Eliminar favorito";
            this.borrarToolStripMenuItem.Click += new System.EventHandler(this.borrarToolStripMenuItem_Click);
            // 
            // imageListDrag
            // 
            this.imageListDrag.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListDrag.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListDrag.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnBorrar
            // 
            this.btnBorrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBorrar.FlatAppearance.BorderSize = 0;
            this.btnBorrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBorrar.Image = global::Comun.Properties.Resources.cancelada;
            this.btnBorrar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnBorrar.Location = new System.Drawing.Point(137, 7);
            this.btnBorrar.Name = "btnBorrar";
            this.btnBorrar.Size = new System.Drawing.Size(98, 23);
            this.btnBorrar.TabIndex = 40;
            this.btnBorrar.Text = "Borrar favorito";
            this.btnBorrar.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnBorrar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBorrar.UseVisualStyleBackColor = true;
            this.btnBorrar.Click += new System.EventHandler(this.btnBorrar_Click);
            // 
            // btnAdicionarFavorito
            // 
            this.btnAdicionarFavorito.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdicionarFavorito.FlatAppearance.BorderSize = 0;
            this.btnAdicionarFavorito.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdicionarFavorito.Image = global::Comun.Properties.Resources.estrella;
            this.btnAdicionarFavorito.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnAdicionarFavorito.Location = new System.Drawing.Point(105, 4);
            this.btnAdicionarFavorito.Name = "btnAdicionarFavorito";
            this.btnAdicionarFavorito.Size = new System.Drawing.Size(130, 23);
            this.btnAdicionarFavorito.TabIndex = 42;
            this.btnAdicionarFavorito.Text = "  Añadir a favoritos";
            this.btnAdicionarFavorito.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnAdicionarFavorito.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAdicionarFavorito.UseVisualStyleBackColor = true;
            this.btnAdicionarFavorito.Click += new System.EventHandler(this.btnAdicionarFavorito_Click);
            // 
            // btnFijar
            // 
            this.btnFijar.FlatAppearance.BorderSize = 0;
            this.btnFijar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFijar.Image = global::Comun.Properties.Resources.filtros;
            this.btnFijar.Location = new System.Drawing.Point(4, 4);
            this.btnFijar.Name = "btnFijar";
            this.btnFijar.Size = new System.Drawing.Size(24, 24);
            this.btnFijar.TabIndex = 43;
            this.btnFijar.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnFijar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFijar.UseVisualStyleBackColor = true;
            this.btnFijar.Click += new System.EventHandler(this.btnFijar_Click);
            // 
            // btnCambiarNombre
            // 
            this.btnCambiarNombre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCambiarNombre.FlatAppearance.BorderSize = 0;
            this.btnCambiarNombre.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCambiarNombre.Image = global::Comun.Properties.Resources.edit;
            this.btnCambiarNombre.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnCambiarNombre.Location = new System.Drawing.Point(11, 7);
            this.btnCambiarNombre.Name = "btnCambiarNombre";
            this.btnCambiarNombre.Size = new System.Drawing.Size(120, 23);
            this.btnCambiarNombre.TabIndex = 41;
            this.btnCambiarNombre.Text = "Cambiar Nombre";
            this.btnCambiarNombre.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnCambiarNombre.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCambiarNombre.UseVisualStyleBackColor = true;
            this.btnCambiarNombre.Click += new System.EventHandler(this.btnCambiarNombre_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.AllowDrop = true;
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Appearance.BackColor = System.Drawing.Color.White;
            this.tabControl1.Appearance.Options.UseBackColor = true;
            this.tabControl1.Location = new System.Drawing.Point(7, 6);
            this.tabControl1.LookAndFeel.SkinName = "WelleToBotones";
            this.tabControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPersonales;
            this.tabControl1.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabControl1.Size = new System.Drawing.Size(228, 34);
            this.tabControl1.TabIndex = 44;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabModulo,
            this.tabPersonales,
            this.tabGenerales});
            this.tabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl1_SelectedPageChanged);
            // 
            // tabPersonales
            // 
            this.tabPersonales.Name = "tabPersonales";
            this.tabPersonales.Size = new System.Drawing.Size(222, 0);
            this.tabPersonales.Text = "Personales";
            this.tabPersonales.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabModulo
            // 
            this.tabModulo.Name = "tabModulo";
            this.tabModulo.PageVisible = false;
            this.tabModulo.Size = new System.Drawing.Size(212, 0);
            this.tabModulo.Text = "Actuales Modulo";
            this.tabModulo.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // tabGenerales
            // 
            this.tabGenerales.Name = "tabGenerales";
            this.tabGenerales.Size = new System.Drawing.Size(212, 0);
            this.tabGenerales.Text = "Generales";
            this.tabGenerales.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlDown
            // 
            this.pnlDown.BackColor = System.Drawing.Color.White;
            this.pnlDown.Controls.Add(this.btnCambiarNombre);
            this.pnlDown.Controls.Add(this.btnBorrar);
            this.pnlDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDown.Location = new System.Drawing.Point(0, 396);
            this.pnlDown.Name = "pnlDown";
            this.pnlDown.Size = new System.Drawing.Size(242, 39);
            this.pnlDown.TabIndex = 45;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.White;
            this.pnlTop.Controls.Add(this.btnFijar);
            this.pnlTop.Controls.Add(this.btnAdicionarFavorito);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(242, 28);
            this.pnlTop.TabIndex = 3;
            // 
            // pnlPestana
            // 
            this.pnlPestana.BackColor = System.Drawing.Color.White;
            this.pnlPestana.Controls.Add(this.tabControl1);
            this.pnlPestana.Controls.Add(this.treeFavoritos);
            this.pnlPestana.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestana.Location = new System.Drawing.Point(0, 28);
            this.pnlPestana.Name = "pnlPestana";
            this.pnlPestana.Size = new System.Drawing.Size(242, 368);
            this.pnlPestana.TabIndex = 46;
            // 
            // PanelFavoritos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.Controls.Add(this.pnlPestana);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlDown);
            this.Name = "PanelFavoritos";
            this.Size = new System.Drawing.Size(242, 435);
            this.Load += new System.EventHandler(this.PanelFavoritos_Load);
            this.menuBorrar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.pnlDown.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlPestana.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView treeFavoritos;
        private System.Windows.Forms.ImageList imageListTreeView;
        private System.Windows.Forms.Button btnBorrar;
        private System.Windows.Forms.ContextMenuStrip menuBorrar;
        private System.Windows.Forms.ToolStripMenuItem borrarToolStripMenuItem;
        private System.Windows.Forms.ImageList imageListDrag;
        private System.Windows.Forms.Button btnAdicionarFavorito;
        private System.Windows.Forms.Button btnFijar;
        private System.Windows.Forms.Button btnCambiarNombre;
        private Controles.IxraLix.MNTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPersonales;
        private DevExpress.XtraTab.XtraTabPage tabGenerales;
        private DevExpress.XtraTab.XtraTabPage tabModulo;
        private System.Windows.Forms.Panel pnlDown;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlPestana;
    }
}
