/*
 * Builds landscape print previews of appointments held in a DataTable. ImprimirVistaLista reuses
 * the visible columns of the list view's grid. ImrprimirListados first flattens each row into six
 * text columns. Both entry points show a message and stop on a null or empty table. Both then get
 * a titled report from CrearReportListado, have ConversorReport.crearTablaGrid lay out the table
 * with the chosen columns, and pass the result to ExportTool.ImprimirReporte. The report must come
 * from CrearReportListado because that method adds the header and detail bands the later calls
 * write into.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using Modelo.Auxiliar;

namespace Comun.Agenda
{
    public partial class SchedulerControlPanel
    {
        #region Listados de la agenda

        /// <summary>
        /// Both printing methods show this message when the table is null or has no rows.
        /// </summary>
        private const string SIN_CITAS_IMPRIMIR = "No hay citas que imprimir";

        /// <summary>
        /// Vista previa de las citas de la vista de lista con las columnas visibles de su rejilla.
        /// </summary>
        public void ImprimirVistaLista(DataTable datos, DataGridViewColumnCollection columnas)
        {
            if (datos == null || datos.Rows.Count == 0)
            {
                Comun.Auxiliar.MessageBoxHelper.ShowInfo(SIN_CITAS_IMPRIMIR);
                return;
            }
            // Keeps only grid columns that are visible and have a DataTable column of the same
            // name, sorted by DisplayIndex so the report follows on-screen order. For example,
            // grid columns A (DisplayIndex 2), B hidden and C (DisplayIndex 0) give C, then A.
            List<ConversorReport.ColumnaReport> columnasReport = columnas.Cast<DataGridViewColumn>()
                .Where(c => c.Visible && datos.Columns.Contains(c.Name))
                .OrderBy(c => c.DisplayIndex)
                .Select(c => new ConversorReport.ColumnaReport(c.HeaderText, c.Name, true)).ToList();
            // If no visible grid column matches a data column, the method returns without any
            // message, unlike the empty-data case.
            if (columnasReport.Count == 0) return;
            XtraReport report = CrearReportListado("Agenda");
            ConversorReport.crearTablaGrid(report, datos, columnasReport);
            GestorConsultas.Auxiliar.ExportTool.ImprimirReporte(report, true, "");
        }

        /// <summary>
        /// Vista previa del listado de citas: fecha, horas, usuario, cliente, expediente y actuación de cada una.
        /// </summary>
        public void ImrprimirListados(DataTable datos)
        {
            if (datos == null || datos.Rows.Count == 0)
            {
                Comun.Auxiliar.MessageBoxHelper.ShowInfo(SIN_CITAS_IMPRIMIR);
                return;
            }
            DataTable listado = new DataTable("Listado");
            foreach (string columna in new[] { "fecha", "hora", "usuario", "cliente", "expediente", "actuacion" })
                listado.Columns.Add(columna, typeof(string));
            // DefaultView.ToTable() copies the rows with the view's current sort and filter
            // applied, so the listing matches what the view shows.
            foreach (DataRow fila in datos.DefaultView.ToTable().Rows)
            {
                // Start 09:00 and end 10:30 give "09:00 - 10:30". A missing end gives "09:00", a
                // missing start gives " - 10:30", and both missing give an empty string.
                string hora = (fila["horainiact"] is DateTime ini ? ini.ToString("HH:mm") : "")
                              + (fila["horafinact"] is DateTime fin ? " - " + fin.ToString("HH:mm") : "");
                // The source table must have all seven named columns, or the DataRow indexer
                // throws. Convert.ToString turns DBNull into an empty string.
                listado.Rows.Add(fila["dfechaact"] is DateTime fecha ? fecha.ToShortDateString() : "", hora,
                    Convert.ToString(fila["nomsubusu"]), Convert.ToString(fila["snombrecli"]), Convert.ToString(fila["descripcion"]), Convert.ToString(fila["sactuacion"]));
            }
            // The second argument of each entry names a column of listado. The header for the
            // expediente column comes from the configured label.
            List<ConversorReport.ColumnaReport> columnasReport = new List<ConversorReport.ColumnaReport>
            {
                new ConversorReport.ColumnaReport("Fecha", "fecha", true),
                new ConversorReport.ColumnaReport("Hora", "hora", true),
                new ConversorReport.ColumnaReport("Usuario", "usuario", true),
                new ConversorReport.ColumnaReport("Cliente", "cliente", true),
                new ConversorReport.ColumnaReport(Modelo.Configuracion.EtiquetasIni.EtiqExpedientes(false), "expediente", true),
                new ConversorReport.ColumnaReport("Actuación", "actuacion", true)
            };
            XtraReport report = CrearReportListado("Listado de citas");
            ConversorReport.crearTablaGrid(report, listado, columnasReport);
            GestorConsultas.Auxiliar.ExportTool.ImprimirReporte(report, true, "");
        }

        /// <summary>
        /// Informe apaisado con el título en la cabecera y la banda de detalle en la que crearTablaGrid pone la tabla.
        /// </summary>
        private static XtraReport CrearReportListado(string titulo)
        {
            XtraReport report = new XtraReport();
            report.Landscape = true;
            // Width is larger than height, which matches the Landscape setting.
            report.PageWidth = 1100;
            report.PageHeight = 850;
            report.Margins = new System.Drawing.Printing.Margins(50, 50, 50, 50);
            report.Bands.AddRange(new Band[] { new ReportHeaderBand() { HeightF = 40 }, new DetailBand() { HeightF = 20 } });
            // Rows alternate between white and WhiteSmoke backgrounds.
            ConversorReport.EstiloFilas(report, Color.White, Color.WhiteSmoke);
            // The title sits at the top-left corner of the report header band, which is 40 high.
            ConversorReport.crearLabel(report, BandKind.ReportHeader, "lblTitulo", titulo, new Point(0, 0), new Size(600, 25), new Font("Times New Roman", 12, FontStyle.Bold));
            return report;
        }

        #endregion
    }
}
