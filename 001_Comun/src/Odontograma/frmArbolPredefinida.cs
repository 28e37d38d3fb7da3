/*
 * Builds a tree of predefined treatments for the session patient, grouped under one node per
 * tariff, plus a "Privados" node for those with no tariff. Each leaf's Tag holds the treatment id
 * and the price of its branch. Accepting a leaf loads the full predefodont and returns it with
 * that price.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Comun.Odontograma.Auxiliar;
using Modelo.Contexto;
using Modelo.Entidades;

namespace Comun.Odontograma
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Árbol de los tratamientos predefinidos por tarifa: bajo cada tarifa los tratamientos con precio en ella, y en
    /// "Privados" los que no tienen ninguna. Aceptar con un tratamiento deja en Importe el precio de la rama elegida.
    /// </summary>
    public class frmArbolPredefinida : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Text of the group node for treatments with no tariff.
        /// </summary>
        private const string PRIVADOS = "Privados";

        private readonly ContextoUsu contexto;
        private readonly int idPaciente;
        private TreeView arbol;
        private Button btnAceptar;
        private Button btnCancelar;

        public predodont Predefinida { get; private set; }

        public decimal? Importe { get; private set; }

        public frmArbolPredefinida(ContextoUsu contexto, SesionOdontograma sesion)
        {
            this.contexto = contexto;
            // sesion is read at once, so it must not be null.
            idPaciente = sesion.IdPaciente;
            InitializeComponent();
            CargarArbol();
        }

        /// <summary>
        /// Makes one extra tariff query for each predefined row, inside BeginUpdate/EndUpdate so
        /// the tree redraws only once.
        /// </summary>
        private void CargarArbol()
        {
            arbol.BeginUpdate();
            TreeNode privados = new TreeNode(PRIVADOS);
            DataTable predefinidas = ServicioOdontogramas.obtenerPredefinidas(contexto.instancia, contexto.numEmpresa, idPaciente);
            foreach (DataRow fila in predefinidas.Rows)
            {
                int id = Convert.ToInt32(fila["id"]);
                string descripcion = Convert.ToString(fila["descripcion"]);
                var tarifas = ServicioOdontogramas.obtenerTarifaPredefinida(contexto.instancia, contexto.numEmpresa, id);
                if (tarifas.Count == 0)
                {
                    // A treatment with no tariff uses its importefinal. DBNull becomes a null
                    // price.
                    decimal? importe = fila["importefinal"] == DBNull.Value ? (decimal?)null : Convert.ToDecimal(fila["importefinal"]);
                    privados.Nodes.Add(new TreeNode(descripcion) { Tag = Tuple.Create(id, importe) });
                    continue;
                }
                foreach (predodonttarifa tarifa in tarifas)
                {
                    // A tariff with no description is shown by its idtarifa.
                    string nombreTarifa = string.IsNullOrEmpty(tarifa.sdescripcion) ? tarifa.idtarifa.ToString() : tarifa.sdescripcion;
                    // Nodes are found by name as key, so tariffs with the same name share one
                    // node. A treatment priced in three tariffs appears as three leaves.
                    TreeNode nodoTarifa = arbol.Nodes[nombreTarifa] ?? arbol.Nodes.Add(nombreTarifa, nombreTarifa);
                    nodoTarifa.Nodes.Add(new TreeNode(descripcion) { Tag = Tuple.Create(id, tarifa.precio) });
                }
            }
            // Privados is added last, and only if it has leaves, so it always comes after the
            // tariff nodes.
            if (privados.Nodes.Count > 0)
                arbol.Nodes.Add(privados);
            arbol.EndUpdate();
        }

        /// <summary>
        /// Double-clicking a node runs the same handler as Aceptar.
        /// </summary>
        private void InitializeComponent()
        {
            this.arbol = new TreeView();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // arbol
            // 
            this.arbol.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.arbol.HideSelection = false;
            this.arbol.Location = new Point(12, 12);
            this.arbol.Name = "arbol";
            this.arbol.Size = new Size(456, 360);
            this.arbol.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler((s, e) => btnAceptar_Click(s, e));
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAceptar.Location = new Point(312, 382);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(393, 382);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmArbolPredefinida
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(480, 418);
            this.Controls.Add(this.arbol);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.MinimizeBox = false;
            this.Name = "frmArbolPredefinida";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Tratamientos predefinidos";
            this.ResumeLayout(false);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Group nodes have no Tag, so accepting on them does nothing and the dialog stays
            // open.
            if (!(arbol.SelectedNode?.Tag is Tuple<int, decimal?> dato))
                return;
            // The full entity is fetched again by id and patient. If nothing is found, the dialog
            // stays open with no result.
            Predefinida = ServicioOdontogramas.buscarPredefinida(contexto.instancia, contexto.numEmpresa, dato.Item1, idPaciente);
            if (Predefinida == null)
                return;
            // The price comes from the chosen branch, not from the entity. It may be null for a
            // private treatment with no importefinal.
            Importe = dato.Item2;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
