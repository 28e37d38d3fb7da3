/*
 * Builds SpreadsheetML (the Excel XML workbook format) as text through a StreamWriter owned by the
 * caller, and separately drives Excel through COM to reopen a file and save it under another name.
 * The writer methods keep no state between calls, so the document is only well-formed when the
 * caller invokes them in order: escribirCabeceraExcel, then crearColumnas or crearColumna, then
 * escribirNombresColumnas and escribirFila for each row, then escribirFinalExcel. Every cell value
 * goes through EscapeXml and is written with type String. convertirAExcel swaps the thread culture
 * while it calls Excel and quits Excel in its finally block.
 */
using Microsoft.Office.Interop.Excel;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

namespace Modelo.Auxiliar
{
    public static class ExcelBuilder
    {
        /// <summary>
        /// Función para convertir archivos a formato de Excel. 
        /// </summary>
        /// <param name="nombreFichero"></param>
        /// <param name="nombreFinal"></param>
        /// <returns></returns>
        public static bool convertirAExcel(string nombreFichero, string nombreFinal)
        {
            // Creates the COM server for this CLSID and casts it to the Excel Application
            // interface; if this throws, it does so before the try, so the culture has not yet
            // been changed and no cleanup runs.
            Microsoft.Office.Interop.Excel.Application app = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));

            // The Workbooks collection is kept in its own variable so the finally block can
            // release it with Marshal.ReleaseComObject.
            Microsoft.Office.Interop.Excel.Workbooks workbooks = app.Workbooks;

            // Stays null when Open throws; both the catch and the finally branch depend on that.
            Microsoft.Office.Interop.Excel.Workbook workbook = null;

            // The caller's culture is saved here and restored at the end of finally, so it comes
            // back whether the method returns true, returns false or throws.
            System.Globalization.CultureInfo cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            try
            {
                // Every optional argument is Type.Missing, so Excel applies its own defaults when
                // opening the source file.
                workbook = workbooks.Open(nombreFichero,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                Type.Missing, Type.Missing);

                // Writes a new file at nombreFinal in the xlTemplate format, with no passwords and
                // with the read-only recommendation, backup and recent-files entry all turned off.
                workbook.SaveAs(nombreFinal, XlFileFormat.xlTemplate,
                    null, null, false, false,
                    XlSaveAsAccessMode.xlNoChange, false, false, null, null, null);

                return true;
            }
            catch (Exception e)
            {
                // Fallback when Open or SaveAs fails: a plain copy of the open workbook is
                // attempted instead.
                try
                {
                    // If Open itself threw, workbook is still null, so this call throws too and
                    // control passes to the inner catch.
                    workbook.SaveCopyAs(nombreFinal);
                    return true;

                }
                catch
                {
                    // The message and stack trace logged here belong to the first exception, e,
                    // not to the failed fallback.
                    LogManager.RecordMessage("Excepción no contemplada: " + e.Message + " " + e.StackTrace, LogManager.MessageType.ERROR);
                    // false is returned only when both saving paths failed or the workbook never
                    // opened.
                    return false;
                }

            }
            finally
            {
                // Cleanup order: close the workbook, quit Excel, release the COM wrappers, then
                // force a collection and wait for pending finalizers before the method returns.
                if (workbook != null)
                {
                    // false closes without saving changes; the output was already written by
                    // SaveAs or SaveCopyAs.
                    workbook.Close(false, nombreFichero, null);
                    app.Quit();
                    Marshal.ReleaseComObject(workbook);
                    Marshal.ReleaseComObject(workbooks);
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
                else
                    app.Quit();

                // Restores the culture saved at the start of the method.
                Thread.CurrentThread.CurrentCulture = cultura;
            }
        }

        /// <summary>
        /// Escapa los caracteres no válidos en XML (como &amp;).
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string EscapeXml(string value)
        {
            // Null and empty input is returned unchanged; the writers in this class always pass a
            // non-null string because they append "".
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            // SecurityElement.Escape replaces <, >, &, " and ' with entity references, e.g. "A&B
            // <1>" becomes "A&amp;B &lt;1&gt;".
            return SecurityElement.Escape(value);
        }

        /// <summary>
        /// Escribe una fila de datos en un documento XML que luego será convertido a Excel.
        /// </summary>
        /// <param name="swWriter"></param>
        /// <param name="fila"></param>
        public static void escribirFila(StreamWriter swWriter, List<object> fila)
        {
            // The row carries no index attribute, so rows appear one after another in the order of
            // the calls.
            swWriter.WriteLine("<Row>");

            for (int j = 0; j < fila.Count; j++)
            {
                swWriter.WriteLine("<Cell>");
                // Concatenating with "" turns null into an empty string and any other object into
                // its ToString() text under the current culture, e.g. the row [12, null, "x"]
                // yields three String cells "12", "" and "x"; numbers end up stored as text.
                swWriter.WriteLine("<Data ss:Type=\"String\">" + EscapeXml(fila[j] + "") + "</Data>");
                swWriter.WriteLine("</Cell>");
            }

            swWriter.WriteLine("</Row>");
        }

        /// <summary>
        /// Escribe la cabecera del excel en el documento XML
        /// </summary>
        /// <param name="swWriter"></param>
        public static void escribirCabeceraExcel(StreamWriter swWriter)
        {
            // XML declaration, the mso-application instruction that associates the file with
            // Excel, and the opening of the Workbook root with its namespace prefixes.
            swWriter.WriteLine("<?xml version=\"1.0\"?>");
            swWriter.WriteLine("<?mso-application progid=\"Excel.Sheet\"?>");
            swWriter.WriteLine("<Workbook");
            swWriter.WriteLine("xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\"");
            swWriter.WriteLine("xmlns:o=\"urn:schemas-microsoft-com:office:office\"");
            swWriter.WriteLine("xmlns:x=\"urn:schemas-microsoft-com:office:excel\"");
            swWriter.WriteLine("xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"");
            swWriter.WriteLine("xmlns:html=\"http://www.w3.org/TR/REC-html40\">");
            swWriter.WriteLine("<DocumentProperties xmlns=\"urn:schemas-microsoft-com:office:office\">");
            swWriter.WriteLine("<Author>Autor</Author>");
            swWriter.WriteLine("<LastAuthor>Autor</LastAuthor>");
            swWriter.WriteLine("<Created>2007-03-15T23:04:04Z</Created>");
            swWriter.WriteLine("<Company>Company</Company>");
            swWriter.WriteLine("<Version>1.0</Version>");
            swWriter.WriteLine("</DocumentProperties>");
            swWriter.WriteLine("<ExcelWorkbook xmlns=\"urn:schemas-microsoft-com:office:excel\">");
            swWriter.WriteLine("<WindowHeight>6795</WindowHeight>");
            swWriter.WriteLine("<WindowWidth>8460</WindowWidth>");
            swWriter.WriteLine("<WindowTopX>120</WindowTopX>");
            swWriter.WriteLine("<WindowTopY>15</WindowTopY>");
            swWriter.WriteLine("<ProtectStructure>False</ProtectStructure>");
            swWriter.WriteLine("<ProtectWindows>False</ProtectWindows>");
            swWriter.WriteLine("</ExcelWorkbook>");
            // Style s22 (centred, thin border on all four sides, solid grey fill) is the one
            // escribirNombresColumnas applies to header cells; s21 defines a bold font.
            swWriter.WriteLine("<Styles>");
            swWriter.WriteLine("<Style ss:ID=\"Default\" ss:Name=\"Normal\">");
            swWriter.WriteLine("<Alignment ss:Vertical=\"Bottom\" />");
            swWriter.WriteLine("<Borders />");
            swWriter.WriteLine("<Font />");
            swWriter.WriteLine("<Interior />");
            swWriter.WriteLine("<NumberFormat />");
            swWriter.WriteLine("<Protection />");
            swWriter.WriteLine("</Style>");
            swWriter.WriteLine("<Style ss:ID=\"s22\">");
            swWriter.WriteLine("<Alignment ss:Horizontal=\"Center\" ss:Vertical=\"Bottom\"/>");
            swWriter.WriteLine("<Borders>");
            swWriter.WriteLine("<Border ss:Position=\"Bottom\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            swWriter.WriteLine("<Border ss:Position=\"Left\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            swWriter.WriteLine("<Border ss:Position=\"Right\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            swWriter.WriteLine("<Border ss:Position=\"Top\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>");
            swWriter.WriteLine("</Borders>");
            swWriter.WriteLine("<Interior ss:Color=\"#C0C0C0\" ss:Pattern=\"Solid\"/>");
            swWriter.WriteLine("</Style>");
            swWriter.WriteLine("<Style ss:ID=\"s21\">");
            swWriter.WriteLine("<Font x:Family=\"Swiss\" ss:Bold=\"1\" />");
            swWriter.WriteLine("</Style>");
            swWriter.WriteLine("</Styles>");
            // Opens the first worksheet and its Table; both remain open until escribirFinalExcel
            // closes them, so Column and Row elements must be written between those two calls.
            swWriter.WriteLine("<Worksheet ss:Name=\"Hoja1\">");
            swWriter.WriteLine("<Table>");
        }

        /// <summary>
        /// Crea un número concreto de columnas con el tamaño que se le indique.
        /// </summary>
        /// <param name="swWriter"></param>
        /// <param name="numero"></param>
        /// <param name="ancho"></param>
        public static void crearColumnas(StreamWriter swWriter, int numero, int ancho = 110)
        {
            // Writes numero identical Column elements; zero or a negative count writes none.
            // Example: crearColumnas(sw, 3) writes three columns 110 wide.
            for (var i = 0; i < numero; i++)
            {
                crearColumna(swWriter, ancho);
            }
        }


        /// <summary>
        /// Crea una columna con un ancho determinado.
        /// </summary>
        /// <param name="swWriter"></param>
        /// <param name="ancho"></param>
        public static void crearColumna(StreamWriter swWriter, int ancho)
        {
            // AutoFitWidth 0 turns off automatic fitting, so the fixed width given here is the one
            // used. Column elements have to come before the first Row in the Table.
            swWriter.WriteLine("<Column ss:AutoFitWidth=\"0\" ss:Width=\"" + ancho + "\"/>");
        }

        /// <summary>
        /// Escribe la cabecera de los nombres de las columnas en el documento XML.
        /// </summary>
        /// <param name="swWriter"></param>
        /// <param name="fila"></param>
        public static void escribirNombresColumnas(StreamWriter swWriter, List<object> fila)
        {
            int j = 0;
            swWriter.WriteLine("<Row>");

            for (j = 0; j < fila.Count; j++)
            {
                // Same layout as escribirFila, except that each cell references style s22 so the
                // header row looks different from the data rows.
                swWriter.WriteLine("<Cell ss:StyleID=\"s22\">");

                swWriter.WriteLine("<Data ss:Type=\"String\">" + EscapeXml(fila[j] + "") + "</Data>");
                swWriter.WriteLine("</Cell>");
            }

            swWriter.WriteLine("</Row>");
        }

        /// <summary>
        /// Añade los datos finales al documento XML.
        /// </summary>
        /// <param name="swWriter"></param>
        public static void escribirFinalExcel(StreamWriter swWriter)
        {
            // Closes the Table and the first worksheet opened by escribirCabeceraExcel, then adds
            // that worksheet's options.
            swWriter.WriteLine("</Table>");
            swWriter.WriteLine("<WorksheetOptions xmlns=\"urn:schemas-microsoft-com:office:excel\">");
            swWriter.WriteLine("<Print>");
            swWriter.WriteLine("<ValidPrinterInfo />");
            swWriter.WriteLine("<HorizontalResolution>600</HorizontalResolution>");
            swWriter.WriteLine("<VerticalResolution>600</VerticalResolution>");
            swWriter.WriteLine("</Print>");
            swWriter.WriteLine("<Selected />");
            swWriter.WriteLine("<Panes>");
            swWriter.WriteLine("<Pane>");
            swWriter.WriteLine("<Number>3</Number>");
            swWriter.WriteLine("<ActiveRow>5</ActiveRow>");
            swWriter.WriteLine("<ActiveCol>1</ActiveCol>");
            swWriter.WriteLine("</Pane>");
            swWriter.WriteLine("</Panes>");
            swWriter.WriteLine("<ProtectObjects>False</ProtectObjects>");
            swWriter.WriteLine("<ProtectScenarios>False</ProtectScenarios>");
            swWriter.WriteLine("</WorksheetOptions>");
            swWriter.WriteLine("</Worksheet>");
            // Two further worksheets, Hoja2 and Hoja3, are added empty before the Workbook root
            // closes; nothing may be written after this call.
            swWriter.WriteLine("<Worksheet ss:Name=\"Hoja2\">");
            swWriter.WriteLine("</Worksheet>");
            swWriter.WriteLine("<Worksheet ss:Name=\"Hoja3\">");
            swWriter.WriteLine("</Worksheet>");
            swWriter.WriteLine("</Workbook>");
        }
    }
}
