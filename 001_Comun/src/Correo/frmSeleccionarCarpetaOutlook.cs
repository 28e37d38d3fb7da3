/*
 * Shows every folder of every store in the Outlook profile as a tree, read through a Redemption
 * RDO session opened when the form loads. Store nodes carry no Tag, while folder nodes carry their
 * EntryID, which Aceptar requires. Choosing a store node therefore leaves the dialog open.
 * AñadirCarpetas walks the hierarchy recursively, so the whole tree is built before the user can
 * pick.
 */
using Redemption;
using System;
using System.Windows.Forms;

namespace Comun.Correo
{
    /// <summary>
    /// Árbol de las carpetas de los almacenes del perfil de Outlook. Al aceptar deja el EntryID y
    /// el nombre de la carpeta elegida; si se cancela, entryIdSeleccionado queda a null.
    /// </summary>
    public class frmSeleccionarCarpetaOutlook : Form
    {
        private TreeView treeCarpetas;
        private Panel pnlBotones;
        private Button btnAceptar;
        private Button btnCancelar;

        public string entryIdSeleccionado { get; private set; }
        public string nombreCarpetaSeleccionada { get; private set; }

        public frmSeleccionarCarpetaOutlook()
        {
            InitializeComponent();
        }

        private void frmSeleccionarCarpetaOutlook_Load(object sender, EventArgs e)
        {
            RDOSession sesion = RedemptionLoader.new_RDOSession();
            sesion.Logon("", "", false, false, null, false);
            foreach (RDOStore almacen in sesion.Stores)
            {
                TreeNode nodoAlmacen = new TreeNode(almacen.Name);
                treeCarpetas.Nodes.Add(nodoAlmacen);
                // Starts from the store's IPM root folder, so only folders under it are listed.
                AñadirCarpetas(nodoAlmacen, almacen.IPMRootFolder);
            }
        }

        /// <summary>
        /// Depth-first: each subfolder gets a node tagged with its EntryID, then its own subfolders
        /// are added beneath it.
        /// </summary>
        private void AñadirCarpetas(TreeNode nodoPadre, RDOFolder carpeta)
        {
            foreach (RDOFolder subcarpeta in carpeta.Folders)
            {
                TreeNode nodo = new TreeNode(subcarpeta.Name) { Tag = subcarpeta.EntryID };
                nodoPadre.Nodes.Add(nodo);
                AñadirCarpetas(nodo, subcarpeta);
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // No selection, or a store node without a Tag, keeps the dialog open and the
            // properties unchanged.
            if (treeCarpetas.SelectedNode?.Tag == null) return;
            entryIdSeleccionado = treeCarpetas.SelectedNode.Tag.ToString();
            nombreCarpetaSeleccionada = treeCarpetas.SelectedNode.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.treeCarpetas = new TreeView();
            this.pnlBotones = new Panel();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeCarpetas
            // 
            this.treeCarpetas.Dock = DockStyle.Fill;
            this.treeCarpetas.HideSelection = false;
            this.treeCarpetas.Name = "treeCarpetas";
            this.treeCarpetas.TabIndex = 0;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Dock = DockStyle.Bottom;
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(334, 40);
            this.pnlBotones.TabIndex = 1;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAceptar.Location = new System.Drawing.Point(166, 8);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(75, 25);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(247, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 25);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmSeleccionarCarpetaOutlook
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(334, 361);
            this.Controls.Add(this.treeCarpetas);
            this.Controls.Add(this.pnlBotones);
            this.Name = "frmSeleccionarCarpetaOutlook";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Seleccionar carpeta de Outlook";
            this.Load += new EventHandler(this.frmSeleccionarCarpetaOutlook_Load);
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
