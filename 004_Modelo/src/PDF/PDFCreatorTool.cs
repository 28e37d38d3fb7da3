/*
 * Drives the PDFCreator COM component and virtual printer to turn a list of files into one PDF. It
 * can check whether the component is present and run a bundled installer after asking the user.
 * convertirVariosRTF_PDF starts PDFCreator with autosave into a folder and clears its queue. It
 * then sends each source to print, either through PDFCreator or the shell for PDFs, or through
 * Word automation for other files. It waits for the job count to reach the number of sources,
 * combines all jobs into one file, and finally closes PDFCreator and restores the default printer
 * saved at the start. convertirRTF_PDF reuses that method to produce one PDF per source.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using PDFCreator;
using System.Windows.Forms;

using Modelo.Configuracion;
using Modelo.Logs;
using System.Configuration;

namespace Modelo.PDF
{
   
    // Referencia código: http://www.csharphelp.com/2007/01/print-multiple-files-page-num-using-c-pdfcreator/
    internal static class PDFCreatorTool
    {
       /// <summary>
       /// Used in the finally block of convertirVariosRTF_PDF to put back the printer name that was
       /// the default before PDFCreator was selected.
       /// </summary>
       [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool SetDefaultPrinter(string Name);
        //INSTALACION DE IMPRESORA PDFCreator
        public static bool PDFCreatorInstalado()
        {
            // Presence is judged only by whether the COM object can be created; any exception is
            // logged as a warning and reported as not installed.
            bool resultado = false;
            try
            {
                clsPDFCreator pdfCreator = (clsPDFCreator)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("2A38400B-87E2-4398-A128-FE39E29FEFF3")));
                resultado = true;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.WARNING);
            }
            return resultado;
        }
        /// <summary>
        /// Obtiene la ruta califcada de PDFCreator.
        /// </summary>
        /// <returns>Ruta calificada</returns>
        private static string ObtenerRutaInstalador()
        {
            // The installer is looked for under the configured directory, in a "PDF Creator"
            // subfolder; null means the executable is not there.
            string ruta = Configuracion.ObtenerConfiguracion.DirectorioPlanJuridico();
            ruta = Path.Combine(ruta, "PDF Creator");
            ruta = Path.Combine(ruta, "PDFCreator.exe");
            if (File.Exists(ruta))
                return ruta;
            else
                return null;
        }
        /// <summary>
        /// Instalador de PDFCreator desde la aplicación.
        /// </summary>
        /// <returns>True si se instaló correctamente.</returns>
        public static bool InstalarPDFCreator()
        {
            // Returns true at once if the component is already installed; it also returns false if
            // the user declines or the installer is not found.
            bool resultado = PDFCreatorInstalado();

            if (!resultado)
            {
                DialogResult msgResult =
                    MessageBox.Show("Es necesario instalar el componente PDFCreator para habilitar esta opción. Desea continuar?",
                                    "PDFCreator no instalado",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question);

                if (msgResult == System.Windows.Forms.DialogResult.Yes)
                {
                    string ejecutable = ObtenerRutaInstalador();
                    if (ejecutable == null)
                        MessageBox.Show("No se ha encontrado el instalador.",
                                        "Instalador no encontrado",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    else
                    {
                        // Blocks until the installer exits, so the check that follows sees the
                        // result of the installation.
                        using (Process p = Process.Start(ejecutable))
                        {
                            if (p != null)
                                p.WaitForExit();
                        }

                        if (PDFCreatorInstalado())
                            resultado = true;
                    }
                }
            }

            return resultado;
        }

        public static bool convertirVariosRTF_PDF(string carpeta, List<string> origenes, string destino)
        {
            // Created before the try block, so a failure here escapes to the caller instead of
            // being logged, and the finally block does not run.
            clsPDFCreator pdfCreator = (clsPDFCreator)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("2A38400B-87E2-4398-A128-FE39E29FEFF3")));
            bool resultado = true;
            PrinterSettings ps = new PrinterSettings();

            // PrinterSettings starts with the system default printer, so this records the name to
            // restore in the finally block.
            string currentPrinter = ps.PrinterName;

            try
            {
                string parametros = "/NoProcessingAtStartup";

                pdfCreator.cStart(parametros, false);

                clsPDFCreatorOptions pdfOptions = pdfCreator.cOptions;
                pdfOptions.UseAutosave = 1;
                pdfOptions.UseAutosaveDirectory = 1;

                pdfOptions.AutosaveDirectory = carpeta;
                pdfOptions.AutosaveFormat = 0;
                // Only the file name of destino is kept; the output always goes to carpeta.
                pdfOptions.AutosaveFilename = Path.GetFileName(destino);
                pdfCreator.cOptions = pdfOptions;

                // Clears earlier jobs from the queue, so the count check and cCombineAll only see
                // the jobs sent by this call.
                pdfCreator.cClearCache();
                //Asegurarse que se imprima por la impresora correcta
                pdfCreator.cDefaultPrinter = "PDFCreator";

                #region Imprimir PDF

                // When this setting is "1", PDF sources are printed by the application associated
                // with them through the shell "print" verb instead of cPrintFile.
                string paramImprimirPdfAlternativo = ConfigurationManager.AppSettings["ImprimirPdfAlternativo"];

                #endregion

                int DelayTime = 0;
                try
                {
                    foreach (string s in origenes)
                    {
                        // Allows 20 seconds of waiting for each source. For example, 3 sources
                        // give DelayTime = 60, and the loop below polls once a second for up to 61
                        // checks.
                        DelayTime += 20;

                        if (Path.GetExtension(s).ToLower() == ".pdf")
                        {

                            if (!String.IsNullOrEmpty(paramImprimirPdfAlternativo) && paramImprimirPdfAlternativo == "1")
                            {
                                //Alternativa básica
                                ProcessStartInfo info = new ProcessStartInfo();
                                info.Verb = "print";
                                info.FileName = s;
                                info.CreateNoWindow = true;
                                info.WindowStyle = ProcessWindowStyle.Hidden;

                                Process process = new Process();
                                process.StartInfo = info;
                                process.Start();
                            }

                            else
                                pdfCreator.cPrintFile(s);
                        }
                        else
                        {
                            //Solo implementado para Word.
                            ImprimirWordDocument(s);
                        }
                    }

                    // Wait until all files are converted
                    bool forzarCombine = false;
                    // Relies on each source producing exactly one print job, so the job count
                    // equals origenes.Count when all have arrived.
                    while (DelayTime >= 0 && (pdfCreator.cCountOfPrintjobs != origenes.Count))
                    {
                        System.Threading.Thread.Sleep(1000);
                        DelayTime--;
                        if (DelayTime < 0)
                            forzarCombine = true;
                    }
                    // On timeout nothing is combined; an error is logged and the call returns
                    // false.
                    if (forzarCombine)
                    {
                        //Si se ha agotado la espera, forzamos el combinado para que no bloquee la cola de impresión
                        LogManager.RecordMessage("Error en la cola de impresión, revisar la configuración del programa que abre por defecto los PDF o el registro de Acrobat reader.", LogManager.MessageType.ERROR);
                        resultado = false;
                    }
                    else
                    {
                        // combine all
                        pdfCreator.cCombineAll();

                        // Lets the printer process the combined job, then waits until the queue is
                        // empty before stopping it again.
                        pdfCreator.cPrinterStop = false;
                        while (pdfCreator.cCountOfPrintjobs != 0)
                        { }

                        pdfCreator.cPrinterStop = true;
                    }
                }
                catch (Exception e)
                {
                    LogManager.RecordMessage("Error al convertir a PDF: " + e.ToString(), LogManager.MessageType.WARNING);
                    resultado = false;
                }
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Error al convertir a PDF: " + e.ToString(), LogManager.MessageType.WARNING);
                resultado = false;
            }
            finally
            {
                // Runs whether the conversion succeeded or not, so PDFCreator is closed and the
                // earlier default printer is restored.
                pdfCreator.cClose();
                SetDefaultPrinter(currentPrinter);
            }
            return resultado;
        }
        /// <summary>
        /// Opens the file in a new Word instance, prints the whole document once through Word, and
        /// closes it without saving.
        /// </summary>
        private static void ImprimirWordDocument(string origen)
        {
            object oMissing = Type.Missing;
            object doNotSaveChanges = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;

            Microsoft.Office.Interop.Word.Application oWord = null;
            Microsoft.Office.Interop.Word.Document oDoc = null;
            try {
                object fileName = origen;
                oWord = new Microsoft.Office.Interop.Word.ApplicationClass();

                oDoc = oWord.Documents.Open(ref fileName, ref oMissing,
                        ref oMissing, ref oMissing, ref oMissing,
                        ref oMissing, ref oMissing, ref oMissing,
                        ref oMissing, ref oMissing, ref oMissing,
                        ref oMissing, ref oMissing, ref oMissing,
                        ref oMissing, ref oMissing);

                object falseValue = false;
                object myBackGround = false;
                object printBackground = true;
                object myRange = Microsoft.Office.Interop.Word.WdPrintOutRange.wdPrintAllDocument;
                object myMissing = Type.Missing;
                object myItem = Microsoft.Office.Interop.Word.WdPrintOutItem.wdPrintDocumentContent;
                object myCopies = 1;
                object myPages = Type.Missing;
                object myPageType = Microsoft.Office.Interop.Word.WdPrintOutPages.wdPrintAllPages;
                object myPrintToFile = false;

                // The first argument is false, so Word finishes printing before the call returns
                // and the document is not closed while it is still printing.
                oWord.PrintOut(ref myBackGround, ref printBackground, ref myRange, ref myMissing, ref myMissing, ref myMissing, ref myItem,
                    ref myCopies, ref myPages, ref myPageType, ref myPrintToFile, ref myMissing, ref myMissing, ref myMissing,
                    ref myMissing, ref myMissing, ref myMissing, ref myMissing, ref myMissing);

                if (oDoc != null) {
                    oDoc.Close(ref doNotSaveChanges, ref oMissing, ref oMissing);
                }
            }
            finally {
                // Word is quit in finally, so the instance does not stay open when opening or
                // printing throws.
                if (oWord != null) {
                    oWord.Quit(ref doNotSaveChanges, ref oMissing, ref oMissing);
                }
            }
        }



        /// <summary>
        /// Converts each source to a PDF of its own, named after the destination with the same
        /// index and saved in carpeta.
        /// </summary>
        public static bool convertirRTF_PDF(string carpeta, List<string> origenes, List<string> destinos)
        {
            bool resultado = true;

            // Hacemos la conversion de los RTF a PDF uno a uno
            try
            {
                List<string> listaAux = new List<string>();
                for (int i = 0; i < origenes.Count; i++)
                {
                    listaAux.Add(origenes[i]);
                    // Because of the && short-circuit, once one conversion fails, the remaining
                    // sources are not converted.
                    resultado = resultado && convertirVariosRTF_PDF(carpeta, listaAux, Path.GetFileName(destinos[i]));
                    // Empties the one-element list so the next pass sends only the next source.
                    listaAux.Remove(origenes[i]);
                }
            }
            catch (Exception e)
            {
                // Also catches a destinos list shorter than origenes, which fails on the index and
                // returns false.
                LogManager.RecordMessage("Error al convertir a PDF: " + e.ToString(), LogManager.MessageType.WARNING);
                resultado = false;
            }

            return resultado;
        }

        /// <summary>
        /// Runs an executable directly, without the shell, and returns the Process after it has
        /// exited, so the caller can read its exit code.
        /// </summary>
        public static System.Diagnostics.Process ejecutarProceso(string ejecutable, string parametros)
        {
            System.Diagnostics.Process proceso = new System.Diagnostics.Process();
            proceso.StartInfo.FileName = ejecutable;
            proceso.StartInfo.UseShellExecute = false;
            proceso.StartInfo.Arguments = parametros;

            proceso.Start();

            // Polls every 150 ms and pumps the Windows Forms message queue, so the UI keeps
            // responding while the process runs.
            while (proceso.HasExited == false)
            {
                System.Threading.Thread.Sleep(150);
                System.Windows.Forms.Application.DoEvents();
            }
            proceso.WaitForExit();

            return proceso;
        }
    }
	}
