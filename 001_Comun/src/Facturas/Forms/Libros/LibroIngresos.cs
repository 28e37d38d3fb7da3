/*
 * Builds the issued-invoices ledger from a DataTable given by the caller. Each row becomes one
 * tab-separated line, and base, VAT, surcharge, IRPF and total are added up as it goes. The column
 * headers and the summary line are then handed to Rellenar.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Comun.Facturas.Forms.Libros
{
    /// <summary>
    /// Libro de ingresos (facturas emitidas): un renglón por factura y cuenta de IVA, con las filas
    /// de ServicioFacturacion.obtenerLibroIngresos.
    /// </summary>
    public class LibroIngresos : InformeLibro
    {
        public LibroIngresos(DataTable tabla, string nomEmpresa, DateTime desde, DateTime hasta)
        {
            List<string> lineas = new List<string>();
            decimal baseimp = 0, iva = 0, recargo = 0, irpf = 0, total = 0;
            foreach (DataRow fila in tabla.Rows)
            {
                // The invoice number joins serie, numfactura, "/" and ano; for example "A", 15 and
                // 24 give "A15/24". The fields must stay in the same order as the header array
                // passed to Rellenar.
                lineas.Add(string.Join("\t", Fecha(fila["fecha"]), Convert.ToString(fila["serie"]) + Convert.ToString(fila["numfactura"]) + "/" + Convert.ToString(fila["ano"]),
                    Convert.ToString(fila["nombrecli"]), Convert.ToString(fila["nifcli"]), Convert.ToString(fila["numcta"]),
                    Importe(fila["baseimp"]), Importe(fila["porimpuesto"]), Importe(fila["totaliva"]), Importe(fila["recargovalor"]),
                    Importe(fila["totalIrpfEuro"]), Importe(fila["total"])));
                // Valor turns DBNull into 0, so a row with a missing amount still adds to the
                // sums. The VAT rate is printed but not summed.
                baseimp += Valor(fila["baseimp"]);
                iva += Valor(fila["totaliva"]);
                recargo += Valor(fila["recargovalor"]);
                irpf += Valor(fila["totalIrpfEuro"]);
                total += Valor(fila["total"]);
            }
            // This header array has eleven entries, one for each field joined per row above.
            Rellenar("Libro Ingresos/Facturas Emitidas", nomEmpresa, Periodo(desde, hasta),
                new[] { "Fecha", "Factura", "Cliente", "NIF", "Cuenta IVA", "Base imponible", "% IVA", "IVA", "Recargo", "IRPF", "Total" }, lineas,
                string.Format("Base imponible: {0}   IVA: {1}   Recargo: {2}   IRPF: {3}   Total: {4}", baseimp.ToString("N2"), iva.ToString("N2"),
                    recargo.ToString("N2"), irpf.ToString("N2"), total.ToString("N2")));
        }
    }
}
