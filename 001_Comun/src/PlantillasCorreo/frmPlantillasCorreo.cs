/*
 * Dialog showing the operator's email templates as a tree. There is one root node per group and
 * one child per template, and each child carries a plantillaSeleccionada in its Tag. Load queries
 * the templates by operator, optional folder and emailer flag. Aceptar is enabled only in
 * Seleccionar mode with a template node selected. Accepting, by button or double click, stores the
 * template in Plantilla and closes with OK; Nombre and Contenido read from Plantilla.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Modelo.Entidades;
using Modelo.Gestor;

namespace Comun.PlantillasCorreo
{
    using static Modelo.Factorias.Servicios;
    /// <summary> Plantillas de correo del operador, agrupadas por carpeta; en modo Seleccionar devuelve la elegida </summary>
    public class frmPlantillasCorreo : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Plain copy of one template row, kept in a node's Tag.
        /// </summary>
        public class plantillaSeleccionada
        {
            public int Id { get; set; }
            public string Nombre { get; set; }
            public string Grupo { get; set; }
            public string Asunto { get; set; }
            public string Texto { get; set; }
        }

        private readonly string _instancia;
        private readonly int _numEmpresa;
        private readonly Operador _operador;
        private readonly string _subnodoCarpeta;
        private readonly config _configuracion;
        private readonly bool _emailer;
        private readonly ModulosControl? _modulo;

        private TreeView treePlantillas;
        private Panel pnlBotones;
        private Button btnAceptar;
        private Button btnCancelar;

        /// <summary> Con true, aceptar devuelve la plantilla elegida </summary>
        public bool Seleccionar { get; set; }
        /// <summary>
        /// Null until a template is accepted, so Nombre and Contenido are null too.
        /// </summary>
        public plantillaSeleccionada Plantilla { get; private set; }
        public string Nombre => Plantilla?.Nombre;
        public string Contenido => Plantilla?.Texto;

        /// <summary>
        /// No folder filter. The emailer flag is passed on as casoPrincipal, and Seleccionar is set
        /// after the other constructor has built the controls.
        /// </summary>
        public frmPlantillasCorreo(string instancia, int numEmpresa, Operador operador, bool seleccionar, config configuracion, bool emailer)
            : this(instancia, numEmpresa, operador, null, configuracion, emailer, false)
        {
            Seleccionar = seleccionar;
        }

        public frmPlantillasCorreo(string instancia, int numEmpresa, Operador operador, string subnodoCarpeta, config configuracion, bool casoPrincipal, bool designMode, ModulosControl? modulo = null, bool _dibujarBotones = true)
        {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _operador = operador;
            _subnodoCarpeta = subnodoCarpeta;
            _configuracion = configuracion;
            _emailer = casoPrincipal;
            _modulo = modulo;
            InitializeComponent();
            // Passing false hides both buttons, so the tree can only be browsed.
            pnlBotones.Visible = _dibujarBotones;
        }

        private void InitializeComponent()
        {
            this.treePlantillas = new TreeView();
            this.pnlBotones = new Panel();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // treePlantillas
            // 
            this.treePlantillas.Dock = DockStyle.Fill;
            this.treePlantillas.HideSelection = false;
            this.treePlantillas.Name = "treePlantillas";
            this.treePlantillas.AfterSelect += new TreeViewEventHandler(this.treePlantillas_AfterSelect);
            this.treePlantillas.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.treePlantillas_NodeMouseDoubleClick);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAceptar.Enabled = false;
            this.btnAceptar.Location = new Point(226, 8);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(307, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Dock = DockStyle.Bottom;
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new Size(390, 40);
            // 
            // frmPlantillasCorreo
            // 
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(390, 460);
            this.Controls.Add(this.treePlantillas);
            this.Controls.Add(this.pnlBotones);
            this.Name = "frmPlantillasCorreo";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Plantillas de correo";
            this.Load += new EventHandler(this.frmPlantillasCorreo_Load);
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void frmPlantillasCorreo_Load(object sender, EventArgs e)
        {
            // With a folder, '%' is appended to its name. Without one, null is passed.
            string grupo = string.IsNullOrEmpty(_subnodoCarpeta) ? null : _subnodoCarpeta + "%";
            // Without an operator, -1 is sent as the operator code.
            DataTable plantillas = ServicioCorreo.obtenerPlantillas(_instancia, _operador?.CodOpe ?? -1, grupo, _emailer);

            treePlantillas.BeginUpdate();
            treePlantillas.Nodes.Clear();
            // Convert.ToString turns a DBNull group into an empty string, so those rows go under a
            // node labelled "Plantillas". The Grupo in their Tag stays empty.
            foreach (var grupoPlantillas in plantillas.AsEnumerable().GroupBy(f => Convert.ToString(f["grupo"])))
            {
                TreeNode nodoGrupo = treePlantillas.Nodes.Add(string.IsNullOrEmpty(grupoPlantillas.Key) ? "Plantillas" : grupoPlantillas.Key);
                foreach (DataRow fila in grupoPlantillas)
                {
                    TreeNode nodo = nodoGrupo.Nodes.Add(Convert.ToString(fila["nombre"]));
                    nodo.Tag = new plantillaSeleccionada
                    {
                        Id = Convert.ToInt32(fila["id"]),
                        Nombre = Convert.ToString(fila["nombre"]),
                        Grupo = grupoPlantillas.Key,
                        Asunto = Convert.ToString(fila["asunto"]),
                        Texto = Convert.ToString(fila["texto"])
                    };
                }
            }
            // BeginUpdate and EndUpdate keep the tree from repainting for every node added.
            treePlantillas.ExpandAll();
            treePlantillas.EndUpdate();
        }

        private void treePlantillas_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Group nodes have no Tag, so selecting them never enables Aceptar, and with
            // Seleccionar false it is never enabled.
            btnAceptar.Enabled = Seleccionar && e.Node?.Tag is plantillaSeleccionada;
        }

        private void treePlantillas_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only a double click on a template in selection mode accepts it.
            if (btnAceptar.Enabled) btnAceptar_Click(sender, e);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Checked again because this handler is also reached from the double click.
            if (!(treePlantillas.SelectedNode?.Tag is plantillaSeleccionada plantilla))
            {
                MessageBoxHelper.ShowInfo("Selecciona una plantilla");
                return;
            }
            Plantilla = plantilla;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
