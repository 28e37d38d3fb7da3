/*
 * Shows and edits an article's stock settings. Inicializar stores the context and fills the
 * warehouse combo; CargarDatos then copies the article's location and minimum and maximum stock
 * into the fields and calls RecalcularStock, which sums the article's stock movements.
 * GuardarDatos writes the editable fields back to the loaded article.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Controles;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.DAOs.Factorias;

namespace Comun.Articulos.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlDatosStock : UserControl
    {
        ContextoUsu contexto = null;
		articulos articulo = null;
        
        public pnlDatosStock()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before CargarDatos, because RecalcularStock uses the stored context.
        /// </summary>
        public void Inicializar(ContextoUsu contexto) {
            this.contexto = contexto;
            DataTable tabla = ServicioAlmacenes.ObtenerListadoAlmacenes(contexto, false);
            cboAlmacen.CampoCombo.AsignarDataSource(tabla, "id", "nombre");
            cboAlmacen.Visible = contexto.configuracion.bveralmacen;
        }

        public void CargarDatos(articulos articulo)
        {
            this.articulo = articulo;
            cboAlmacen.Valor = articulo.ubicacion;
            mnStockMin.Valor = articulo.stockM;
            mnStockMax.Valor = articulo.stockMax;
            RecalcularStock();
        }

        public void RecalcularStock() {
            decimal stockActual = 0;
            // The stored context must be a ContextoCom or this cast throws.
            var tabMovStock = ServicioMovimientosStock.obtenerMovimientosStockArticulo(((ContextoCom)contexto).instancia, contexto.numEmpresa, articulo.id);
            foreach (DataRow fila in tabMovStock.Rows)
            {
                // Movements with null units count as zero.
                decimal uds = FactoriaConexionSqlServer.getNullableDecimal(fila["unidades"]) ?? 0;
                string tipo = Convert.ToString(fila["tipo"]).ToLower();

                // Any type other than "entrada" (compared in lower case) subtracts: entrada 10 and
                // salida 3 give 7.
                if (tipo == "entrada")
                    stockActual += uds;
                else
                    stockActual -= uds;
            }
            mnStockActual.Valor = stockActual;
            decimal stockMinimo = FactoriaConexionSqlServer.getNullableDecimal(mnStockMin.Valor) ?? 0;
            // Available stock is the stock above the minimum, floored at zero: actual 7 with
            // minimum 5 gives 2, actual 4 gives 0. The minimum comes from the field, so unsaved
            // edits count.
            mnStockDisponible.Valor = (stockActual > stockMinimo) ? stockActual - stockMinimo : 0;
        }


        /// <summary>
        /// Only location, minimum and maximum are written back; the computed stock values are not.
        /// </summary>
        public void GuardarDatos() {
            articulo.ubicacion = Convert.ToString(cboAlmacen.Valor);
            articulo.stockM = FactoriaConexionSqlServer.getNullableDouble(mnStockMin.CampoNumeroNoEntero.DoubleValueNullable);
            articulo.stockMax = FactoriaConexionSqlServer.getNullableDouble(mnStockMax.CampoNumeroNoEntero.DoubleValueNullable);
        }
    }
}
