/*
 * Turns one row of an invoice or proforma listing into a DatosFactura key. FromDataRow always
 * reads year, number and codsubusu, then decides the document kind by whether a usable tipoprof
 * value is present.
 */
using System;
using System.Data;
using Modelo.Servicios.ServicioFacturacion;

namespace Modelo.Facturacion.EntidadesAuxiliares
{
    /// <summary>
    /// Clave de un documento de facturación leída de una fila de los listados de facturas (con
    /// serie) o de proformas (con tipoprof).
    /// </summary>
    public class DatosFactura
    {
        public int yearfact { get; set; }
        public int inumfactura { get; set; }
        public int codsubusu { get; set; }
        public string serie { get; set; }
        public int? tipoprof { get; set; }
        public ClaseCuenta ClaseCuenta { get; set; }

        public static DatosFactura FromDataRow(DataRow fila)
        {
            DatosFactura datos = new DatosFactura();
            datos.yearfact = Convert.ToInt32(fila["yearfact"]);
            datos.inumfactura = Convert.ToInt32(fila["inumfactura"]);
            datos.codsubusu = Convert.ToInt32(fila["codsubusu"]);
            // A tipoprof column that exists and holds a value marks a proforma; a missing column
            // or DBNull falls to the invoice branch.
            if (fila.Table.Columns.Contains("tipoprof") && fila["tipoprof"] != DBNull.Value)
            {
                datos.tipoprof = Convert.ToInt32(fila["tipoprof"]);
                // The account class is the numeric tipoprof cast straight to ClaseCuenta, e.g.
                // tipoprof 2 gives (ClaseCuenta)2.
                datos.ClaseCuenta = (ClaseCuenta)datos.tipoprof.Value;
            }
            else
            {
                // Invoices read serie only when that column exists, otherwise it stays null; their
                // class is always OFICIAL.
                datos.serie = fila.Table.Columns.Contains("serie") ? Convert.ToString(fila["serie"]) : null;
                datos.ClaseCuenta = ClaseCuenta.OFICIAL;
            }
            return datos;
        }
    }
}
