/*
 * Prints the same provisions and supplies ledger in two blocks, provisions first and then
 * supplies. Each block has a heading line, its entry lines from LibroProvSup.Linea and a subtotal
 * line. The final totals reuse LibroProvSup.Totales with the two subtotals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Comun.Facturas.Forms.Libros
{
    /// <summary>
    /// Libro de provisiones y suplidos agrupado: primero las provisiones y después los suplidos,
    /// cada grupo con su subtotal.
    /// </summary>
    public class LibroProvSupAgrupado : InformeLibro
    {
        public LibroProvSupAgrupado(DataTable tabla, string nomEmpresa, DateTime desde, DateTime hasta)
        {
            List<string> lineas = new List<string>();
            decimal provisiones = 0, suplidos = 0;
            foreach (string grupo in new[] { "PROVISIONES", "SUPLIDOS" })
            {
                // Only rows whose tipocuen is exactly the group name are taken. Rows with any
                // other value appear in neither block nor in the totals, unlike LibroProvSup,
                // which counts them as supplies.
                List<DataRow> filas = tabla.Rows.Cast<DataRow>().Where(f => Convert.ToString(f["tipocuen"]) == grupo).ToList();
                // An empty group prints no heading or subtotal, and its total stays 0.
                if (filas.Count == 0) continue;
                decimal subtotal = 0;
                lineas.Add(grupo);
                foreach (DataRow fila in filas)
                {
                    lineas.Add(LibroProvSup.Linea(fila));
                    subtotal += Valor(fila["ImporteEuro"]);
                }
                // For example, "Total provisiones: 1,200.00".
                lineas.Add("Total " + grupo.ToLower() + ": " + subtotal.ToString("N2"));
                if (grupo == "PROVISIONES") provisiones = subtotal; else suplidos = subtotal;
            }
            Rellenar("Libro Provisiones/Suplidos", nomEmpresa, Periodo(desde, hasta), LibroProvSup.Columnas, lineas, LibroProvSup.Totales(provisiones, suplidos));
        }
    }
}
