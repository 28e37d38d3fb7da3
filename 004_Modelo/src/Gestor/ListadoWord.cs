/*
 * Holds the data of a custom listing and lays it out as a DevExpress report. ListadoWord carries
 * the name, the date range and the rows, and each row pairs ExcelExport columns with values.
 * ListadoGenericoWord builds its bands once, in the constructor, from the listing as it is then.
 * Exportar writes the finished report to a file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraReports.UI;
using Modelo.Auxiliar;
using Modelo.Contexto;

namespace Modelo.Gestor
{
    /// <summary>
    /// Datos de un listado personalizado para imprimir: nombre, periodo, logo y filas.
    /// </summary>
    public class ListadoWord
    {
        public string nombre { get; set; }
        public DateTime? fechaDesde { get; set; }
        public DateTime? fechaHasta { get; set; }
        public string rutaLogo { get; set; }
        public List<FilaListado> Datos { get; set; } = new List<FilaListado>();
    }

    public class FilaListado
    {
        public List<ColumnaListado> Columnas { get; } = new List<ColumnaListado>();

        public void AnhadirColumna(ColumnaListado columna)
        {
            Columnas.Add(columna);
        }
    }

    public class ColumnaListado
    {
        public ColumnaListado(ExcelExport.Columna columna, object valor)
        {
            this.Columna = columna;
            this.Valor = valor;
        }

        public ExcelExport.Columna Columna { get; set; }
        public object Valor { get; set; }
        /// <summary>
        /// This is null when there is no column; string.Join writes a null as empty text.
        /// </summary>
        public string Texto { get { return Columna?.TextoCompleto; } }
    }

    /// <summary>
    /// Informe de un listado personalizado: cabecera con el nombre y el periodo, una línea por fila.
    /// </summary>
    public class ListadoGenericoWord : XtraReport
    {
        private readonly ContextoUsu contexto;
        private readonly ListadoWord listado;

        public ListadoGenericoWord(ContextoUsu contexto, ListadoWord listado)
        {
            this.contexto = contexto;
            this.listado = listado;

            ReportHeaderBand cabecera = new ReportHeaderBand();
            cabecera.Controls.Add(new XRLabel() { Text = listado.nombre });
            // The period line appears when either date is set, and a missing date formats as empty
            // text, so a start date alone gives "start - ".
            if (listado.fechaDesde.HasValue || listado.fechaHasta.HasValue)
                cabecera.Controls.Add(new XRLabel() { Text = string.Format("{0:d} - {1:d}", listado.fechaDesde, listado.fechaHasta) });
            Bands.Add(cabecera);

            DetailBand detalle = new DetailBand();
            // The heading line is built from the first row's column texts only; with no rows,
            // neither a heading nor any data labels are added.
            var primera = listado.Datos.FirstOrDefault();
            if (primera != null)
                detalle.Controls.Add(new XRLabel() { Text = string.Join(" | ", primera.Columnas.Select(c => c.Texto)) });
            foreach (FilaListado fila in listado.Datos)
                detalle.Controls.Add(new XRLabel() { Text = string.Join(" | ", fila.Columnas.Select(c => Convert.ToString(c.Valor))) });
            Bands.Add(detalle);
        }

        /// <summary>
        /// Exporta el informe a la ruta indicada (PDF si la extensión es .pdf, si no RTF) y devuelve la ruta.
        /// </summary>
        public string Exportar(string ruta)
        {
            // The extension is compared ignoring case, so "a.PDF" exports as PDF; any other
            // extension, or none, exports as RTF.
            if (string.Equals(System.IO.Path.GetExtension(ruta), ".pdf", StringComparison.OrdinalIgnoreCase))
                ExportToPdf(ruta);
            else
                ExportToRtf(ruta);
            return ruta;
        }
    }
}
