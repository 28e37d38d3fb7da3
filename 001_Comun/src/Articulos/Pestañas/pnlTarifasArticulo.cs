/*
 * Shows an article's customer prices in a grid panel and edits them through a modal form.
 * CargarDatos stores the context and article id; the CargarDatos override then reads bco and
 * idArticulo to fetch the rows from ServicioArticulos. CrearRejilla builds the columns on the
 * first call and reloads the table on later ones. Adding and editing open frmEditarTarifasartcli
 * and reload on OK, while deleting calls the service at once and reloads. A right click opens a
 * menu that routes to the base Altas, Bajas and Modificar.
 */
#region Importaciones

using Controles.IxraLix;
using Modelo.Contexto;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Controles.Grid;
using Comun.Auxiliar;

#endregion

namespace Comun.Articulos.Pestañas {
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Customer prices for one article, with rows keyed by the "id" column.
    /// </summary>
    public class pnlTarifasArticulo : MNElementList {
        /// <summary>
        /// Names the key column, used both in the grid columns and when reading or restoring the
        /// selected row.
        /// </summary>
        const string campoClave = "id";
        private int idArticulo;
        /// <summary>
        /// Set by CargarDatos only after CrearRejilla returns, so CrearRejilla sees false just on
        /// the first call.
        /// </summary>
        bool iniciado;

        private ContextMenuStrip menuContextual;
        private ToolStripMenuItem mnuAlta;
        private ToolStripMenuItem mnuBaja;
        private ToolStripMenuItem mnuModificar;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Sobreescribir este constructor es necesario porque si no, en tiempo de diseño no se carga el Grid (DataGridView)
        /// y da error. De esta forma se "rompe" la constante cadena de heredar constructores y se crea uno de manera
        /// independiente
        /// </summary>
        public pnlTarifasArticulo() {
            // Must run before ConfigurarMenuContextual, which attaches handlers to the menu items
            // created here.
            InitializeComponent();

            HabilitarEdicion = false;
            MostrarFiltros = EMostrarFiltros.Nunca;
            _ignorarValidacionPKs = true;

            this.ConfigurarMenuContextual();
        }

        public void CargarDatos(ContextoUsu contexto, int idArticulo) {
            bco = contexto;
            this.idArticulo = idArticulo;

            CrearRejilla();

            iniciado = true;
        }

        #region Métodos Privados

        private void CrearRejilla() {
            // Columns are built only on the first call, and later calls for another article reuse
            // them.
            if (iniciado) {
                // From the second CargarDatos call on, the rows of the new article are loaded here
                // with a forced reload and no kept selection.
                CargarTabla(true);
                return;
            }

            List<Controles.Grid.IColumnaGrid> lista = new List<Controles.Grid.IColumnaGrid>();
            lista.Add(new Controles.Grid.ColumnaGridTexto("", campoClave, 10, false));
            lista.Add(new Controles.Grid.ColumnaGridFecha("Fecha", "fecha"));
            lista.Add(new Controles.Grid.ColumnaGridTexto("Nombre", "snombrecli", 150));
            lista.Add(new Controles.Grid.ColumnaGridMoneda("Precio Venta (sin IVA)", "precioSI", 75));
            lista.Add(new Controles.Grid.ColumnaGridMoneda("Precio Venta (con IVA)", "precioVE", 75));
            CrearRejilla(lista, "Comun\\Articulos\\tarifasArt", "snombrecli", true, DataGridViewAutoSizeColumnsMode.None);
        }

        protected override DataTable CargarDatos() {
            // bco must be a ContextoCom here, or the cast throws.
            return ServicioArticulos.obtenerTarifasartArticulo(((ContextoCom)bco).instancia, bco.numEmpresa, idArticulo);
        }

        #endregion

        /// <summary>
        /// Only ModificarElemento passes mantenerSeleccion; Altas and EliminarElemento reload
        /// without restoring the selection.
        /// </summary>
        private void CargarTabla(bool forzarRecarga = false, bool mantenerSeleccion = false) {
            // The selected id is read before the reload, because the reload replaces the rows.
            int id = IdTipoSeleccionado();

            try {
                // Cleared in finally, so a reload that throws does not leave the flag set.
                GridRefreshing = true;

                base.CargarTabla(forzarRecarga);
            } finally {
                GridRefreshing = false;
            }

            // Selecciona la fila que tenía marcada acualmente
            if (mantenerSeleccion && id != -1)
                SetFilaSeleccionada(campoClave, id);
        }

        private int IdTipoSeleccionado() {
            // Gives -1 when no row is selected.
            return getElementoGrid(campoClave, -1);
        }

        #region Menú Contextual

        private void ConfigurarMenuContextual() {
            this.mnuAlta.Click += (s, e) => this.Altas();
            this.mnuBaja.Click += (s, e) => this.Bajas();
            this.mnuModificar.Click += (s, e) => this.Modificar();
        }

        protected override void GridMouseClick(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                // Solo visible "por defecto" cuando hay algo seleccionado en el DataGridView
                bool seleccionado = GetFilaSeleccionada() != null;
                // Delete and edit are enabled or disabled together from the same selection check,
                // while add stays available.
                this.mnuBaja.Enabled = this.mnuModificar.Enabled = seleccionado;
                this.menuContextual.Show(Cursor.Position);
            }
        }

        protected override void Altas() {
            // Opens the form once per call, and the table is reloaded only when the form returns
            // OK.
            using (frmEditarTarifasartcli frmAux = new frmEditarTarifasartcli(bco, idArticulo)) {
                if (frmAux.ShowDialog() == DialogResult.OK)
                    CargarTabla(true);
            }
        }

        protected override void EliminarElemento() {
            int instCod = IdTipoSeleccionado();

            // The price is deleted in the database straight away, then the table is reloaded.
            ServicioArticulos.eliminarTarifasartcli(((ContextoCom)bco).instancia, bco.numEmpresa, instCod);

            CargarTabla(true);
        }

        protected override void ModificarElemento() {
            int instCod = IdTipoSeleccionado();

            // -1 means no row is selected.
            if (instCod < 0) return;
            // The selected id is passed to the form; on OK the reload keeps the selection, so a
            // row with id 7 is selected again afterwards.
            using (frmEditarTarifasartcli frmAux = new frmEditarTarifasartcli(bco, idArticulo, instCod)) {
                if (frmAux.ShowDialog() == DialogResult.OK)
                    CargarTabla(true, true);
            }
        }

        #endregion

        #region Código generado por el Diseñador

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only creates the menu items and sets their layout and text; their Click handlers are
        /// attached afterwards by the constructor.
        /// </summary>
        private void InitializeComponent() {
            this.menuContextual = new ContextMenuStrip();
            this.mnuAlta = new ToolStripMenuItem();
            this.mnuBaja = new ToolStripMenuItem();
            this.mnuModificar = new ToolStripMenuItem();
            this.menuContextual.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTopExtra
            // 
            this.pnlTopExtra.Location = new System.Drawing.Point(0, 34);
            this.pnlTopExtra.Size = new System.Drawing.Size(665, 0);
            // 
            // pnlBottomExtra
            // 
            this.pnlBottomExtra.Size = new System.Drawing.Size(665, 0);
            // 
            // menuContextual
            // 
            this.menuContextual.Items.AddRange(new ToolStripItem[] {
            this.mnuAlta,
            this.mnuBaja,
            this.mnuModificar});
            this.menuContextual.Name = "menuContextual";
            this.menuContextual.Size = new System.Drawing.Size(198, 70);
            // 
            // mnuAlta
            // 
            this.mnuAlta.Name = "mnuAlta";
            this.mnuAlta.Size = new System.Drawing.Size(197, 22);
            this.mnuAlta.Text = "Alta Tarifa Cliente";
            // 
            // mnuBaja
            // 
            this.mnuBaja.Name = "mnuBaja";
            this.mnuBaja.Size = new System.Drawing.Size(197, 22);
            this.mnuBaja.Text = "Baja Tarifa Cliente";
            // 
            // mnuModificar
            // 
            this.mnuModificar.Name = "mnuModificar";
            this.mnuModificar.Size = new System.Drawing.Size(197, 22);
            this.mnuModificar.Text = "Modificar Tarifa Cliente";
            // 
            // pnlTarifasArticulo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "pnlTarifasArticulo";
            this.Controls.SetChildIndex(this.pnlTopExtra, 0);
            this.Controls.SetChildIndex(this.pnlBottomExtra, 0);
            this.menuContextual.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
