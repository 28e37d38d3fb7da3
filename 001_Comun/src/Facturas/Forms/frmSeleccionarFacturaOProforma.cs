/*
 * Picker for the document to copy from, across clients. With ClaseCuenta.OFICIAL it lists issued
 * invoices; with any other type it lists the proformas of that type. The type chosen in the
 * constructor decides which list is loaded, the fourth argument of the Serie column, and how
 * Elegir fetches the full entity, so these three always agree. Filtering narrows the loaded view
 * by client name or number without calling the service again. The chosen document is returned as
 * IFactura whichever kind it is.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.Seleccion;
using Controles.Grid;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Servicios.ServicioFacturacion;

namespace Comun.Facturas.Forms
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Selección de una factura emitida (tipo FACTURA) o de una proforma del tipo dado, de cualquier
    /// cliente, para copiar de ella.
    /// </summary>
    public class frmSeleccionarFacturaOProforma : frmSeleccionRejilla
    {
        private const string COL_AÑO = "yearfact";
        private const string COL_NUMERO = "inumfactura";
        private const string COL_USUARIO = "codsubusu";
        private const string COL_SERIE = "serie";
        private const string COL_TIPOPROF = "tipoprof";
        private const string COL_FECHA = "fecha";
        private const string COL_NOMBRE = "nombrecli";
        private const string COL_TOTAL = "TotalEuro";

        private readonly ClaseCuenta tipo;
        private readonly DataTable documentos;

        /// <summary>
        /// Factura (facturas) o proforma elegida; null si no se elige ninguna.
        /// </summary>
        public IFactura facturaSeleccionada { get; private set; }

        /// <summary>
        /// instancia and numEmpresa are read from the shared AppContext on each access rather than
        /// passed to the constructor, so they follow whatever company is current there.
        /// </summary>
        private string instancia { get { return AppContext.AppContext.instancia; } }
        private int numEmpresa { get { return AppContext.AppContext.numEmpresa; } }

        public frmSeleccionarFacturaOProforma(ClaseCuenta tipo)
            : base(tipo.ToDescription(), 640, 420, true, new List<IColumnaGrid>
            {
                new ColumnaGridTexto("Año", COL_AÑO, 50),
                new ColumnaGridTexto("Número", COL_NUMERO, 70),
                new ColumnaGridTexto("Serie", COL_SERIE, 50, tipo == ClaseCuenta.OFICIAL),
                new ColumnaGridFecha("Fecha", COL_FECHA),
                new ColumnaGridTexto("Nombre", COL_NOMBRE, 250),
                new ColumnaGridMoneda("Total", COL_TOTAL)
            })
        {
            this.tipo = tipo;
            if (tipo == ClaseCuenta.OFICIAL)
                documentos = ServicioFacturacion.ObtenerListaFacturasCliente(instancia, numEmpresa, null, null, false);
            else
                documentos = ServicioFacturacion.ObtenerListaProformasCliente(instancia, numEmpresa, null, null, tipo);
            grid.DataSource = documentos.DefaultView;
        }

        protected override void Filtrar(object sender, EventArgs e)
        {
            string texto = EscaparLike(txtFiltro.Text);
            // The number column is converted to text in the filter expression so that LIKE can
            // match its digits. For example, typing 12 keeps numbers 12, 112 and 1203, plus any
            // document whose client name contains 12.
            documentos.DefaultView.RowFilter = string.IsNullOrEmpty(texto) ? "" :
                string.Format("{0} LIKE '%{2}%' OR CONVERT({1}, System.String) LIKE '%{2}%'", COL_NOMBRE, COL_NUMERO, texto);
        }

        protected override void Elegir(DataGridViewRow fila)
        {
            DataRowView documento = (DataRowView)fila.DataBoundItem;
            int yearfact = Convert.ToInt32(documento[COL_AÑO]);
            int inumfactura = Convert.ToInt32(documento[COL_NUMERO]);
            int codsubusu = Convert.ToInt32(documento[COL_USUARIO]);
            // Invoices are completed with their series and proformas with their tipoprof, so each
            // branch reads a different fourth key column from the row.
            if (tipo == ClaseCuenta.OFICIAL)
                facturaSeleccionada = ServicioFacturacion.obtenerFactura(instancia, numEmpresa, yearfact, inumfactura, codsubusu, Convert.ToString(documento[COL_SERIE]));
            else
                facturaSeleccionada = ServicioFacturacion.obtenerProforma(instancia, numEmpresa, yearfact, inumfactura, codsubusu, Convert.ToInt32(documento[COL_TIPOPROF]));
        }
    }
}
