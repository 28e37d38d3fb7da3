/*
 * Converts word-processing documents to PDF, merges documents into one PDF and zips files, writing
 * every output into the system temp folder. ConvertirPdf validates the inputs and converter
 * requirements, then packs its arguments into a list that ConversionProgreso unpacks by position
 * while running under ProgressForm, filling the same ResultadoProceso that ConvertirPdf returns.
 * UnificarEnPdf and ComprimirFicheros ask the user for an output name through
 * ObtenerNombreFicheroDestino and return null if it is cancelled. Either the cached
 * UsarPdfConverter app setting or a forcing flag per call selects PDFConverter; otherwise the Word
 * helper or the PDF merge routine is used.
 */
using Comun.Auxiliar;
using Modelo.Conversores;
using Modelo.PDF;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;

namespace Comun.DocManager
{
    public class HerramientasPdf
    {
        #region Atributos
        /// <summary>
        /// Cache for the setting: it stays null until the first read, then keeps that value for the
        /// life of the process.
        /// </summary>
        private static bool? usarPdfConverter = null;
        private static bool UsarPdfConverter
        {
            get
            {
                // Only the exact string "1" enables the converter; a missing key reads as null,
                // which compares unequal, so the value is false.
                if (!usarPdfConverter.HasValue)
                    usarPdfConverter = ConfigurationManager.AppSettings["UsarPdfConverter"] == "1";
                return usarPdfConverter.Value;
            }
        }
        #endregion Atributos

        #region Métodos públicos 
        /// <summary>
        /// If a pre-check fails, only Error is set and both lists stay empty; otherwise each source
        /// path ends up in ElementosConErrores, or its PDF path ends up in ElementosProcesados.
        /// </summary>
        public static ResultadoProceso ConvertirPdf(List<string> rutasFicheros, bool pdfa, bool? forzarUsoPdfConverter = null, bool usarTemp = false)
        {
            ResultadoProceso resultadoConversion = new ResultadoProceso();
            resultadoConversion.Error = ComprobarConversionPdfPosible(rutasFicheros, pdfa);
            if (resultadoConversion.Error != null)
                return resultadoConversion;

            // Items are read back by index in ConversionProgreso. The forcing flag is always added,
            // as false when it is not true, so usarTemp stays the fifth item.
            List<object> parametros = new List<object>() { rutasFicheros, resultadoConversion, pdfa };
            if (forzarUsoPdfConverter.HasValue && forzarUsoPdfConverter.Value)
                parametros.Add(forzarUsoPdfConverter.Value);
            else
                parametros.Add(false);
            parametros.Add(usarTemp);
            // resultadoConversion travels inside parametros, so the entries that
            // ConversionProgreso adds land on the object returned below.
            ProgressForm.EjecutarConProgreso(ConversionProgreso, parametros, "Convirtiendo");
            return resultadoConversion;
        }

        /// <summary>
        /// Returns the merged PDF path, or null on empty input, a cancelled ordering or name
        /// dialog, unmet PDFConverter requirements, or no mergeable files.
        /// </summary>
        public static string UnificarEnPdf(List<string> rutasDocumentos, bool pdfa = false, bool? forzarUsoPdfConverter = null)
        {
            if (rutasDocumentos == null || rutasDocumentos.Count() == 0)
                return null;

            // A null flag counts as false; the app setting alone can still select PDFConverter.
            bool usarPdfCon = forzarUsoPdfConverter ?? false;

            // A single document needs no ordering, so the dialog is shown only for two or more.
            if (rutasDocumentos.Count > 1)
            {                
                Seleccion.frmOrdenSeleccion<String> ordenar = new Seleccion.frmOrdenSeleccion<String>(rutasDocumentos, "Decide el orden de los documentos a unificar en el pdf:");
                ordenar.OnFormat += (item => { return Path.GetFileName(item ?? ""); });
                if (ordenar.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return null;
            }            

            //Si se quiere usar PDFConverter, se comprueba que se cumple sus requisitos.
            //Así se evita mostrar mensajes de error durante el proceso.
            if (UsarPdfConverter || usarPdfCon)
            {                
                if (!PDFConverter.ComprobarGuardarPDF())
                {
                    MessageBoxHelper.ShowInfo("No se cumplen los requisitos para poder convertir a PDF.");
                    return null;
                }
            }

            string directorioTemporal = Path.GetTempPath();
            List<string> rutasOrdenadas = new List<string>();
            for (int i = 0; i < rutasDocumentos.Count; i++)
            {
                string f = rutasDocumentos[i];
                string ext = Path.GetExtension(f).ToLower();
                // Unlike ValidarFicherosConvertiblesPdf, this check accepts .pdf and skips other
                // types without a message. Example: a.docx, b.xlsx and c.PDF keep a.docx and
                // c.PDF, because ToLower makes the test case-insensitive.
                if (ext != ".doc" && ext != ".docx" && ext != ".rtf" && ext != ".pdf" && ext != ".txt")
                    continue;

                rutasOrdenadas.Add(f);
            }

            if (rutasOrdenadas.Count == 0)
            {
                MessageBoxHelper.ShowWarning("Ninguno de los adjuntos seleccionados se puede unificar en un pdf.");
                return null;
            }
            
            string nombre = ObtenerNombreFicheroDestino("Unificado", ".pdf");
            if (nombre == null)
                return null;

            string rutaGuardarPDF = nombre.calcularNombreFichero(directorioTemporal);
            String rutaPDFUnificado = null;

            
            if (UsarPdfConverter || usarPdfCon)
                rutaPDFUnificado = PDFConverter.GuardarEnPdf(rutasOrdenadas, rutaGuardarPDF, pdfa);
            else
                rutaPDFUnificado = Modelo.Documentos.PDF.PDFAux.UnificarPdfs(rutaGuardarPDF, rutasOrdenadas.ToArray());
           

            return rutaPDFUnificado;
        }

        /// <summary>
        /// error stays null when the input is empty, even though null is returned; it is set only
        /// when the name dialog is cancelled.
        /// </summary>
        public static string ComprimirFicheros(List<string> rutasFicheros, out string error)
        {
            error = null;

            if (rutasFicheros == null || rutasFicheros.Count() == 0)
                return null;

            // The name suggested in the dialog comes from the first file: "C:\x\informe.docx"
            // suggests "informe.zip".
            string nombre = ObtenerNombreFicheroDestino("Comprimido", ".zip", Path.GetFileNameWithoutExtension(rutasFicheros[0]) + ".zip");
            if (nombre == null)
            {
                error = "Proceso cancelado";
                return null;
            }

            string directorioTemporal = Path.GetTempPath();
            nombre = nombre.calcularNombreFichero(directorioTemporal, true, false, AppContext.AppContext.GraphContext);
            
            ZIPHelper.ComprimirFicheros(rutasFicheros, nombre);

            return nombre;
        }
        #endregion Métodos públicos 

        #region Métodos privados
        /// <summary>
        /// Returns null unless the dialog ends with OK. Blank text falls back to nombreDefecto. A
        /// name not ending in the extension (compared ignoring case) has its own extension
        /// replaced: "acta.txt" with ".pdf" gives "acta.pdf", while "Acta.PDF" is kept.
        /// </summary>
        private static string ObtenerNombreFicheroDestino(string nombreDefecto, string extension, string valorCubierto = "")
        {
            string nombre = null;
            using (Correo.Forms.Principal.frmPopUpSeleccionarTexto form = new Correo.Forms.Principal.frmPopUpSeleccionarTexto(valorCubierto, "Nuevo Documento", "Nombre del Documento", false))
            {
                form.ShowDialog();
                if (form.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    nombre = form.texto;
                    if (Cadenas.strVacio(nombre))
                        nombre = nombreDefecto;
                    if (!nombre.EndsWith(extension, StringComparison.CurrentCultureIgnoreCase))
                        nombre = Path.GetFileNameWithoutExtension(nombre) + extension;

                }
            }

            return nombre;
        }

        /// <summary>
        /// The checks run in order and the first failure wins: file types, then the empty list (the
        /// type check passes an empty list), then the PDFConverter requirements, then PDF/A support
        /// only when pdfa is set.
        /// </summary>
        private static string ComprobarConversionPdfPosible(List<string> rutasFicheros, bool pdfa)
        {
            string error = ValidarFicherosConvertiblesPdf(rutasFicheros);
            if (error == null)
            {
                if (rutasFicheros == null || rutasFicheros.Count() == 0)
                    error = "No hay ficheros seleccionados";

                if (error == null)
                {
                    
                    if (!PDFConverter.ComprobarGuardarPDF())
                        error = "No se cumplen los requisitos para convertir a PDF";

                    // Both operands are bool, so the non-short-circuit & gives the same result as
                    // &&.
                    if (error == null & pdfa)
                    {
                        if (!PDFConverter.ComprobarWordPDFA())
                            error = "Error PDFA";
                    }                    
                }
            }

            return error;
        }

        /// <summary>
        /// Comprueba que todos los ficheros se pueden convertir a PDF. Retorna el mensaje de error, o null si son válidos.
        /// </summary>
        private static string ValidarFicherosConvertiblesPdf(List<string> rutasFicheros)
        {
            if (rutasFicheros == null || rutasFicheros.Count == 0)
                return null;

            // Only source formats are listed here; .pdf is not included because these files are
            // the inputs to conversion.
            List<string> validos = new List<string>() { ".doc", ".docx", ".rtf", ".txt" };

            foreach (string fich in rutasFicheros)
            {
                string ext = Path.GetExtension(fich).ToLower();
                if (!validos.Contains(ext))
                    return $"Debes seleccionar únicamente ficheros de tipo: {string.Join(", ", validos.ToArray())}";
            }

            return null;
        }

        /// <summary>
        /// The indices 0 to 4 must match the order in which ConvertirPdf builds the list. If items
        /// 3 or 4 are missing, or TryParse fails, those flags stay false.
        /// </summary>
        private static void ConversionProgreso(ProgressForm progreso, DoWorkEventArgs e)
        {
            List<object> parametros = (List<object>)e.Argument;
            List<string> rutasFicheros = (List<string>)parametros[0];
            ResultadoProceso resultadoConversion = (ResultadoProceso)parametros[1];
            bool pdfa = (bool)parametros[2];
            bool usarPdfConverter = false;
            if (parametros.Count > 3)
                bool.TryParse(Convert.ToString(parametros[3]), out usarPdfConverter);

            bool soloConvertirAPdf = false;
            if (parametros.Count > 4)
                bool.TryParse(Convert.ToString(parametros[4]), out soloConvertirAPdf);

            string directorioTemporal = Path.GetTempPath();
            string rutaGuardarPDF;
            for (int i = 0; i < rutasFicheros.Count; i++)
            {
                string f = rutasFicheros[i];
                // Each output is named after its source inside the temp folder:
                // "C:\docs\carta.rtf" becomes "<temp>\carta.pdf". Two inputs with the same base
                // name therefore target the same path.
                rutaGuardarPDF = Path.Combine(directorioTemporal, Path.GetFileNameWithoutExtension(f) + ".pdf"); 

                if (UsarPdfConverter || usarPdfConverter)                                        
                    rutaGuardarPDF = PDFConverter.GuardarEnPdf(f, rutaGuardarPDF, pdfa);
                else
                    rutaGuardarPDF = PlantillasWord.Auxiliar.WordHelper.ConvertirDocaAPdf(f, pdfa, false, soloConvertirAPdf);

                // A null or empty path returned by either converter counts as a failure for that
                // source.
                if (string.IsNullOrEmpty(rutaGuardarPDF))
                    resultadoConversion.ElementosConErrores.Add(f);
                else
                    resultadoConversion.ElementosProcesados.Add(rutaGuardarPDF);
            }
        }
        #endregion Métodos privados
    }
}
