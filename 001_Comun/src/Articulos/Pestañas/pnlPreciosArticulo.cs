/*
 * Shows an article's prices in a grid panel, where the user can add, delete and edit prices and
 * mark one price as the main one. The public CargarDatos must run first: it stores the context and
 * article, builds the columns once, then loads rows through the overridden CargarDatos, which asks
 * the article service for this article's prices. Menu actions and the right-click menu open the
 * edit form or call the service, then reload the grid. Edits and main-price changes keep the
 * selected row after the reload.
 */
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Contexto;
using Modelo.Entidades;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Articulos.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public class pnlPreciosArticulo : Auxiliar.MNElementList
    {
        /// <summary>
        /// Key column; its value on the selected row identifies the price to edit, delete or make
        /// main, and is used to select that row again after a reload.
        /// </summary>
        private const string campoClave = "id";

        //DATOS
        private articulos articulo;
        /// <summary>
        /// Set after the first load so that later CargarDatos calls reuse the existing columns
        /// instead of building them again.
        /// </summary>
        private bool iniciado;

        //EVENTOS
        public delegate void PrecioPrincipalCambiado(preciosart precio);
        public PrecioPrincipalCambiado PrecioPrincipal;

        //CONTROLES
        private ContextMenuStrip menuContextual;
        private ToolStripMenuItem mnuAlta;
        private ToolStripMenuItem mnuBaja;
        private ToolStripMenuItem mnuModificar;
        private System.ComponentModel.IContainer components = null;

        public pnlPreciosArticulo()
        {
            //CONSTRUTOR
            InitializeComponent();

            //CAMPOS
            HabilitarEdicion = false;
            MostrarFiltros = EMostrarFiltros.Nunca;
            MostrarBotonPrincipal = true;
            _ignorarValidacionPKs = true;
            // Must run after InitializeComponent, because the menu items it hooks into are created
            // there.
            ConfigurarMenuContextual();
        }

        public void CargarDatos(ContextoUsu contexto, articulos articulo)
        {
            this.bco = contexto;
            this.articulo = articulo;

            CrearRejilla();
            iniciado = true;
            CargarTabla(true);
        }

        private void CrearRejilla()
        {
            // The columns are defined only once per panel; later loads only refresh the rows.
            if (iniciado) return;
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("", campoClave, 10, false));
            columnas.Add(new ColumnaGridTexto("Descripción", "descripcion", 150));
            // The supplier column appears only when both the operator flag and the configuration
            // flag allow it.
            if (bco.operador.bverProveedorArt && bco.configuracion.bverprovartpre) columnas.Add(new ColumnaGridTexto("Proveedor", "snombrecli", 200));
            columnas.Add(new ColumnaGridMoneda("Precio Coste", "preciocoste", 50, true));
            columnas.Add(new ColumnaGridTexto("Tipo Margen", "stipomargen", 50));
            columnas.Add(new ColumnaGridMoneda("Margen", "margen", 50, true));
            columnas.Add(new ColumnaGridTexto("Margen %", "pormargen", 40));
            columnas.Add(new ColumnaGridMoneda("Precio Venta (sin IVA)", "preciovenSI", 75, true));
            columnas.Add(new ColumnaGridMoneda("Precio Venta (con IVA)", "preciovenI", 75, true));
            // Shows the check image only for a boxed short 1, since dictionary keys are compared
            // by boxed equality; an int 1 or any other value gets the "no" image.
            columnas.Add(new ColumnaGridImagen("Principal", "principal", 65, new Dictionary<object, Image>() { { (short)1, Properties.Resources.check2 } }, Properties.Resources.no, true));
            CrearRejilla(columnas, @"Comun\Articulos\preciosArt", "snombrecli", true);
        }

        protected override DataTable CargarDatos()
        {
            return ServicioArticulos.ObtenerPreciosArticulosProvedor(((ContextoCom)bco).instancia, bco.numEmpresa, articulo.id);
        }

        private void CargarTabla(bool forzarRecarga = false, bool mantenerSeleccion = false)
        {
            // The id is read before the reload, because reloading replaces the rows and loses the
            // selection.
            int selec = IdTipoSeleccionado();
            try
            {
                GridRefreshing = true;
                base.CargarTabla(forzarRecarga);
            }
            finally
            {
                // Reset in finally so that a failed load does not leave the grid marked as
                // refreshing.
                GridRefreshing = false;
            }
            // -1 means no row was selected, so there is nothing to select again.
            if (mantenerSeleccion && selec != -1) SetFilaSeleccionada(campoClave, selec);
        }

        private int IdTipoSeleccionado()
        {
            // Returns -1 when no row is selected.
            return getElementoGrid(campoClave, -1);
        }

        #region Eventos de Menú
        protected override void Altas()
        {
            using (frmEditarPrecioart form = new frmEditarPrecioart(bco, articulo))
            {
                if (form.ShowDialog() == DialogResult.OK) CargarTabla(true);
            }
        }

        protected override void EliminarElemento()
        {
            int idprecio = IdTipoSeleccionado();
            ServicioArticulos.eliminarPreciosart(((ContextoCom)bco).instancia, bco.numEmpresa, idprecio);
            // Reloads without keeping the selection, since the deleted row no longer exists.
            CargarTabla(true);
        }

        protected override void ModificarElemento()
        {
            int idprecio = IdTipoSeleccionado();
            if (idprecio >= 0)
            {
                using (frmEditarPrecioart form = new frmEditarPrecioart(bco, articulo, idprecio))
                {
                    // Reloads only when the dialog confirms, and selects the edited price again.
                    if (form.ShowDialog() == DialogResult.OK) CargarTabla(true, true);
                }
            }
        }

        protected override void Principal()
        {
            int idprecio = IdTipoSeleccionado();
            if (idprecio >= 0)
            {
                // The service switches the main price; the grid reloads to show the new check
                // mark.
                ServicioArticulos.hacerPrecioPrincipal(((ContextoCom)bco).instancia, bco.numEmpresa, articulo.id, idprecio);
                CargarTabla(true, true);
            }
        }
        #endregion

        #region Menú Contextual
        private void ConfigurarMenuContextual()
        {
            mnuAlta.Click += (s, e) => { Altas(); };
            mnuBaja.Click += (s, e) => { Bajas(); };
            mnuModificar.Click += (s, e) => { Modificar(); };
        }

        protected override void GridMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                bool selected = GetFilaSeleccionada() != null;
                // Delete and modify need a selected row; add is always available.
                mnuBaja.Enabled = mnuModificar.Enabled = selected;
                menuContextual.Show(Cursor.Position);
            }
        }
        #endregion

        #region Diseñador
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            menuContextual = new ContextMenuStrip();
            mnuAlta = new ToolStripMenuItem();
            mnuBaja = new ToolStripMenuItem();
            mnuModificar = new ToolStripMenuItem();
            menuContextual.SuspendLayout();
            SuspendLayout();
            // 
            // pnlTopExtra
            // 
            pnlTopExtra.Location = new Point(0, 34);
            pnlTopExtra.Size = new Size(665, 0);
            // 
            // pnlBottomExtra
            // 
            pnlBottomExtra.Size = new Size(665, 0);
            // 
            // menuContextual
            // 
            menuContextual.Items.AddRange(new ToolStripItem[] { mnuAlta, mnuBaja, mnuModificar });
            menuContextual.Name = "menuContextual";
            menuContextual.Size = new Size(198, 70);
            // 
            // mnuAlta
            // 
            mnuAlta.Name = "mnuAlta";
            mnuAlta.Size = new Size(197, 22);
            mnuAlta.Text = "Alta Precio Artículo";
            // 
            // mnuBaja
            // 
            mnuBaja.Name = "mnuBaja";
            mnuBaja.Size = new Size(197, 22);
            mnuBaja.Text = "Baja Precio Artículo";
            // 
            // mnuModificar
            // 
            mnuModificar.Name = "mnuModificar";
            mnuModificar.Size = new Size(197, 22);
            mnuModificar.Text = "Modificar Precio Artículo";
            // 
            // pnlPreciosArticulo
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "pnlPreciosArticulo";
            Controls.SetChildIndex(pnlTopExtra, 0);
            Controls.SetChildIndex(pnlBottomExtra, 0);
            menuContextual.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
