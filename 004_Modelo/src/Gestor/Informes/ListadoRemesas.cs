/*
 * Builds a plain-text report for one remesa: the DataRow supplies the id and header fields, the
 * remesas service supplies the receipt lines, and the constructor formats both and hands title,
 * header, body and footer to Rellenar from the base class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;

namespace Modelo.Gestor.Informes
{
    /// <summary>
    /// Listado de una remesa: sus datos (fila de la lista de remesas) y un renglón por recibo
    /// remesado.
    /// </summary>
    public class ListadoRemesas : InformeTexto
    {
        public ListadoRemesas(DataRow remesa, string instancia, int numEmpresa)
        {
            // The row must hold a non-null idremesa, since Convert.ToInt32 throws on DBNull.
            int idremesa = Convert.ToInt32(remesa["idremesa"]);

            // A null result becomes an empty list, so the report still shows "0 recibos" with a
            // zero total.
            List<linereme> recibos = ServicioRemesas.buscarLineremesDeRemesa(instancia, numEmpresa, idremesa) ?? new List<linereme>();
            StringBuilder builder = new StringBuilder();
            decimal total = 0;
            foreach (linereme recibo in recibos)
            {
                builder.AppendLine(string.Join("   ", recibo.nrecibo, recibo.fechaven.ToShortDateString(), recibo.nombre, recibo.nif, recibo.IBAN,
                    (recibo.importe ?? 0).ToString("N2")));
                // A null importe counts as zero, both on the line and in the total: 10.50, null
                // and 4.25 give 14.75.
                total += recibo.importe ?? 0;
            }
            Rellenar("Remesa Nº " + idremesa, ObtenerCabecera(remesa), builder.ToString(), string.Format("{0} recibos   Total: {1}", recibos.Count, total.ToString("N2")));
        }

        private static string ObtenerCabecera(DataRow remesa)
        {
            StringBuilder builder = new StringBuilder();
            // Null dates print blank and null amounts print 0, while Convert.ToString turns DBNull
            // text fields into empty strings.
            builder.AppendLine("Fecha: " + (remesa["fecharemesa"] == DBNull.Value ? "" : Convert.ToDateTime(remesa["fecharemesa"]).ToShortDateString()));
            builder.AppendLine("Banco: " + Convert.ToString(remesa["banco"]));
            builder.AppendLine("IBAN: " + Convert.ToString(remesa["IBAN"]));
            builder.AppendLine("Importe: " + (remesa["importe"] == DBNull.Value ? 0 : Convert.ToDecimal(remesa["importe"])).ToString("N2"));
            builder.AppendLine("Comentario: " + Convert.ToString(remesa["comentario"]));
            return builder.ToString();
        }
    }
}
