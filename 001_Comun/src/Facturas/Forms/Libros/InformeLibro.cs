/*
 * Base class for the plain-text ledgers. A subclass formats one tab-separated line per entry and
 * calls Rellenar with a title, company, period, column headers, lines and a total text. Rellenar
 * joins the header row and the lines and passes them to InformeTexto. The static helpers turn null
 * or DBNull into 0 or empty text, so a missing field prints as zero or blank instead of throwing.
 */
using System;
using System.Collections.Generic;

namespace Comun.Facturas.Forms.Libros
{
    /// <summary>
    /// Base de los libros de facturación: título, cabecera con la empresa y el periodo, un
    /// renglón por apunte (columnas separadas por tabuladores) y los totales.
    /// </summary>
    public class InformeLibro : Modelo.Gestor.Informes.InformeTexto
    {
        public InformeLibro() : base(true)
        {
        }

        protected void Rellenar(string titulo, string nomEmpresa, string periodo, IEnumerable<string> columnas, IEnumerable<string> lineas, string total)
        {
            List<string> renglones = new List<string>();
            renglones.Add(string.Join("\t", columnas));
            renglones.AddRange(lineas);
            // The header is the company name (empty text if null) on one line and the period on
            // the next. The body is the column row followed by each line, separated by newlines.
            Rellenar(titulo, (nomEmpresa ?? "") + Environment.NewLine + periodo, string.Join(Environment.NewLine, renglones), total);
        }

        protected static string Periodo(DateTime desde, DateTime hasta)
        {
            return string.Format("Desde {0} hasta {1}", desde.ToShortDateString(), hasta.ToShortDateString());
        }

        protected static string Importe(object valor)
        {
            // "N2" prints two decimals with group separators in the current culture, so for
            // example 1234.5 prints as 1,234.50 under an English culture.
            return (valor == null || valor == DBNull.Value ? 0 : Convert.ToDecimal(valor)).ToString("N2");
        }

        protected static decimal Valor(object valor)
        {
            return valor == null || valor == DBNull.Value ? 0 : Convert.ToDecimal(valor);
        }

        protected static string Fecha(object valor)
        {
            return valor == null || valor == DBNull.Value ? "" : Convert.ToDateTime(valor).ToShortDateString();
        }
    }
}
