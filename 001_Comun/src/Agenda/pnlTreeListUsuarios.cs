/*
 * Shows the company's users as a flat checkbox list and raises RecargarDatos with the codes of
 * every checked user when the user ticks or unticks one. The owner must call inicializar with a
 * context before cargarDatos. cargarDatos reads the users from the service and builds one node per
 * row, with the user's code in Tag. The actualizando flag is shared by cargarDatos and
 * actualizarSeleccionados so that checks set from code do not fire the event. Only clicks made by
 * the user reach RecargarDatos.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Modelo.Contexto;

namespace Comun.Agenda
{
    /// <summary>
    /// Lista de usuarios de la agenda con casilla: al marcar o desmarcar avisa con los usuarios marcados
    /// </summary>
    public class pnlTreeListUsuarios : UserControl
    {
        /// <summary>
        /// Receives the full list of checked codes, not just the one that changed.
        /// </summary>
        public delegate void RecargarDatosHandler(object sender, List<int> listaCodsubUsu);
        public event RecargarDatosHandler RecargarDatos;

        private ContextoUsu contexto;
        private TreeView tvUsuarios;
        private bool actualizando;

        /// <summary>
        /// Usuarios cargados (icodsubusu, nombre)
        /// </summary>
        public DataTable Datos { get; private set; }

        public pnlTreeListUsuarios()
        {
            InitializeComponent();
        }

        public void inicializar(ContextoUsu contexto)
        {
            this.contexto = contexto;
        }

        /// <summary>
        /// Carga los usuarios y marca los seleccionados
        /// </summary>
        public void cargarDatos(List<int> seleccionados)
        {
            // Reads contexto, so inicializar must have run first.
            Datos = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerUsuarios(contexto.instancia, contexto.numEmpresa);

            // Set before touching nodes because every assignment to Checked raises AfterCheck.
            // Without it, loading would fire RecargarDatos once per preselected user.
            actualizando = true;
            tvUsuarios.BeginUpdate();
            tvUsuarios.Nodes.Clear();
            foreach (DataRow fila in Datos.Rows)
            {
                int icodsubusu = fila.Field<int>("icodsubusu");
                TreeNode nodo = new TreeNode(fila["nombre"].ToString()) { Tag = icodsubusu };
                // A null list leaves every user unchecked.
                nodo.Checked = seleccionados != null && seleccionados.Contains(icodsubusu);
                tvUsuarios.Nodes.Add(nodo);
            }
            tvUsuarios.EndUpdate();
            actualizando = false;
        }

        /// <summary>
        /// Marca los usuarios indicados sin avisar del cambio
        /// </summary>
        public void actualizarSeleccionados(List<int> seleccionados)
        {
            actualizando = true;
            foreach (TreeNode nodo in tvUsuarios.Nodes)
                nodo.Checked = seleccionados != null && seleccionados.Contains((int)nodo.Tag);
            actualizando = false;
        }

        private List<int> ObtenerSeleccionados()
        {
            // Keeps tree order: checking the first and third nodes gives their two codes in that
            // order.
            return tvUsuarios.Nodes.Cast<TreeNode>().Where(n => n.Checked).Select(n => (int)n.Tag).ToList();
        }

        private void tvUsuarios_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (actualizando) return;

            RecargarDatos?.Invoke(this, ObtenerSeleccionados());
        }

        private void InitializeComponent()
        {
            this.tvUsuarios = new TreeView();
            this.SuspendLayout();
            // 
            // tvUsuarios
            // 
            this.tvUsuarios.BorderStyle = BorderStyle.None;
            this.tvUsuarios.CheckBoxes = true;
            this.tvUsuarios.Dock = DockStyle.Fill;
            this.tvUsuarios.Name = "tvUsuarios";
            this.tvUsuarios.ShowLines = false;
            this.tvUsuarios.ShowRootLines = false;
            this.tvUsuarios.AfterCheck += new TreeViewEventHandler(this.tvUsuarios_AfterCheck);
            // 
            // pnlTreeListUsuarios
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.tvUsuarios);
            this.Name = "pnlTreeListUsuarios";
            this.Size = new Size(212, 143);
            this.ResumeLayout(false);
        }
    }
}
