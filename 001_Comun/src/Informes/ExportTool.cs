using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace GestorConsultas.Auxiliar
{
    /// <summary>
    /// Saca un informe: en la vista previa o directamente a la impresora; con ruta, además lo
    /// guarda en ese fichero (PDF si la extensión es .pdf, RTF en otro caso).
    /// </summary>
    public static class ExportTool
    {
        public static string ImprimirReporte(XtraReport reporte, bool vistaPrevia, string ruta)
        {
            using (ReportPrintTool herramienta = new ReportPrintTool(reporte))
            {
                if (vistaPrevia)
                    herramienta.ShowPreviewDialog();
                else
                    herramienta.Print();
            }

            if (!string.IsNullOrEmpty(ruta))
            {
                if (string.Equals(Path.GetExtension(ruta), ".pdf", StringComparison.OrdinalIgnoreCase))
                    reporte.ExportToPdf(ruta);
                else
                    reporte.ExportToRtf(ruta);
            }
            return ruta;
        }

        /// <summary>
        /// Guarda el informe en el formato dado. Sin ruta la pide al usuario (cadena vacía si la
        /// cancela). Con abrir, lo abre después, preguntando antes si preguntarAbrir. Devuelve la
        /// ruta del fichero creado.
        /// </summary>
        public static string ImprimirReporte(XtraReport reporte, bool vistaPrevia, ExportFormat formato, string ruta, bool abrir, bool preguntarAbrir = false)
        {
            if (vistaPrevia)
            {
                using (ReportPrintTool herramienta = new ReportPrintTool(reporte))
                    herramienta.ShowPreviewDialog();
            }

            if (string.IsNullOrEmpty(ruta))
                ruta = GetFileName(formato);
            if (string.IsNullOrEmpty(ruta))
                return "";

            switch (formato)
            {
                case ExportFormat.Pdf:
                    reporte.ExportToPdf(ruta);
                    break;
                case ExportFormat.Xls:
                case ExportFormat.Xlsx:
                    reporte.ExportToXlsx(ruta);
                    break;
                default:
                    reporte.ExportToRtf(ruta);
                    break;
            }

            if (abrir && (!preguntarAbrir || MessageBox.Show("El fichero se ha generado correctamente. ¿Desea abrirlo?", "Información", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                Process.Start(ruta);
            return ruta;
        }

        /// <summary>
        /// Pide al usuario dónde guardar un fichero del formato dado; cadena vacía si cancela.
        /// </summary>
        public static string GetFileName(ExportFormat formato)
        {
            string filtro;
            switch (formato)
            {
                case ExportFormat.Pdf: filtro = "PDF (*.pdf)|*.pdf"; break;
                case ExportFormat.Xls: filtro = "Excel (*.xls)|*.xls"; break;
                case ExportFormat.Xlsx: filtro = "Excel (*.xlsx)|*.xlsx"; break;
                case ExportFormat.Docx: filtro = "Word (*.docx)|*.docx"; break;
                default: filtro = "Word (*.rtf)|*.rtf"; break;
            }

            using (SaveFileDialog dialogo = new SaveFileDialog())
            {
                dialogo.Filter = filtro;
                dialogo.AddExtension = true;
                return dialogo.ShowDialog() == DialogResult.OK ? dialogo.FileName : "";
            }
        }
    }
}
