/*
 * Wraps the DevExpress Spreadsheet workbook for three jobs: exporting a workbook to PDF or HTML
 * after a shared page-setup pass, merging the first sheets of several workbooks into one file, and
 * restyling the first sheet of an existing file in place. Every public method opens its own
 * workbook, so calls share no state. The formatting methods and AñadirTitulo each load the file,
 * change its first worksheet and save it back to the same path, so they can be chained on one
 * file. Because AñadirTitulo inserts a row at the top, row indexes passed to later calls must
 * allow for that shift.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using Modelo.Logs;

namespace Modelo.Documentos.Office
{
    public class ExcelAux
    {
        /// <summary>
        /// Loads the source, applies AutoFitExcel to the in-memory copy only and writes the PDF;
        /// the source file is not saved. The output stream is opened after LoadDocument, so a
        /// failed load leaves no output file, while FileMode.Create replaces any existing file at
        /// pdfFile.
        /// </summary>
        public static void ConvertExcelToPdf(string file, string pdfFile)
        {
            using (DevExpress.Spreadsheet.Workbook wb = new DevExpress.Spreadsheet.Workbook())
            {
                wb.LoadDocument(file);

                using (FileStream pFile = new FileStream(pdfFile, FileMode.Create))
                {
                    // Runs before the export so the exported pages use the fitted columns and the
                    // print options set there.
                    AutoFitExcel(wb);
                    wb.ExportToPdf(pFile);
                }
            }

        }

        /// <summary>
        /// Same flow as the PDF export, writing HTML with default exporter options after the same
        /// in-memory page-setup pass.
        /// </summary>
        public static void ConvertExcelToHtml(string file, string htmlFile)
        {
            using (DevExpress.Spreadsheet.Workbook wb = new DevExpress.Spreadsheet.Workbook())
            {
                wb.LoadDocument(file);

                using (FileStream html = new FileStream(htmlFile, FileMode.Create))
                {
                    AutoFitExcel(wb);
                    wb.ExportToHtml(html, new DevExpress.XtraSpreadsheet.Export.HtmlDocumentExporterOptions());
                }
            }

        }

        /// <summary>
        /// For every worksheet, autofits columns 0 through the last used column, resets orientation
        /// to the default, selects A4 and turns on fit-to-page with a limit of 100 pages tall. Only
        /// the in-memory workbook changes; the caller decides whether anything is exported or
        /// saved.
        /// </summary>
        private static void AutoFitExcel(DevExpress.Spreadsheet.IWorkbook workbook)
        {
            foreach (DevExpress.Spreadsheet.Worksheet excelWorkSheet in workbook.Worksheets)
            {
                excelWorkSheet.Columns.AutoFit(0, excelWorkSheet.Columns.LastUsedIndex);
                excelWorkSheet.ActiveView.Orientation = DevExpress.Spreadsheet.PageOrientation.Default;
                excelWorkSheet.ActiveView.PaperKind = PaperKind.A4;
                excelWorkSheet.PrintOptions.FitToPage = true;
                excelWorkSheet.PrintOptions.FitToHeight = 100;
            }
        }

        /// <summary>
        /// Fusiona los documentos excel a partir de los ficheros pasados como argumento.
        /// </summary>
        public static bool MergeDocumentsSheets(string archivo, List<string> rutasExcel)
        {
            // The first existing path becomes the base workbook and all its sheets are kept. Each
            // later existing path adds only the data range of its first sheet, appended below the
            // base's first sheet. Missing paths are skipped silently, and if none exist an empty
            // new workbook is saved to archivo.
            try
            {
                using (DevExpress.Spreadsheet.IWorkbook wb = new DevExpress.Spreadsheet.Workbook())
                {


                    DevExpress.Spreadsheet.Worksheet wsState = null;

                    foreach (string rutaExcel in rutasExcel)
                    {
                        if (File.Exists(rutaExcel))
                        {
                            if (wsState == null)
                            {
                                wb.LoadDocument(rutaExcel);
                                wsState = (DevExpress.Spreadsheet.Worksheet)wb.Sheets[0];
                            }
                            else
                            {
                                var documentState = new DevExpress.Spreadsheet.Workbook();
                                documentState.LoadDocument(rutaExcel);
                                // Leaves one blank row between blocks. For example, if the base's
                                // last used row index is 9 (Excel row 10), lastRow is 11, so the
                                // copied block starts at Excel row 12 and row 11 stays empty.
                                int lastRow = wsState.Rows.LastUsedIndex + 2;
                                wsState.Rows.Insert(lastRow);
                                wsState.Rows[lastRow].CopyFrom(((DevExpress.Spreadsheet.Worksheet)documentState.Sheets[0]).GetDataRange());
                            }
                        }
                    }


                    wb.SaveDocument(archivo);
                }
            }
            catch (Exception e)
            {
                // Any exception while loading, copying or saving is logged and reported as false;
                // true only means no step threw.
                LogManager.RecordError(string.Format("Erorr al unificar los archvios en excel: {0}",e));
                return false;
            }

            return true;

        }

        /// <summary>
        /// Establece la alineación del texto en la celdas de la columna indicada del excel.
        /// </summary>
        /// <param name="path">Excel destino</param>
        /// <param name="columnIndex">Columna de las celdas a afectar</param>
        /// <param name="rowIndex">La fila a partir de cuando modificar sus celdas</param>
        public static void FormatearColumna(string path, int columnIndex, int rowIndex)
        {
            // Indexes are zero-based: columnIndex 2 is column C, and rowIndex 1 leaves the first
            // row untouched. Only cells that exist inside the used range get the beige fill and
            // left alignment. The file is then overwritten at the same path.
            using (DevExpress.Spreadsheet.IWorkbook wb = new DevExpress.Spreadsheet.Workbook())
            {
                wb.LoadDocument(path);

                DevExpress.Spreadsheet.Worksheet wsState = (DevExpress.Spreadsheet.Worksheet)wb.Sheets[0];
                DevExpress.Spreadsheet.Range ranges = wsState.GetUsedRange();
                IEnumerable<DevExpress.Spreadsheet.Cell> cellsM = ranges.ExistingCells.Where(c => (c.ColumnIndex == columnIndex) && c.RowIndex >= rowIndex);

                foreach (var cell in cellsM)
                {
                    DevExpress.Spreadsheet.Formatting formatting = cell.BeginUpdateFormatting();
                    formatting.Fill.BackgroundColor = System.Drawing.Color.Beige;
                    formatting.Alignment.Horizontal = DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Left;
                    cell.EndUpdateFormatting(formatting);
                }

                wb.SaveDocument(path);
            }
        }

        /// <summary>
        /// Establece la alineación del texto en las celdas del excel.
        /// </summary>
        /// <param name="path">Excel destino</param>
        /// <param name="rowIndex">La fila a partir de cuando modificar sus celdas</param>
        public static void FormatearCeldas(string path, int rowIndex)
        {
            using (DevExpress.Spreadsheet.IWorkbook wb = new DevExpress.Spreadsheet.Workbook())
            {
                wb.LoadDocument(path);

                DevExpress.Spreadsheet.Worksheet wsState = (DevExpress.Spreadsheet.Worksheet)wb.Sheets[0];
                // Unlike FormatearColumna and FormatearFila, this takes the data range rather than
                // the used range. Every existing cell in it from row index rowIndex down is
                // right-aligned; with rowIndex 0 the whole range is affected.
                DevExpress.Spreadsheet.Range ranges = wsState.GetDataRange();
                IEnumerable<DevExpress.Spreadsheet.Cell> cellsM = ranges.ExistingCells.Where(c => c.RowIndex >= rowIndex);

                foreach (var cell in cellsM)
                {
                    DevExpress.Spreadsheet.Formatting formatting = cell.BeginUpdateFormatting();
                    formatting.Alignment.Horizontal = DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Right;
                    cell.EndUpdateFormatting(formatting);
                }

                wb.SaveDocument(path);
            }
        }

        /// <summary>
        /// Estable la alineación del texto en las celdas de la fila indicada del excel, además de pintarla de color gris.
        /// </summary>
        /// <param name="path">Excel destino</param>
        /// <param name="index">Fila de las celdas a modificar</param>
        public static void FormatearFila(string path, int index)
        {
            // Restyles the existing cells of one zero-based row across the used range with a light
            // gray fill, centred text and thin black borders, then saves over the source.
            using (DevExpress.Spreadsheet.IWorkbook wb = new DevExpress.Spreadsheet.Workbook())
            {
                wb.LoadDocument(path);

                DevExpress.Spreadsheet.Worksheet wsState = (DevExpress.Spreadsheet.Worksheet)wb.Sheets[0];
                DevExpress.Spreadsheet.Range ranges = wsState.GetUsedRange();
                IEnumerable<DevExpress.Spreadsheet.Cell> cellsM = ranges.ExistingCells.Where(c => (c.RowIndex == index));

                foreach (var cell in cellsM)
                {
                    DevExpress.Spreadsheet.Formatting formatting = cell.BeginUpdateFormatting();
                    formatting.Fill.BackgroundColor = System.Drawing.Color.LightGray;
                    formatting.Alignment.Horizontal = DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Center;
                    formatting.Borders.SetAllBorders(Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
                    cell.EndUpdateFormatting(formatting);
                }

                wb.SaveDocument(path);
            }
        }

        /// <summary>
        /// Añade el texto como título al excel de destino
        /// </summary>
        /// <param name="path">Excel de destino</param>
        /// <param name="titulo">título a insertar</param>
        public static void AñadirTitulo(string path, string titulo)
        {
            using (DevExpress.Spreadsheet.IWorkbook wb = new DevExpress.Spreadsheet.Workbook())
            {
                wb.LoadDocument(path);
                DevExpress.Spreadsheet.Worksheet wsState = (DevExpress.Spreadsheet.Worksheet)wb.Sheets[0];
                // Inserting at row 0 pushes existing content down one row, so earlier row indexes
                // on this sheet grow by one. The title goes into A1, and A1:B1 is merged and made
                // bold and left-aligned before the file is saved over itself.
                wsState.Rows.Insert(0);
                DevExpress.Spreadsheet.Cell cell = wsState.Cells[0];
                cell.Value = titulo;
                DevExpress.Spreadsheet.Range r = wsState.Range["A1:B1"];
                DevExpress.Spreadsheet.RangeExtensions.Merge(r);
                DevExpress.Spreadsheet.Formatting formatting = r.BeginUpdateFormatting();
                formatting.Alignment.Horizontal = DevExpress.Spreadsheet.SpreadsheetHorizontalAlignment.Left;
                formatting.Font.Bold = true;
                r.EndUpdateFormatting(formatting);
                wb.SaveDocument(path);
            }

        }
    }
}
