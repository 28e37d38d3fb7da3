/*
 * Fetches its own data, unlike the other ledgers: the IVA rows from ServicioFacturacion and the
 * company name from ServicioComun. It then writes the "R" rows and then the "S" rows. Each side
 * gets a heading and one line per row, with the operation type taken from
 * ObtenerRegimenContableIva. Each side's base, VAT and recomputed surcharge are collected into a
 * per-side summary, and those summaries together become the total text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Contexto;

namespace Comun.Facturas.Forms.Libros
{
    /// <summary>
    /// Libro de IVA por tipo de operación (clase de IVA de la cuenta) y porcentaje: primero el IVA
    /// repercutido de las facturas emitidas y después el soportado de las recibidas.
    /// </summary>
    public class ListadoIvaTiposOperacion : InformeLibro
    {
        public ListadoIvaTiposOperacion(ContextoUsu contexto, int ejercicio, DateTime desde, DateTime hasta, List<int> codUsuarios)
        {
            DataTable tabla = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerLibroIvaTiposOperacion(contexto.instancia, contexto.numEmpresa, ejercicio, desde, hasta, codUsuarios);
            // With ?. a missing company gives a null name, which Rellenar prints as empty text.
            string nomEmpresa = Modelo.Factorias.Servicios.ServicioComun.buscarEmpresa(contexto.instancia, contexto.numEmpresa)?.snombreprocu;

            List<string> lineas = new List<string>();
            List<string> totales = new List<string>();
            foreach (string lado in new[] { "R", "S" })
            {
                // The heading is written even when that side has no rows.
                lineas.Add(lado == "R" ? "IVA REPERCUTIDO" : "IVA SOPORTADO");
                decimal baseimp = 0, iva = 0, recargo = 0;
                // Rows whose lado is neither "R" nor "S" are never printed or summed.
                foreach (DataRow fila in tabla.Select("lado = '" + lado + "'"))
                {
                    string tipo = Modelo.Factorias.Servicios.ServicioContabilidad.ObtenerRegimenContableIva(Convert.ToInt32(fila["claseiva"]));
                    // The surcharge is recomputed, not read: base × rate / 100, rounded to 2
                    // decimals per line. For example, 1000 × 5.2 / 100 gives 52.00. Math.Round
                    // defaults to rounding halves to even, and the side total sums these rounded
                    // amounts.
                    decimal recargoLinea = Math.Round(Valor(fila["baseimp"]) * Valor(fila["porrecargo"]) / 100, 2);
                    lineas.Add(string.Join("\t", tipo, Importe(fila["poriva"]), Importe(fila["baseimp"]), Importe(fila["totaliva"]),
                        Importe(fila["porrecargo"]), recargoLinea.ToString("N2")));
                    baseimp += Valor(fila["baseimp"]);
                    iva += Valor(fila["totaliva"]);
                    recargo += recargoLinea;
                }
                totales.Add(string.Format("{0}: base {1}   IVA {2}   recargo {3}", lado == "R" ? "Repercutido" : "Soportado", baseimp.ToString("N2"),
                    iva.ToString("N2"), recargo.ToString("N2")));
            }
            Rellenar("Libro de IVA por tipo de operación", nomEmpresa, Periodo(desde, hasta),
                new[] { "Tipo de operación", "% IVA", "Base imponible", "IVA", "% Recargo", "Recargo" }, lineas, string.Join(Environment.NewLine, totales));
        }
    }
}
