/*
 * Grid picker that lists the issued invoices of one client (icodcli) and loads the full invoice
 * entity for the chosen row. The list arrives from ServicioFacturacion as a DataTable whose
 * default view feeds the grid. Elegir then reads the row's year, number, codsubusu and series, and
 * fetches the invoice by that key into facturaSeleccionada.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.Seleccion;
using Controles.Grid;
using Modelo.Entidades;

namespace Comun.Facturas.Forms
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Selección de una factura emitida del cliente dado.
    /// </summary>
    public class frmSeleccionarFactura : frmSeleccionRejilla
    {
        /// <summary>
        /// These names must match the columns of the DataTable from ObtenerListaFacturasCliente,
        /// since both the grid columns and Elegir read them.
        /// </summary>
        private const string COL_AÑO = "yearfact";
        private const string COL_NUMERO = "inumfactura";
        private const string COL_USUARIO = "codsubusu";
        private const string COL_SERIE = "serie";
        private const string COL_FECHA = "fecha";
        private const string COL_TOTAL = "TotalEuro";

        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly DataTable facturas;

        /// <summary>
        /// Factura elegida; null si no se elige ninguna.
        /// </summary>
        public facturas facturaSeleccionada { get; private set; }

        public frmSeleccionarFactura(string instancia, int numEmpresa, int icodcli)
            : base("Facturas", 520, 400, false, new List<IColumnaGrid>
            {
                new ColumnaGridTexto("Año", COL_AÑO, 50),
                new ColumnaGridTexto("Número", COL_NUMERO, 70),
                new ColumnaGridTexto("Serie", COL_SERIE, 50),
                new ColumnaGridFecha("Fecha", COL_FECHA),
                new ColumnaGridMoneda("Total", COL_TOTAL)
            })
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            facturas = ServicioFacturacion.ObtenerListaFacturasCliente(instancia, numEmpresa, icodcli, null, false);
            grid.DataSource = facturas.DefaultView;
        }

        protected override void Elegir(DataGridViewRow fila)
        {
            DataRowView factura = (DataRowView)fila.DataBoundItem;
            // The grid row holds only summary columns, so the full entity is fetched again. Year,
            // number, codsubusu and series together form the key passed to obtenerFactura, and
            // Convert.ToInt32 throws if any of the numeric cells is DBNull.
            facturaSeleccionada = ServicioFacturacion.obtenerFactura(instancia, numEmpresa, Convert.ToInt32(factura[COL_AÑO]),
                Convert.ToInt32(factura[COL_NUMERO]), Convert.ToInt32(factura[COL_USUARIO]), Convert.ToString(factura[COL_SERIE]));
        }
    }
}
