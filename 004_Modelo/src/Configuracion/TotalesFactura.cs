/*
 * Works out the money totals for one invoice, proforma or expense record when the object is built,
 * and exposes them through read-only properties. For invoices and proformas, the constructor first
 * derives totals from the entity's own fields. Then, when the document has a number, it reads its
 * pending scheduled collections from the company database to find the first due date and the
 * overdue amount. The expense constructor fills only the total, base, paid and pending figures.
 * Null input leaves every total at zero and the due date null.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Configuracion
{
    public class TotalesFactura
    {
        public decimal totalEuro { get; private set; }
        public decimal totalCobrado { get; private set; }
        public decimal totalPendiente { get; private set; }
        public decimal totalVencido { get; private set; }
        public decimal TotalBaseImp { get; private set; }
        public decimal TotalPagado { get; private set; }
        public DateTime? FechaVencimiento { get; private set; }

        public TotalesFactura(string instancia, int numEmpresa, IFactura factura)
        {
            if (factura == null) return;

            totalEuro = factura.TotalEuro ?? 0;
            // The base is the total minus VAT plus withholding minus outlays, and each missing
            // part counts as zero. Example: total 106, VAT 21, withholding 15 and outlays 0 give
            // 106 − 21 + 15 − 0 = 100.
            TotalBaseImp = totalEuro - (factura.TotalIvaEuro ?? 0) + (factura.TotalIrpfeuro ?? 0) - (factura.totalsuplidoseuro ?? 0);
            // Collected is receipts minus refunds for an invoice and the on-account amount for a
            // proforma. Any other type keeps zero, so its pending amount equals the full total.
            if (factura is facturas)
                totalCobrado = (((facturas)factura).totalcobros ?? 0) - Convert.ToDecimal(((facturas)factura).totaldevolucion ?? 0);
            else if (factura is proforma)
                totalCobrado = ((proforma)factura).totacuenta ?? 0;
            totalPendiente = totalEuro - totalCobrado;

            // A document without a positive number cannot be matched to scheduled collections. The
            // due date then stays null and the overdue amount stays zero.
            if (factura.inumfactura <= 0) return;

            string sql = "select fecha, total from prevcobros where inumfactura = @inumfactura and yearfact = @yearfact and subusufact = @subusufact " +
                         "and isnull(cobrado,0) = 0 and isnull(impagado,0) = 0 ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", factura.inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "yearfact", factura.yearfact));
            parametros.Add(new Parametro(DbType.Int32, "subusufact", factura.codsubusu));
            // Proformas are matched by factura = 2 and their tipoprof, and invoices by factura = 1
            // and their serie. A null serie is sent as an empty string.
            if (!(factura is facturas))
            {
                sql += "and factura = 2 and tipoprof = @tipoprof ";
                parametros.Add(new Parametro(DbType.Int32, "tipoprof", ((proforma)factura).tipoprof));
            }
            else
            {
                sql += "and factura = 1 and serie = @serie ";
                parametros.Add(new Parametro(DbType.String, "serie", ((facturas)factura).serie ?? ""));
            }
            // Rows come back oldest first, so the first row read sets FechaVencimiento to the
            // earliest unpaid date.
            sql += "order by fecha";
            DataTable tabla = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            foreach (DataRow row in tabla.Rows)
            {
                DateTime fecha = Convert.ToDateTime(row["fecha"]);
                decimal total = row["total"] == DBNull.Value ? 0 : Convert.ToDecimal(row["total"]);
                if (FechaVencimiento == null) FechaVencimiento = fecha;
                // Only rows due today or earlier add to the overdue sum, and a null total adds
                // zero. Example: pending rows dated yesterday for 50 and next month for 70 give
                // FechaVencimiento = yesterday and totalVencido = 50.
                if (fecha.Date <= DateTime.Today) totalVencido += total;
            }
        }

        public TotalesFactura(string instancia, int numEmpresa, contagastos contagasto)
        {
            if (contagasto == null) return;

            totalEuro = Convert.ToDecimal(contagasto.total ?? 0);
            TotalBaseImp = Convert.ToDecimal(contagasto.baseimp ?? 0);
            TotalPagado = contagasto.totalpagos ?? 0;
            // For expenses, pending subtracts the payments held in TotalPagado. totalCobrado,
            // totalVencido and FechaVencimiento keep their default values.
            totalPendiente = totalEuro - TotalPagado;
        }
    }
}
