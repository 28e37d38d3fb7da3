namespace Comun.Correo.Seleccion
{
    partial class frmSeleccionarCarpeta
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Correo no deseado");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Bandeja de entrada", 1, 1);
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Bandeja de salida", 0, 0);
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Borradores", 3, 3);
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Elementos eliminados", 5, 5);
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Elementos enviados", 6, 6);
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Bandeja de Correo", 2, 2, new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6});
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Bandeja de entrada", 1, 1);
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Elementos enviados", 6, 6);
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Borradores", 3, 3);
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Elementos eliminados", 5, 5);
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("Correos adjuntos a historial", 4, 4, new System.Windows.Forms.TreeNode[] {
            treeNode8,
            treeNode9,
            treeNode10,
            treeNode11});
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Bandeja de Entrada", 1, 1);
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("Elementos Eliminados", 5, 5);
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("Elementos Enviados", 6, 6);
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("Mensajes Internos", 4, 4, new System.Windows.Forms.TreeNode[] {
            treeNode13,
            treeNode14,
            treeNode15});
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSeleccionarCarpeta));
            this.treeMensajes = new System.Windows.Forms.TreeView();
            this.imgArbolMensajes = new System.Windows.Forms.ImageList(this.components);
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSeleccionar = new Controles.IxraLix.DaltaVia_WinForms();
            this.SuspendLayout();
            // 
            // treeMensajes
            // 
            this.treeMensajes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeMensajes.Dock = System.Windows.Forms.DockStyle.Top;
            this.treeMensajes.HideSelection = false;
            this.treeMensajes.ImageIndex = 7;
            this.treeMensajes.ImageList = this.imgArbolMensajes;
            this.treeMensajes.Location = new System.Drawing.Point(10, 10);
            this.treeMensajes.Name = "treeMensajes";
            treeNode1.Name = "0.1";
            treeNode1.Text = "Correo no deseado";
            treeNode2.ImageIndex = 1;
            treeNode2.Name = "0.2";
            treeNode2.SelectedImageIndex = 1;
            treeNode2.Text = "Bandeja de entrada";
            treeNode3.ImageIndex = 0;
            treeNode3.Name = "0.3";
            treeNode3.SelectedImageIndex = 0;
            treeNode3.Text = "Bandeja de salida";
            treeNode4.ImageIndex = 3;
            treeNode4.Name = "0.5";
            treeNode4.SelectedImageIndex = 3;
            treeNode4.Text = "Borradores";
            treeNode5.ImageIndex = 5;
            treeNode5.Name = "0.6";
            treeNode5.SelectedImageIndex = 5;
            treeNode5.Text = "Elementos eliminados";
            treeNode6.ImageIndex = 6;
            treeNode6.Name = "0.4";
            treeNode6.SelectedImageIndex = 6;
            treeNode6.Text = "Elementos enviados";
            treeNode7.ImageIndex = 2;
            treeNode7.Name = "0";
            treeNode7.SelectedImageIndex = 2;
            treeNode7.Text = "Bandeja de Correo";
            treeNode8.ImageIndex = 1;
            treeNode8.Name = "1.2";
            treeNode8.SelectedImageIndex = 1;
            treeNode8.Text = "Bandeja de entrada";
            treeNode9.ImageIndex = 6;
            treeNode9.Name = "1.3";
            treeNode9.SelectedImageIndex = 6;
            treeNode9.Text = "Elementos enviados";
            treeNode10.ImageIndex = 3;
            treeNode10.Name = "1.4";
            treeNode10.SelectedImageIndex = 3;
            treeNode10.Text = "Borradores";
            treeNode11.ImageIndex = 5;
            treeNode11.Name = "1.5";
            treeNode11.SelectedImageIndex = 5;
            treeNode11.Text = "Elementos eliminados";
            treeNode12.ImageIndex = 4;
            treeNode12.Name = "1";
            treeNode12.SelectedImageIndex = 4;
            treeNode12.Text = "Correos adjuntos a historial";
            treeNode13.ImageIndex = 1;
            treeNode13.Name = "2.2";
            treeNode13.SelectedImageIndex = 1;
            treeNode13.Text = "Bandeja de Entrada";
            treeNode14.ImageIndex = 5;
            treeNode14.Name = "2.5";
            treeNode14.SelectedImageIndex = 5;
            treeNode14.Text = "Elementos Eliminados";
            treeNode15.ImageIndex = 6;
            treeNode15.Name = "2.4";
            treeNode15.SelectedImageIndex = 6;
            treeNode15.Text = "Elementos Enviados";
            treeNode16.ImageIndex = 4;
            treeNode16.Name = "2";
            treeNode16.SelectedImageIndex = 4;
            treeNode16.Text = "Mensajes Internos";
            this.treeMensajes.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode7,
            treeNode12,
            treeNode16});
            this.treeMensajes.SelectedImageIndex = 7;
            this.treeMensajes.Size = new System.Drawing.Size(287, 414);
            this.treeMensajes.TabIndex = 1;
            this.treeMensajes.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeMensajes_BeforeCheck);
            this.treeMensajes.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeMensajes_AfterCheck);
            this.treeMensajes.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeMensajes_NodeMouseDoubleClick);
            // 
            // imgArbolMensajes
            // 
            this.imgArbolMensajes.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgArbolMensajes.ImageStream")));
            this.imgArbolMensajes.TransparentColor = System.Drawing.Color.Transparent;
            this.imgArbolMensajes.Images.SetKeyName(0, "bandeja-salida.png");
            this.imgArbolMensajes.Images.SetKeyName(1, "bandeja-entrada.png");
            this.imgArbolMensajes.Images.SetKeyName(2, "bandeja-correo.png");
            this.imgArbolMensajes.Images.SetKeyName(3, "borradores.png");
            this.imgArbolMensajes.Images.SetKeyName(4, "bandeja-adjuntos.png");
            this.imgArbolMensajes.Images.SetKeyName(5, "papelera.png");
            this.imgArbolMensajes.Images.SetKeyName(6, "enviados.png");
            this.imgArbolMensajes.Images.SetKeyName(7, "carpeta2.fw.png");
            this.imgArbolMensajes.Images.SetKeyName(8, "carpeta.png");
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(155, 430);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(110, 34);
            this.btnCancelar.TabIndex = 6;
            this.btnCancelar.Text = " &Cancelar";
            this.btnCancelar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // btnSeleccionar
            // 
            this.btnSeleccionar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSeleccionar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnSeleccionar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSeleccionar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSeleccionar.ForeColor = System.Drawing.Color.White;
            this.btnSeleccionar.Location = new System.Drawing.Point(39, 430);
            this.btnSeleccionar.Name = "btnSeleccionar";
            this.btnSeleccionar.Size = new System.Drawing.Size(110, 34);
            this.btnSeleccionar.TabIndex = 5;
            this.btnSeleccionar.Text = "&Seleccionar";
            this.btnSeleccionar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSeleccionar.UseVisualStyleBackColor = true;
            this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
            // 
            // frmSeleccionarCarpeta
            // 
            this.AcceptButton = this.btnSeleccionar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(307, 474);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnSeleccionar);
            this.Controls.Add(this.treeMensajes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSeleccionarCarpeta";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Seleccionar Carpeta";
            this.Load += new System.EventHandler(this.frmSeleccionarCarpeta_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSeleccionarCarpeta_KeyDown);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TreeView treeMensajes;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnSeleccionar;
        public System.Windows.Forms.ImageList imgArbolMensajes;
    }
}
