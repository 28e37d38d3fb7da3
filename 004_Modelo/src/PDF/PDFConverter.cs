/*
 * Converts Word-openable files (.doc, .docx, .rtf, .txt) and Excel workbooks (.xls, .xlsx) to PDF
 * through Office automation, and copies files that already end in .pdf. Public entry points
 * classify the source by its extension and pick an output name through
 * Ficheros.CalcularNombreFicheroLibre. They then dispatch to a Word or Excel routine that starts
 * its own Office instance and closes and releases it in a finally block. Word availability is
 * probed once by launching Word, and the result is cached in a static field; Excel is probed on
 * every export. When Word is unusable, the Word routines fall back to PDFCreatorTool, unless PDF/A
 * output was requested, in which case they throw an ArgumentException.
 */
using Modelo.Conversores;
using Modelo.Logs;
using Excel = Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
using System.Runtime.InteropServices;

namespace Modelo.PDF {

    /// <summary>
    /// Clase que permite convertir un fichero a PDF aunque sea un tipo de fichero diferente.
    /// </summary>
    public static class PDFConverter {

        /// <summary>
        /// Returns false and leaves pdfFilePath untouched when the source does not exist or its
        /// extension is not convertible. Otherwise it exports to the name returned by
        /// Ficheros.CalcularNombreFicheroLibre and writes that name back through the ref parameter
        /// only on success, so the caller learns the real path. Exceptions raised during the
        /// export, such as from File.Copy, are not caught here.
        /// </summary>
        public static bool TryExportToPdf(string sourceFilePath, ref string pdfFilePath) {
            if (CheckIfFileIsExportable(sourceFilePath)) {

                string outputName = Ficheros.CalcularNombreFicheroLibre(pdfFilePath);
                bool success = UnsafeExportToPdf(sourceFilePath, ref outputName);

                if (success)
                    pdfFilePath = outputName;

                return success;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Derives the destination by replacing the source extension with .pdf (report.xlsx becomes
        /// report.pdf), then uses the checked overload, which returns the path actually written.
        /// </summary>
        public static string ExportToPdf(string sourceFilePath) {

            string destinationFilePath = CalcularNombrePdfExportadoDesdeFicheroOrigen(sourceFilePath);
            return ExportToPdf(sourceFilePath, destinationFilePath);
        }

        /// <summary>
        /// Unlike TryExportToPdf, this does not check that the source exists, and it reports every
        /// failure as an exception instead of false. Both checks below throw inside the try, so the
        /// catch wraps them again: callers receive the generic message, with the specific
        /// PdfExportFileException as InnerException.
        /// </summary>
        public static string ExportToPdf(string sourceFilePath, string pdfFilePath, bool PDFA = false) {

            try {
                if (!CheckIfFileTypeSupportPdfExportation(sourceFilePath))
                    throw new PdfExportFileException(string.Format("el fichero '{0}' no es un tipo de fichero exportable. ", sourceFilePath));

                // The PDF is written to this returned path, so callers must use the return value
                // rather than the pdfFilePath they passed.
                string outputPath = Ficheros.CalcularNombreFicheroLibre(pdfFilePath);
                // A failed Word or Excel conversion is reported as an export error.
                if (!UnsafeExportToPdf(sourceFilePath, ref outputPath))
                    throw new PdfExportFileException(string.Format("No se ha podido exportar el fichero '{0}'. ", sourceFilePath));

                return outputPath;
            } catch(Exception ex) {
                throw new PdfExportFileException(string.Format("Se ha producido un problema al exportar el fichero '{0}'. ", sourceFilePath), ex);
            }
        }

        /// <summary>
        /// Dispatches on the extension type and returns true only when the chosen converter reports
        /// success; Undefined falls to default and yields false. Word files are exported with PDFA
        /// false, so when Word is unusable they take the PDFCreatorTool fallback instead of
        /// throwing.
        /// </summary>
        private static bool UnsafeExportToPdf(string sourceFilePath, ref string pdfFilePath) {
            bool success = false;
            switch (ObtainPdfConvertibleFileTypeFromFilePath(sourceFilePath)) {

                default:
                    break;
                case PdfConvertibleFileType.OpenableByWord:
                    success = ExportOpenableWordFileToPdf(sourceFilePath, pdfFilePath, false);
                    break;

                case PdfConvertibleFileType.OpenableByExcel:
                    success = ExportOpenableExcelFileToPdf(sourceFilePath, pdfFilePath);
                    break;

                case PdfConvertibleFileType.PdfType:
                    // File.Copy is called without overwrite, so an existing file at pdfFilePath
                    // makes it throw instead of being replaced.
                    File.Copy(sourceFilePath, pdfFilePath);
                    success = true;
                    break;
            }
            return success;
        }
        /// <summary>
        /// Metodo que genera el nombre de los documentos
        /// </summary>
        /// <param name="nombreFichero">nombre del aobjeto generado</param>
        /// <returns>Nombre con que se generar el documento</returns>
        private static string CalcularNombrePdfExportadoDesdeFicheroOrigen(string nombreFichero) {

            // Only the final extension is stripped: C:\docs\informe.v2.docx gives
            // C:\docs\informe.v2.pdf, and a path without an extension simply gains .pdf.
            string auxNombre = nombreFichero;
            string auxExtension = Path.GetExtension(nombreFichero);
            if (!string.IsNullOrEmpty(auxExtension)) {
                // The extension is the path's last dot-suffix, so its last ordinal occurrence
                // marks where it starts.
                int indModel = nombreFichero.LastIndexOf(auxExtension, StringComparison.Ordinal);
                auxNombre = nombreFichero.Substring(0, indModel);
            }

            return auxNombre + ".pdf";
        }

        /// <summary>
        /// Requires both an existing file and a supported extension, which lets TryExportToPdf
        /// return false instead of failing later.
        /// </summary>
        private static bool CheckIfFileIsExportable(string pathFile) {
            return File.Exists(pathFile) && CheckIfFileTypeSupportPdfExportation(pathFile);
        }

        private static bool CheckIfFileTypeSupportPdfExportation(string filePath)
        {
            return ObtainPdfConvertibleFileTypeFromFilePath(filePath) != PdfConvertibleFileType.Undefined;
        }

        /// <summary>
        /// True if every path shares any single type, Undefined included. An empty list returns
        /// true at the first enum value, because All holds when there are no elements.
        /// </summary>
        private static bool CheckIfFilesAreSamePdfConvertibleFileType(List<string> filePaths) {

            foreach (PdfConvertibleFileType typeToCheck in Enum.GetValues(typeof(PdfConvertibleFileType))) {
                if (CheckIfFilesAreSamePdfConvertibleFileType(filePaths, typeToCheck))
                    return true;
            }
            return false;
        }

        private static bool CheckIfFilesAreSamePdfConvertibleFileType(List<string> filePaths, PdfConvertibleFileType type) {

            return filePaths.All(f => ObtainPdfConvertibleFileTypeFromFilePath(f) == type);
        }

        /// <summary>
        /// Classification uses the extension alone, lower-cased so that .DOCX and .docx match. File
        /// content is never inspected, and a path with no extension yields Undefined.
        /// </summary>
        private static PdfConvertibleFileType ObtainPdfConvertibleFileTypeFromFilePath(string filePath) {

            switch (Path.GetExtension(filePath).ToLower()) {

                default:
                    return PdfConvertibleFileType.Undefined;

                case ".doc":
                case ".docx":
                case ".rtf":
                case ".txt":
                    return PdfConvertibleFileType.OpenableByWord;

                case ".xls":
                case ".xlsx":
                    return PdfConvertibleFileType.OpenableByExcel;

                case ".pdf":
                    return PdfConvertibleFileType.PdfType;
            }
        }

        /// <summary>
        /// Undefined comes first and is the value that CheckIfFileTypeSupportPdfExportation tests
        /// against.
        /// </summary>
        private enum PdfConvertibleFileType
        {
            Undefined,
            OpenableByWord,
            OpenableByExcel,
            PdfType
        };

        #region FICHEROS DE TEXTO

        /// <summary>
        /// Uses the same .pdf naming as ExportToPdf, but routes the file through the Word-only path
        /// whatever its extension.
        /// </summary>
        [Obsolete]
        public static string GuardarEnPdf(string origen) {

            string destino = CalcularNombrePdfExportadoDesdeFicheroOrigen(origen);
            return GuardarEnPdf(origen, destino);
        }

        /// <summary>
        /// Guarda fichero origen en PDF en la ruta destino especificada como parámetro
        /// </summary>
        [Obsolete]
        public static string GuardarEnPdf(string origen, string destino, bool pdfa = false) {
            // Wraps the single source in a one-element list, which the Word path opens directly
            // instead of merging.
            return GuardarEnPdf(new List<string> { origen }, destino, pdfa);
        }

        /// <summary>
        /// Guarda una lista de ficheros origen en ficheros PDF en las rutas destino especificadas como parámetros
        /// </summary>
        [Obsolete]
        public static List<string> GuardarEnPdf(List<string> origenes, List<string> destinos, bool PDFA = false) {
            // destinos is indexed in step with origenes, so it needs at least as many entries.
            // Each pair produces its own PDF, and the result keeps that order, holding an empty
            // string for each file whose conversion reported failure.
            List<string> ret = new List<string>();

            for (int i = 0; i < origenes.Count; i++) {
                string destino = GuardarEnPdf(origenes[i], destinos[i], PDFA);
                ret.Add(destino);
            }

            return ret;
        }

        /// <summary>
        /// Guarda una lista de ficheros origen en un único fichero PDF en la ruta destino especificadas como parámetros
        /// </summary>
        [Obsolete]
        public static string GuardarEnPdf(List<string> origenes, string destino, bool PDFA = false) {

            // The destination folder is created if it is missing. If creating it fails, the error
            // is logged and an empty string, not an exception, signals the failure.
            string directorioOriginal = Path.GetDirectoryName(destino);
            if (!Directory.Exists(directorioOriginal)) {
                try {
                    Directory.CreateDirectory(directorioOriginal);

                } catch (Exception ex) {
                    LogManager.RecordError("Error al crear el directorio: " + directorioOriginal + Environment.NewLine + ex.ToString());
                    return string.Empty;
                }
            }

            string newDestino = Ficheros.CalcularNombreFicheroLibre(destino);

            // All sources go into one PDF at the name returned by
            // Ficheros.CalcularNombreFicheroLibre; an empty string means the export reported
            // failure.
            return ExportOpenableWordFilesToPdf(origenes, newDestino, PDFA) ? newDestino : string.Empty;
        }

        [Obsolete]
        public static bool ComprobarGuardarPDF() {
            // Short-circuits: PDFCreator is checked only when Word is unusable, and its
            // installation is attempted only when it is not already installed.
            return (ComprobarWord() || PDFCreatorTool.PDFCreatorInstalado()) || PDFCreatorTool.InstalarPDFCreator();
        }

        [Obsolete]
        private static bool ExportOpenableWordFilesToPdf(List<string> openableWordFilePaths, string pdfOutputFilePath, bool PDFA = false) {
            bool ok = true;

            // Word is used only when it is usable and no source path ends in .pdf; otherwise every
            // source goes to PDFCreatorTool.
            if (ComprobarWord() && !CheckIfMergeFilesIncludePdf(openableWordFilePaths)) {

                Word.Application wApp = new Word.ApplicationClass();
                Word.Document wDoc = null;

                try {

                    UnsafeExportOpenableWordFilesToPdf(ref wApp, ref wDoc, openableWordFilePaths, pdfOutputFilePath, PDFA);

                } catch (Exception ex) {
                    // Word errors are logged and turned into false, while the finally block still
                    // closes the document and quits Word.
                    ok = false;
                    LogManager.RecordError(ex.ToString());

                } finally {
                    ReleaseWordObject(ref wApp, ref wDoc);
                }
            } else {
                // PDF/A is only produced through Word, so without Word the request throws an
                // ArgumentException. Its message comes from mensajeComprobarOffice and its Source
                // is OFFICEINCORRECTO, which lets callers tell this case apart.
                if (PDFA) {
                    ArgumentException argEx = new ArgumentException(mensajeComprobarOffice());
                    argEx.Source = "OFFICEINCORRECTO";
                    throw argEx;
                }
                ok = PDFCreatorTool.convertirVariosRTF_PDF(Path.GetDirectoryName(pdfOutputFilePath), openableWordFilePaths, pdfOutputFilePath);
            }
            return ok;
        }

        [Obsolete]
        private static void UnsafeExportOpenableWordFilesToPdf(ref Word.Application wApp, ref Word.Document wDoc, List<string> openableWordFilePaths, string pdfOutputFilePath, bool PDFA = false) {

            // A single file is opened directly; several are merged into a new blank document, with
            // page breaks between them.
            if (openableWordFilePaths.Count == 1)
                LoadOpenableWordFileInWordDoc(ref wApp, ref wDoc, openableWordFilePaths[0]);
            else
                MergeOpenableWordFilesInWordDoc(ref wApp, ref wDoc, openableWordFilePaths);

            // Exports the whole document without bookmarks, renders missing fonts as bitmaps, and
            // produces PDF/A-1 output when PDFA is true.
            wDoc.ExportAsFixedFormat(
                OutputFileName: pdfOutputFilePath,
                ExportFormat: Word.WdExportFormat.wdExportFormatPDF,
                OpenAfterExport: false,
                OptimizeFor: Word.WdExportOptimizeFor.wdExportOptimizeForPrint,
                Range: Word.WdExportRange.wdExportAllDocument,
                From: 1,
                To: 1,
                Item: Word.WdExportItem.wdExportDocumentContent,
                IncludeDocProps: false,
                KeepIRM: true,
                CreateBookmarks: Word.WdExportCreateBookmarks.wdExportCreateNoBookmarks,
                DocStructureTags: true,
                BitmapMissingFonts: true,
                UseISO19005_1: PDFA,
                FixedFormatExtClassPtr: ref Null
            );
        }

        /// <summary>
        /// Goes through a temporary Word file: the sources are merged and saved, that file is
        /// exported, and the temporary file is then deleted. A type mismatch throws before the try
        /// block; any later error is logged and yields false. An empty list passes the type check,
        /// because All is true when there are no elements.
        /// </summary>
        public static bool MergeAndExportOpenableWordFilesToPdf(List<string> openableWordFilePaths, string pdfOutputFilePath) {

            if (!CheckIfFilesAreSamePdfConvertibleFileType(openableWordFilePaths, PdfConvertibleFileType.OpenableByWord))
                throw new PdfExportFileException(string.Format("Los ficheros '{0}' no son todos del mismo tipo o no se pueden abrir con Word", 
                    string.Join(", ", openableWordFilePaths.ToArray())));

            bool success = false;
            try {
                string mergedDocPath = MergeOpenableWordFiles(openableWordFilePaths);
                success = ExportOpenableWordFileToPdf(mergedDocPath, pdfOutputFilePath);

                // The merged document is deleted only after the export has read it.
                if (File.Exists(mergedDocPath))
                    File.Delete(mergedDocPath);

            } catch (Exception ex) {
                LogManager.RecordError(ex.ToString());
            }

            return success;
        }

        /// <summary>
        /// Returns the path of the saved merged document. It returns an empty string when Word is
        /// unusable or when any step fails, in which case the error is logged.
        /// </summary>
        private static string MergeOpenableWordFiles(List<string> openableWordFilePaths) {

            string mergedDocPath = string.Empty;

            if (ComprobarWord()) {
                Word.Application wApp = null;
                Word.Document mergedWDoc = null;

                try {

                    wApp = new Word.ApplicationClass();
                    MergeOpenableWordFilesInWordDoc(ref wApp, ref mergedWDoc, openableWordFilePaths);

                    // The save path is a new temp-file name with .doc appended, and the document
                    // is saved in Word's default document format.
                    object oFilePath = Path.GetTempFileName() + ".doc";
                    object wdFormatDOC = Word.WdSaveFormat.wdFormatDocumentDefault;

                    mergedWDoc.SaveAs(ref oFilePath, ref wdFormatDOC, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null);
                    // SaveAs takes the path by ref as an object, so the final path is read back
                    // from that same object.
                    mergedDocPath = (string)oFilePath;

                } catch (Exception ex) {
                    LogManager.RecordError(ex.ToString());
                } finally {
                    ReleaseWordObject(ref wApp, ref mergedWDoc);
                }
            }

            return mergedDocPath;
        }

        /// <summary>
        /// Builds the merge in a new blank document assigned to the caller's wDoc, so the caller's
        /// finally can close it even if an insert fails. For files A, B and C the result is A, page
        /// break, B, page break, C.
        /// </summary>
        private static void MergeOpenableWordFilesInWordDoc(ref Word.Application wApp, ref Word.Document wDoc, List<string> filePaths) {

            if (wApp == null) {
                throw new ArgumentNullException("wApp");
            }

            int i = 0;
            wDoc = wApp.Documents.Add(ref Null, ref Null, ref Null, ref Null);
            foreach (string file in filePaths) {
                // Each pass collapses a whole-document range to its end, so the next content is
                // appended.
                Word.Range oRng = wDoc.Range(ref Null, ref Null);
                oRng.Collapse(ref wdCollapseEnd);
                // A page break precedes every file except the first.
                if (i > 0) {
                    oRng.InsertBreak(ref wdPageBreak);
                    // The break moves the document end, so the range is taken again and collapsed
                    // before the file is inserted.
                    oRng = wDoc.Range(ref Null, ref Null);
                    oRng.Collapse(ref wdCollapseEnd);
                }
                oRng.InsertFile(file, ref Null, ref Null, ref Null, ref Null);
                i++;
            }
        }

        /// <summary>
        /// Opens one file in a new Word instance and saves it in PDF format. When Word is unusable,
        /// it passes the file to PDFCreatorTool as a one-element list, unless PDFA is true.
        /// </summary>
        private static bool ExportOpenableWordFileToPdf(string openableWordFilePath, string pdfOutputFilePath, bool PDFA = false) {
            bool ok = true;

            if (ComprobarWord()) {
                Word.Application wApp = new Word.ApplicationClass();
                Word.Document wDoc = null;

                try {
                    UnsafeExportOpenableWordFileToPdf(ref wApp, ref wDoc, openableWordFilePath, pdfOutputFilePath);

                } catch (Exception ex) {

                    ok = false;
                    LogManager.RecordError(ex.ToString());

                } finally {
                    ReleaseWordObject(ref wApp, ref wDoc);
                }
            } else {
                if (PDFA) {
                    ArgumentException argEx = new ArgumentException(mensajeComprobarOffice());
                    argEx.Source = "OFFICEINCORRECTO";
                    throw argEx;
                }
                ok = PDFCreatorTool.convertirVariosRTF_PDF(Path.GetDirectoryName(pdfOutputFilePath), new List<string> { openableWordFilePath }, pdfOutputFilePath);
            }
            return ok;
        }

        /// <summary>
        /// Compares extensions case-insensitively and stops at the first .pdf path.
        /// </summary>
        private static bool CheckIfMergeFilesIncludePdf(List<string> openableWordFilePaths) {
            bool anyPdf = false;
            foreach (string path in openableWordFilePaths) {
                string ext = Path.GetExtension(path);
                if (ext.ToLower() == ".pdf")
                { anyPdf = true; break; }
            }
            return anyPdf;
        }

        // comprueba si word-pdf (2007) o appO. 2010+ en x32/x64 están instalados
        private static bool ComprobarPlugin2007() {
            // Probes three fixed locations for the export DLL: the 32-bit program folder on 64-bit
            // Windows, the native program folder, and the Spanish-named program folder. Finding it
            // in any one is enough.
            string s6432 = "C:\\Program Files (x86)\\Common Files\\microsoft shared\\OFFICE12\\EXP_PDF.DLL";

            string s0064 = "C:\\Program Files\\Common Files\\microsoft shared\\OFFICE12\\EXP_PDF.DLL";
            string s3200 = "C:\\Archivos de programa\\Archivos comunes\\Microsoft Shared\\OFFICE12\\EXP_PDF.DLL";

            if (File.Exists(s0064) || File.Exists(s6432) || File.Exists(s3200))
                return true;

            return false;
        }

        // Mensaje de las precondiciones para comprobar la conversión a PDF/A
        public static string mensajeComprobarOffice() {
            // Returns an empty string when Word is 2007 or later and the export DLL is found. The
            // first read of VersionWord may start Word.
            string mensaje = "";
            if (VersionWord < OfficeVersion.v2007)
                mensaje = "Para Convertir a PDF/A es necesario Office 2007 o Superior.";
            else if (!ComprobarPlugin2007())
                mensaje = "Necesita instalar un componente de Office 2007 para poder convertir a PDF/A.";
            return mensaje;
        }

        /// <summary>
        /// Cache behind VersionWord: null until the first read, then fixed for the rest of the
        /// process, including a cached vUnknown after a failure.
        /// </summary>
        private static OfficeVersion? _VersionWord = null;
        private static PDFConverter.OfficeVersion VersionWord {
            get {
                if (!_VersionWord.HasValue) {
                    try {
                        Word.Application wApp = new Word.ApplicationClass();
                        try {
                            OfficeVersion officeVersion;

                            // Maps Word's version string to the enum; any string not listed maps
                            // to vUnknown.
                            if (wApp.Version == "7.0") officeVersion = OfficeVersion.v95;
                            else if (wApp.Version == "8.0") officeVersion = OfficeVersion.v97;
                            else if (wApp.Version == "9.0") officeVersion = OfficeVersion.v2000;
                            else if (wApp.Version == "10.0") officeVersion = OfficeVersion.v2002;
                            else if (wApp.Version == "11.0") officeVersion = OfficeVersion.v2003;
                            else if (wApp.Version == "12.0") officeVersion = OfficeVersion.v2007;
                            else if (wApp.Version == "14.0") officeVersion = OfficeVersion.v2010;
                            else if (wApp.Version == "15.0") officeVersion = OfficeVersion.v2013;
                            else if (wApp.Version == "16.0") officeVersion = OfficeVersion.v2016;
                            else officeVersion = OfficeVersion.vUnknown;

                            // Word 2007 with the export DLL is promoted to v2010, so that
                            // ComprobarWord, which requires v2010, accepts it.
                            if (officeVersion == OfficeVersion.v2007 && ComprobarPlugin2007())
                                officeVersion = OfficeVersion.v2010;

                            _VersionWord = officeVersion;
                        } finally {
                            // Quitting in finally closes the probe instance whether or not the
                            // mapping succeeded.
                            wApp.Quit(ref wdDoNotSaveChanges, ref Null, ref Null);
                            wApp = null;
                        }
                    }
                    catch (Exception ex) {
                        // A failure to start Word is logged as a warning and cached as vUnknown,
                        // so later reads do not retry.
                        LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.WARNING);
                        _VersionWord = OfficeVersion.vUnknown;
                    }
                }
                return _VersionWord.Value;
            }
        }

        /// <summary>
        /// Values rise with each release, so the &gt;= comparisons in ComprobarWord and
        /// ComprobarExcel work. vUnknown is 0 and fails all of them.
        /// </summary>
        private enum OfficeVersion
        {
            vUnknown = 0,
            v95 = 1,
            v97 = 2,
            v2000 = 3,
            v2002 = 4,
            v2003 = 5,
            v2007 = 6,
            v2010 = 7,
            v2013 = 8,
            v2016 = 9
        }

        // Comprueba si la versión de Word es superior a la 2007. Si es menor o no está instalado
        // devolverá false
        public static bool ComprobarWord() {

            // Accepts v2010 or later as computed by VersionWord, which includes 2007 with the
            // export DLL. Plain 2007 and vUnknown return false.
            return VersionWord >= OfficeVersion.v2010;
        }

        /// <summary>
        /// Shows the mensajeComprobarOffice text and returns false when Word is unusable. The
        /// download page opens only when the message equals the plugin text exactly, so the two
        /// strings must stay identical.
        /// </summary>
        public static bool ComprobarWordPDFA() {
            if (!ComprobarWord()) {
                string mensajeOffice = mensajeComprobarOffice();
                MessageBox.Show(mensajeOffice);
                if (mensajeOffice == "Necesita instalar un componente de Office 2007 para poder convertir a PDF/A.")
                    System.Diagnostics.Process.Start(@"https://www.microsoft.com/es-es/download/details.aspx?id=7");
                return false;
            }
            return true;
        }

        private static void UnsafeExportOpenableWordFileToPdf(ref Word.Application wApp, ref Word.Document wDoc, string openableWordFilePath, string pdfOutputFilePath) {

            // Loads the file into the caller's wDoc, then saves it with the PDF save format at the
            // output path.
            LoadOpenableWordFileInWordDoc(ref wApp, ref wDoc, openableWordFilePath);
            object oFilePath = pdfOutputFilePath;
            wDoc.SaveAs(ref oFilePath, ref wdFormatPDF, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null);
        }

        /// <summary>
        /// Assigns the opened document to the caller's wDoc by ref, so the caller's finally can
        /// close it through ReleaseWordObject.
        /// </summary>
        private static void LoadOpenableWordFileInWordDoc(ref Word.Application wApp, ref Word.Document wDoc, string filePath) {

            if (wApp == null)
                throw new ArgumentNullException("wApp");

            object _filePath = filePath;
            wDoc = wApp.Documents.Open(ref _filePath, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null, ref Null);
        }

        /// <summary>
        /// Closes the document and quits Word without saving, releases each COM object, and nulls
        /// the caller's references so that a repeated call does nothing. GC.Collect then runs.
        /// </summary>
        private static void ReleaseWordObject(ref Word.Application wApp, ref Word.Document wDoc) {

            if (wDoc != null) {
                wDoc.Close(ref wdDoNotSaveChanges, ref Null, ref Null);
                Marshal.ReleaseComObject(wDoc);
                wDoc = null;
            }

            if (wApp != null) {
                wApp.Quit(ref wdDoNotSaveChanges, ref Null, ref Null);
                Marshal.ReleaseComObject(wApp);
                wApp = null;
            }

            GC.Collect();
        }
        #endregion

        #region FICHEROS DE EXCEL
        /// <summary>
        /// Returns false when ComprobarExcel fails; that check launches and quits its own separate
        /// Excel instance. Alerts and screen updates are then turned off, so the hidden instance
        /// used for the export does not stop on dialogs.
        /// </summary>
        private static bool ExportOpenableExcelFileToPdf(string workbookPath, string outputPath, bool printInLandScapeAndFillInOnePage = true) {

            if (!ComprobarExcel())
                return false;

            Excel.Application excelApplication = null;
            Excel.Workbook excelWorkbook = null;

            object missing = Type.Missing;

            bool converted = true;
            try {
                excelApplication = new Excel.Application();
                excelApplication.ScreenUpdating = false;
                excelApplication.DisplayAlerts = false;

                excelWorkbook = excelApplication.Workbooks.Open(workbookPath, missing, missing,
                missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);

                if (excelWorkbook != null) {
    
                    if (printInLandScapeAndFillInOnePage) {

                        // Only the first sheet with a positive row count gets landscape
                        // orientation and a one-page-wide fit; locked keeps later sheets
                        // unchanged.
                        bool locked = false;
                        foreach (Excel.Worksheet worksheet in excelWorkbook.Sheets) {

                            if (worksheet.Rows.Count > 0 && !locked)
                            {

                                worksheet.PageSetup.Orientation = Excel.XlPageOrientation.xlLandscape;
                                // Zoom must be false for the FitToPages settings to apply, and
                                // FitToPagesTall false leaves the number of pages in height
                                // unlimited.
                                worksheet.PageSetup.Zoom = false;
                                worksheet.PageSetup.FitToPagesTall = false;
                                worksheet.PageSetup.FitToPagesWide = 1;
                    
                                locked = true;
                            }
                        }
                    }

                    Excel.XlFixedFormatType format = Excel.XlFixedFormatType.xlTypePDF;
                    Excel.XlFixedFormatQuality quality =  Excel.XlFixedFormatQuality.xlQualityStandard;
                    bool openAfterPublish = false;
                    bool includeDocProps = false;
                    bool activeSheetOnly = true;
                    object fromPage = missing;
                    object toPage = missing;

                    // Exports at standard quality, without document properties, and without
                    // opening the result.
                    excelWorkbook.ExportAsFixedFormat(format, outputPath, quality, includeDocProps, activeSheetOnly, fromPage, toPage, openAfterPublish, missing);
                }
                
            } catch (Exception ex) {
                // Errors are logged as warnings and reported as false, and the finally block still
                // closes the workbook and Excel.
                converted = false;
                LogManager.RecordWarning(ex.ToString());

            } finally {
                ReleaseExcelObject(ref excelApplication, ref excelWorkbook);
            }
            
            return converted;
        }

        /// <summary>
        /// Starts a new Excel instance on every call, unlike the cached Word check, and accepts
        /// 2007 or later. Any failure, including Excel not being installed, returns false.
        /// </summary>
        private static bool ComprobarExcel() {

            try {
                Excel.Application appExcel = new Excel.Application();
                try {
                    OfficeVersion officeVersion;

                    if (appExcel.Version == "7.0") officeVersion = OfficeVersion.v95;
                    else if (appExcel.Version == "8.0") officeVersion = OfficeVersion.v97;
                    else if (appExcel.Version == "9.0") officeVersion = OfficeVersion.v2000;
                    else if (appExcel.Version == "10.0") officeVersion = OfficeVersion.v2002;
                    else if (appExcel.Version == "11.0") officeVersion = OfficeVersion.v2003;
                    else if (appExcel.Version == "12.0") officeVersion = OfficeVersion.v2007;
                    else if (appExcel.Version == "14.0") officeVersion = OfficeVersion.v2010;
                    else if (appExcel.Version == "15.0") officeVersion = OfficeVersion.v2013;
                    else if (appExcel.Version == "16.0") officeVersion = OfficeVersion.v2016;
                    else officeVersion = OfficeVersion.vUnknown;

                    return officeVersion >= OfficeVersion.v2007;
                } finally {
                    appExcel.Quit();
                    appExcel = null;
                }
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Waits one second, then closes the workbook without saving and quits Excel. A COM object
        /// is released explicitly only when Close or Quit throws. The references are nulled in
        /// every case, and GC.Collect runs at the end.
        /// </summary>
        private static void ReleaseExcelObject(ref Excel.Application excelApplication, ref Excel.Workbook excelWorkbook) {
            System.Threading.Thread.Sleep(1000);
            if (excelWorkbook != null) {
                try {
                    excelWorkbook.Close(false, Type.Missing, Type.Missing);
                } catch {
                    Marshal.ReleaseComObject(excelWorkbook);
                } finally {
                    excelWorkbook = null;
                }
            }

            if (excelApplication != null) {
                try {
                    excelApplication.Quit();
                } catch {
                    Marshal.ReleaseComObject(excelApplication);
                } finally {
                    excelApplication = null;
                }
            }

            GC.Collect();
        }
        #endregion

        /// <summary>
        /// Type.Missing, boxed once and passed by ref for every optional interop argument meant to
        /// take its default.
        /// </summary>
        private static object Null = Type.Missing;
        /// <summary>
        /// Word interop methods take these options as ref object, so the enum values are kept
        /// pre-boxed in static fields.
        /// </summary>
        private static object wdDoNotSaveChanges = Word.WdSaveOptions.wdDoNotSaveChanges;
        private static object wdFormatPDF = Word.WdSaveFormat.wdFormatPDF;
        private static object wdCollapseEnd = Word.WdCollapseDirection.wdCollapseEnd;
        private static object wdPageBreak = Word.WdBreakType.wdPageBreak;
    }

    /// <summary>
    /// Thrown by ExportToPdf and MergeAndExportOpenableWordFilesToPdf; its message names the source
    /// files involved.
    /// </summary>
    public class PdfExportFileException : Exception {

        /// <summary>
        /// Chains to the two-argument constructor with no inner exception.
        /// </summary>
        public PdfExportFileException(string message) : this(message, null) {

        }
        public PdfExportFileException(string message, Exception innerException) : base(message, innerException) {

        }
    }
}
