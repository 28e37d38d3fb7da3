/*
 * Builds the provisions and supplies ledger in entry order, summing ImporteEuro into two totals
 * chosen by tipocuen. Columnas, Linea and Totales are internal static so that LibroProvSupAgrupado
 * prints exactly the same columns, lines and totals.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Comun.Facturas.Forms.Libros
{
    /// <summary>
    /// Libro de provisiones y suplidos: un renglón por apunte de expediente o de cliente, con las
    /// filas de ServicioFacturacion.obtenerLibroSuplidos.
    /// </summary>
    public class LibroProvSup : InformeLibro
    {
        public LibroProvSup(DataTable tabla, string nomEmpresa, DateTime desde, DateTime hasta)
        {
            List<string> lineas = new List<string>();
            decimal provisiones = 0, suplidos = 0;
            foreach (DataRow fila in tabla.Rows)
            {
                lineas.Add(Linea(fila));
                // Only an exact "PROVISIONES" counts as a provision; every other tipocuen,
                // including empty text, is added to suplidos.
                if (Convert.ToString(fila["tipocuen"]) == "PROVISIONES") provisiones += Valor(fila["ImporteEuro"]);
                else suplidos += Valor(fila["ImporteEuro"]);
            }
            Rellenar("Libro Provisiones/Suplidos", nomEmpresa, Periodo(desde, hasta), Columnas, lineas, Totales(provisiones, suplidos));
        }

        /// <summary>
        /// Eight headers, in the same order as the fields Linea joins.
        /// </summary>
        internal static readonly string[] Columnas = { "Fecha", "Tipo", "Expediente/Cliente", "Nombre", "NIF", "Tipo expediente", "Descripción", "Importe" };

        /// <summary>
        /// Eight tab-separated fields: date, account type, case or client, name, NIF, case type,
        /// description and amount.
        /// </summary>
        internal static string Linea(DataRow fila)
        {
            return string.Join("\t", Fecha(fila["dFecha"]), Convert.ToString(fila["tipocuen"]), Convert.ToString(fila["expediente"]),
                Convert.ToString(fila["NOMBRECLI"]), Convert.ToString(fila["NIFCLI"]), Convert.ToString(fila["tipoexp"]),
                Convert.ToString(fila["sDescripcion"]), Importe(fila["ImporteEuro"]));
        }

        internal static string Totales(decimal provisiones, decimal suplidos)
        {
            return string.Format("Provisiones: {0}   Suplidos: {1}", provisiones.ToString("N2"), suplidos.ToString("N2"));
        }
    }
}
