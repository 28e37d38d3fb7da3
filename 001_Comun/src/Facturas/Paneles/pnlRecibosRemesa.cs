/*
 * Shows the receipt lines of one remittance in a read-only grid with two right-click actions.
 * Inicializar must run first: it sets the display flags, makes codigo the row key and builds the
 * columns. CargarDatos(idRemesa) stores the id in _codigo and forces a reload, and the
 * parameterless CargarDatos override fetches the rows for _instancia, _numEmpresa and _codigo from
 * ServicioRemesas. The context menu opens the selected row's client card or exports the loaded
 * table to Excel with the grid's headers.
 */
using Comun.Auxiliar;
using Controles.Grid;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace Comun.Facturas.Paneles
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlRecibosRemesa : MNElementList
    {
        /// <summary>
        /// Inicializar assigns this to PK_UNO as the single key field of each row.
        /// </summary>
        const string campoClave = "codigo";

        public pnlRecibosRemesa()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the columns in display order; text columns pass a fixed width as third argument
        /// and date columns pass none, then the list goes to the base CrearRejilla with the grid
        /// name and nombre.
        /// </summary>
        private void CrearRejilla()
        {
            string nombreRejilla = "Comun\\Facturas\\pnlRecibosRemesa";

            var columnas = new List<IColumnaGrid>();

            columnas.Add(new ColumnaGridFecha("Fecha Vencimiento", "fechaven"));
            columnas.Add(new ColumnaGridTexto("Núm. Recibo", "nrecibo", 130));
            columnas.Add(new ColumnaGridTexto("Cliente", "nombre", 130));
            columnas.Add(new ColumnaGridTexto("Total", "importe", 130));
            columnas.Add(new ColumnaGridFecha("Fecha de Cobro", "fechacobro"));
            columnas.Add(new ColumnaGridTexto("Núm. Remesa", "idremesa", 75));
            columnas.Add(new ColumnaGridFecha("Fecha Remesa", "fecha"));
            // This Banco column and the later IBAN column both bind the IBAN field, so they show
            // the same value under two headers.
            columnas.Add(new ColumnaGridTexto("Banco", "IBAN", 130));
            columnas.Add(new ColumnaGridTexto("Año Factura", "yearfact", 75));
            columnas.Add(new ColumnaGridTexto("Serie", "serie", 75));
            columnas.Add(new ColumnaGridTexto("Núm. Factura", "factura", 130));
            columnas.Add(new ColumnaGridTexto("IBAN", "IBAN", 100));
            columnas.Add(new ColumnaGridTexto("BicSwift", "BicSwift", 40));
            columnas.Add(new ColumnaGridTexto("Núm. Mandato", "nmandato", 75));
            columnas.Add(new ColumnaGridFecha("Fecha Mandato", "fmandato"));
            columnas.Add(new ColumnaGridTexto("Tipo Adeudo", "tadeudo", 40));

            CrearRejilla(columnas, nombreRejilla, "nombre");
        }

        /// <summary>
        /// Returns the lines of remittance _codigo for the current instance and company, so _codigo
        /// must be set through CargarDatos(int) before a reload.
        /// </summary>
        protected override DataTable CargarDatos()
        {
            return ServicioRemesas.ObtenerLineremesDeRemesa(_instancia, _numEmpresa, _codigo);
        }

        private void CargarTabla(bool forzarRecarga)
        {
            // GridRefreshing stays true for the whole base reload, and the finally block clears it
            // even when loading throws, so the grid is not left marked as refreshing.
            try
            {
                GridRefreshing = true;
                base.CargarTabla(forzarRecarga);
            }
            finally
            {
                GridRefreshing = false;
            }
        }

        /// <summary>
        /// Must run before CargarDatos(int), since the columns and key exist only after it; editing
        /// is switched off both by flag and by DeshabilitarEdicion so the list stays read-only.
        /// </summary>
        public void Inicializar()
        {
            MostrarFiltros = EMostrarFiltros.Nunca;
            MostrarBotonesGrid = false;
            MostrarBotonPrincipal = true;
            PK_UNO = campoClave;

            CrearRejilla();

            HabilitarEdicion = false;
            DeshabilitarEdicion();
        }

        public void CargarDatos(int idRemesa)
        {
            // For example CargarDatos(15) stores 15 in _codigo and asks the base for a forced
            // reload of the table.
            _codigo = idRemesa;
            CargarTabla(forzarRecarga: true);
        }

        protected override void GridMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The menu is disabled when no row is selected, which keeps its handlers from
                // reaching GetFilaSeleccionada().Row with nothing selected.
                mnuOpciones.Enabled = GetFilaSeleccionada() != null;
                mnuOpciones.Show(Cursor.Position);
            }
        }

        private void mnuIrAFicha_Click(object sender, EventArgs e)
        {
            DataRow fila = GetFilaSeleccionada().Row;
            // Skips rows whose icodcli is DBNull or turns into an empty string; the cast below
            // unboxes, so the stored value must be an Int32.
            if (!fila.IsNull("icodcli"))
            {
                var codigoCliente = fila["icodcli"];
                if (String.IsNullOrEmpty(codigoCliente.ToString())) return;
                AbrirFichasNet.abrirFichaCliente(bco, (int)codigoCliente);
            }
        }

        private void exportarTodoAExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Mirrors the grid columns by name: each index comes from tabla.Columns.IndexOf, which
            // gives -1 for a missing column, date fields are marked Fecha and all use the default
            // width instead of the grid widths.
            var columnas = new List<Modelo.Auxiliar.ExportadorExcel.Columna>()
            {
                new Modelo.Auxiliar.ExportadorExcel.Columna(){indice = tabla.Columns.IndexOf("fechaven"), ancho = Modelo.Auxiliar.ExportadorExcel.AnchoColumnaPorDefecto, cabecera = "Fecha Vencimiento", tipo = Modelo.Auxiliar.ExportadorExcel.TipoColumna.Fecha},
                new Modelo.Auxiliar.ExportadorExcel.Columna(){indice = tabla.Columns.IndexOf("nrecibo"), ancho = Modelo.Auxiliar.ExportadorExcel.AnchoColumnaPorDefecto, cabecera = "Núm. Recibo"},
                new Modelo.Auxiliar.ExportadorExcel.Columna(){indice = tabla.Columns.IndexOf("nombre"), ancho = Modelo.Auxiliar.ExportadorExcel.AnchoColumnaPorDefecto, cabecera = "Cliente"},
                new Modelo.Auxiliar.ExportadorExcel.Columna(){indice = tabla.Columns.IndexOf("importe"), ancho = Modelo.Auxiliar.ExportadorExcel.AnchoColumnaPorDefecto, cabecera = "Total"},
                new Modelo.Auxiliar.ExportadorExcel.Columna(){indice = tabla.Columns.IndexOf("fechacobro"), ancho = Modelo.Auxiliar.ExportadorExcel.AnchoColumnaPorDefecto, cabecera = "Fecha de Cobro", tipo = Modelo.Auxiliar.ExportadorExcel.TipoColumna.Fecha},
                new Modelo.Auxiliar.ExportadorExcel.Columna(){indice = tabla.Columns.IndexOf("idremesa"), ancho = Modelo.Auxiliar.ExportadorExcel.AnchoColumnaPorDefecto, cabecera = "Núm. Remesa"},
                new Modelo.Auxiliar.ExportadorExcel.Columna(){indice = tabla.Columns.IndexOf("fecha"), ancho = Modelo.Auxiliar.ExportadorExcel.AnchoColumnaPorDefecto, cabecera = "Fecha Remesa", tipo = Modelo.Auxiliar.ExportadorExcel.TipoColumna.Fecha},
                new Modelo.Auxiliar.ExportadorExcel.Columna(){indice = tabla.Columns.IndexOf("IBAN"), ancho = Modelo.Auxiliar.ExportadorExcel.AnchoColumnaPorDefecto, cabecera = "Banco"},
                new Modelo.Auxiliar.ExportadorExcel.Columna(){indice = tabla.Columns.IndexOf("yearfact"), ancho = Modelo.Auxiliar.ExportadorExcel.AnchoColumnaPorDefecto, cabecera = "Año Factura"},
                new Modelo.Auxiliar.ExportadorExcel.Columna(){indice = tabla.Columns.IndexOf("serie"), ancho = Modelo.Auxiliar.ExportadorExcel.AnchoColumnaPorDefecto, cabecera = "Serie"},
                new Modelo.Auxiliar.ExportadorExcel.Columna(){indice = tabla.Columns.IndexOf("factura"), ancho = Modelo.Auxiliar.ExportadorExcel.AnchoColumnaPorDefecto, cabecera = "Núm. Factura"},
                new Modelo.Auxiliar.ExportadorExcel.Columna(){indice = tabla.Columns.IndexOf("IBAN"), ancho = Modelo.Auxiliar.ExportadorExcel.AnchoColumnaPorDefecto, cabecera = "IBAN"},
                new Modelo.Auxiliar.ExportadorExcel.Columna(){indice = tabla.Columns.IndexOf("BicSwift"), ancho = Modelo.Auxiliar.ExportadorExcel.AnchoColumnaPorDefecto, cabecera = "BicSwift"},
                new Modelo.Auxiliar.ExportadorExcel.Columna(){indice = tabla.Columns.IndexOf("nmandato"), ancho = Modelo.Auxiliar.ExportadorExcel.AnchoColumnaPorDefecto, cabecera = "Núm. Mandato"},
                new Modelo.Auxiliar.ExportadorExcel.Columna(){indice = tabla.Columns.IndexOf("fmandato"), ancho = Modelo.Auxiliar.ExportadorExcel.AnchoColumnaPorDefecto, cabecera = "Fecha Mandato", tipo = Modelo.Auxiliar.ExportadorExcel.TipoColumna.Fecha},
                new Modelo.Auxiliar.ExportadorExcel.Columna(){indice = tabla.Columns.IndexOf("tadeudo"), ancho = Modelo.Auxiliar.ExportadorExcel.AnchoColumnaPorDefecto, cabecera = "Tipo Adeudo"}
            };

            // Passes the whole loaded table with this column list to the exporter.
            Modelo.Auxiliar.ExportadorExcel.Exportar(tabla, columnas);
        }
    }
}
