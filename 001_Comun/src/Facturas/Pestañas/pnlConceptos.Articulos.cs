/*
 * Part of the invoice-concepts grid control: it checks whether a grid row points at a real
 * concept, opens the diary entry linked to the selected concept, fills article code and discount
 * on concepts, passes grid keystrokes to a key-capture panel, and adds concepts built from
 * articles looked up by barcode. Barcode lookups and article-field reads go through the shared
 * `contexto`.
 */
using Comun.Facturas.Paneles;
using Comun.Facturas.Clases;
using Modelo.Entidades;
using Modelo.Contexto;
using Controles.IxraLix;
using System;
using System.Linq;
using Comun.Auxiliar;

namespace Comun.Facturas.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlConceptos : MNUserControl
    {
        #region grid

        /// <summary>
        /// Negative indexes and grids with no data source are invalid; for any data source other
        /// than a sorted list of concepts, every non-negative index is accepted.
        /// </summary>
        public static bool esRowIndexValido(System.Windows.Forms.DataGridView grid, int RowIndex)
        {
            if (RowIndex < 0 || grid.DataSource == null)
                return false;
            else
                if (grid.DataSource is Controles.SortedBindingList<Concepto>)
                    return esRowIndexValido((Controles.SortedBindingList<Concepto>)grid.DataSource, RowIndex);
                else
                    return true;
        }

        private void mnuAsientoDiario_Click(object sender, EventArgs e)
        {
            // Does nothing, with no message, unless exactly one row is selected.
            if (grid.SelectedRows.Count != 1)
                return;
            Concepto conceptoSeleccionado = getConceptoSeleccionado();
            // All three must hold: the diary flag is "S" and both the entry number and accounting
            // year are set; otherwise the user only gets an info message.
            if (conceptoSeleccionado.diario == "S" && conceptoSeleccionado.asiento.HasValue && conceptoSeleccionado.yearconta.HasValue)
                EnviarDatos.irAAsientoDiario(operador, numEmpresa, conceptoSeleccionado.asiento.Value, conceptoSeleccionado.yearconta.Value);
            else
                MessageBoxHelper.ShowInfo("El concepto seleccionado no tiene asociado un apunte en el diario");
        }

        #endregion

        #region No clasificados

        #region Agregar
        /// <summary>
        /// Obtiene el código del artículo del concepto de factura y lo asigna a dicho concepto
        /// </summary>
        /// <param name="conceptofactura"></param>
        private void ObtenerCodigoArticulo(Concepto conceptofactura)
        {
            // Only received invoices with a linked article and a visible code column get a code;
            // otherwise the concept is left unchanged.
            if (Tipo != ETipo.Recibidas || !conceptofactura.idarticulo.HasValue || !grid.Columns.Contains("codigoArticulo"))
                return;
            object codigoArticulo = ServicioArticulos.ObtenerCampoArticulo(contexto, conceptofactura.idarticulo.Value, "codigo");
            // `Convert.ToString` turns a null field value into an empty string.
            conceptofactura.codigoArticulo = Convert.ToString(codigoArticulo);
        }

        private void AplicarDescuentoFactura(Concepto conceptofactura)
        {
            decimal descuento = dcto;
            // A discount the user explicitly changed in the last properties overrides the
            // control's default discount.
            if (UltimasPropiedades != null && UltimasPropiedades.DctoCambiado)
                descuento = UltimasPropiedades.dcto;
            // Concept types excluded from invoice discount are set to zero rather than keeping an
            // earlier value.
            if (Modelo.Factorias.Servicios.ServicioFacturacion.SeAplicaDescuentoFactura(conceptofactura.stipo))
                conceptofactura.dcto = descuento;
            else
                conceptofactura.dcto = 0;
        }

        #endregion

        private void grid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Keys are forwarded so the capture panel can handle them while the grid has focus.
            pnlCapturaKeys1.ContenedorPnlKeyDown(e.KeyCode);
        }

        private void grid_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            pnlCapturaKeys1.ContenedorPnlKeyPress(e.KeyChar);
        }

        #region Listado de conceptos +

        /// <summary>
        /// Se crean un concepto a partir del código de barras de un artículo y lo agrega al grid
        /// </summary>
        private void CrearConceptoArticulo(string codigoBarras) {
            var servicio = new Artículos.Auxiliar.AuxArticulos(contexto);

            var articulo = servicio.BuscarArticuloPorCodigoBarras(codigoBarras);
            // An unknown barcode adds nothing and shows no message.
            if (articulo is object) {
                var nuevoConceptoFactura = servicio.ObtenerConceptoDesdeArticulo(articulo);
                Altas(nuevoConceptoFactura);
            }
        }

        #endregion

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Frees designer components only on explicit disposal, not from the finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
