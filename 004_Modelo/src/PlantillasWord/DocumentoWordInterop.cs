/*
 * Does the same template work as the DevExpress variant through Word COM automation: Abrir starts
 * its own Word process and opens RutaDoc, and later calls act on wordDoc or on wordApp.Selection.
 * Field and table numbers are passed straight to Word's 1-based collections. Cerrar either saves
 * an HTML copy and discards changes or saves back to the opened file, then quits Word once it has
 * no documents left. MergeDocs runs its own Word process, builds one document from several files,
 * saves it at RutaDoc and quits. The end-of-document table built from the optional DataTable is
 * filled with a header in row 1 and data from row 2.
 */
using Microsoft.Office.Interop.Word;
using Modelo.Logs;
using Modelo.PlantillasWord.Auxiliar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Modelo.PlantillasWord
{
    public partial class DocumentoWordInterop : IDocumentoWord
    {

        /// <summary>
        /// COM references set by Abrir or MergeDocs and reset to null by Cerrar.
        /// </summary>
        Application wordApp = null;
        Document wordDoc = null;
  
        private DataTable DatosAdicionales { get; set; }
        private string RutaDoc { get; set; }
        private int NumeroDeTablas
        {
            get 
            { 
                return wordDoc.Tables.Count; 
            }
        }

        public int NumeroDeCampos
        {
            get { return wordDoc.Fields.Count; }
        }
        public DocumentoWordInterop(string rutaDoc, DataTable datosExtra = null)
        {
            RutaDoc = rutaDoc;
            DatosAdicionales = datosExtra;
        }


        public bool Abrir()
        {
            object filename = RutaDoc;
            bool cargado = false;

            // Each call starts a new Word process through ApplicationClass.
            wordApp = new ApplicationClass();
            // wordDoc is set by Documents.Open, which is the object every later
            // call uses.
            wordDoc = null;

            try
            {
                object oMissing = Type.Missing;
                // If opening fails, wordApp stays running, wordDoc stays null and only the error
                // is logged; Cerrar then does nothing.
                wordDoc = wordApp.Documents.Open(ref filename, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing);
                // Makes this the active document, whose selection the image and row methods reach
                // through wordApp.Selection.
                wordDoc.Activate();
                cargado = true;
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.Message);
                cargado = false;
            }

            return cargado;
        }

        /// <summary>
        /// Checks the markers in order and stops at the first one found. As in the DevExpress
        /// variant, any backslash excludes the field.
        /// </summary>
        public List<CampoWord> ObtenerCampos()
        {
            List<CampoWord> lCampos = new List<CampoWord>();
            foreach (Field f in wordDoc.Fields)
            {
                bool anadirCampo = true;
                // Code.Text is the field instruction, not its displayed result.
                string fieldText = f.Code.Text;
                #region Excepciones
                int idx = fieldText.IndexOf("HYPERLINK");
                if (idx >= 0)
                    anadirCampo = false;
                else
                {
                    idx = fieldText.IndexOf("MERGEFORMAT");
                    if (idx >= 0)
                        anadirCampo = false;
                    else
                    {
                        idx = fieldText.IndexOf("PAGEREF");
                        if (idx >= 0)
                            anadirCampo = false;
                        else
                        {
                            idx = fieldText.IndexOf("TOC \\o");
                            if (idx >= 0)
                                anadirCampo = false;
                            else
                            {
                                //Para evitar esos campos con size,suma,.....
                                idx = fieldText.IndexOf("\\");
                                if (idx >= 0)
                                    anadirCampo = false;
                            }
                        }
                    }
                }
                #endregion

                if (anadirCampo)
                    lCampos.Add(new CampoWordInterop(f));
            }
            return lCampos;
        }

        /// <summary>
        /// campo.indice is used directly as Word's 1-based field index. The result text is
        /// replaced, and only for exactly "" is the field code cleared as well.
        /// </summary>
        public void ReemplazarCampo(CampoWord campo, string valor)
        {
            wordDoc.Fields[campo.indice].Select();
            wordDoc.Fields[campo.indice].Result.Text = valor;
            if(valor == "")
                wordDoc.Fields[campo.indice].Code.Text = "";
        }

        /// <summary>
        /// The picture is added through the selection that Select has just placed on the field; a
        /// null or empty path adds nothing.
        /// </summary>
        public void ReemplazarImagen(CampoWord campo, string ruta_imagen)
        {
            object unitObj = Type.Missing;
            wordDoc.Fields[campo.indice].Select();
            if(!string.IsNullOrEmpty(ruta_imagen))
                wordApp.Selection.InlineShapes.AddPicture(ruta_imagen, ref unitObj, ref unitObj, ref unitObj);


        }

        /// <summary>
        /// The image is saved as JPEG to a temporary path built from "img_" and the field name,
        /// then added through the selection if that file exists.
        /// </summary>
        public void ReemplazarImagen(CampoWord campo, Image imagen)
        {
            object unitObj = Type.Missing;
            wordDoc.Fields[campo.indice].Select();
            string nombrefichero = AuxDocWord.getRutaFicheroTemporal("img_" + campo.nombre);
            imagen.Save(nombrefichero,ImageFormat.Jpeg);
            if(File.Exists(nombrefichero))
                wordApp.Selection.InlineShapes.AddPicture(nombrefichero, ref unitObj, ref unitObj, ref unitObj);
        }

        /// <summary>
        /// In the HTML case a copy is saved at ruta and the document is closed without saving;
        /// otherwise it is closed with its changes saved to the file it was opened from, and ruta
        /// is not used. The references are then nulled, so a further call does nothing, and
        /// exceptions are only logged.
        /// </summary>
        public void Cerrar(bool html = false, string ruta = "")
        {
            try
            {
                if (wordDoc != null && wordApp != null)
                {
                    object formato = WdSaveFormat.wdFormatDocument;
                    object save = WdSaveOptions.wdDoNotSaveChanges;
                    object saveAs = WdSaveOptions.wdSaveChanges;
                    object oMissing = Type.Missing;

                    if (html)
                    {
                        formato = WdSaveFormat.wdFormatHTML;
                        object path = ruta;
                        wordDoc.SaveAs(ref path, ref formato,
                        #region
                                ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                                ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                                ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                                ref oMissing, ref oMissing);
                        #endregion

                        wordDoc.Close(ref save, ref oMissing, ref oMissing);
                    }
                    else
                        wordDoc.Close(ref saveAs, ref oMissing, ref oMissing);

                    // Quits only when this Word process has no other documents open.
                    if (wordApp.Documents.Count == 0) { wordApp.Quit(ref oMissing, ref oMissing, ref oMissing); }

                    wordDoc = null;
                    wordApp = null;
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.Message);
            }


        }

        /// <summary>
        /// Uses the first file as the template of a new document and inserts the others after it.
        /// A page break goes before each inserted file, so the first two do not run together and
        /// the last is not followed by a blank page. It needs at least
        /// one path, otherwise filePaths[0] throws and the error is only logged.
        /// </summary>
        public void MergeDocs(List<string> filePaths)
        {
            wordApp = new ApplicationClass();
            wordDoc = null;

            if (wordApp == null)
            {
                throw new ArgumentNullException("wApp");
            }
            object oMissing = Type.Missing;
            // Despite its name, this holds wdCollapseEnd, so a collapsed range sits at the end of
            // the document.
            object wdFalse = WdCollapseDirection.wdCollapseEnd;
            object breakPage = WdBreakType.wdPageBreak;
            try
            {
                object templatePathObj = filePaths[0];
                // Documents.Add with the first path as template creates a new, unsaved document
                // based on that file.
                wordDoc = wordApp.Documents.Add(ref templatePathObj, ref oMissing, ref oMissing, ref oMissing);

                for (int i = 1; i < filePaths.Count; i++)
                {
                    Microsoft.Office.Interop.Word.Range wRange = wordDoc.Range(ref oMissing, ref oMissing);
                    wRange.Collapse(ref wdFalse);
                    wRange.InsertBreak(ref breakPage);
                    // The range is taken again after the break because the break lengthens the
                    // document; collapsing the fresh range puts InsertFile after the break. With
                    // three paths, i = 1 and 2 each add a break and then a file.
                    wRange = wordDoc.Range(ref oMissing, ref oMissing);
                    wRange.Collapse(ref wdFalse);

                    wRange.InsertFile(filePaths[i], ref oMissing, ref oMissing, ref oMissing, ref oMissing);
                }
                object rutaDocObj = RutaDoc;
                wordDoc.SaveAs(ref rutaDocObj, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing);

                wordDoc.Close(ref oMissing, ref oMissing, ref oMissing);

                if (wordApp.Documents.Count == 0) { wordApp.Quit(ref oMissing, ref oMissing, ref oMissing); }

                wordDoc = null;
                wordApp = null;
            }
            catch (Exception ex)
            {
                // The partly built document is closed without saving, and Word quits if no
                // documents remain; errors during this cleanup are logged too.
                LogManager.RecordError(ex.Message);
                try
                {
                    object noGuardar = WdSaveOptions.wdDoNotSaveChanges;
                    if (wordDoc != null) { wordDoc.Close(ref noGuardar, ref oMissing, ref oMissing); }
                    if (wordApp.Documents.Count == 0) { wordApp.Quit(ref oMissing, ref oMissing, ref oMissing); }
                }
                catch (Exception exCierre)
                {
                    LogManager.RecordError(exCierre.Message);
                }
                wordDoc = null;
                wordApp = null;
            }
        }

        /// <summary>
        /// Columns are read from the last listacampos entry to the first while icolumna counts up
        /// from 1. A table with more than one row starts data at row 2, unless its first row's
        /// first cell contains both « and »; then that row is the template and data starts at row
        /// 1.
        /// </summary>
        public void ReemplazarTabla(int itabla, List<CampoWord> listacampos, List<List<string>> valores)
        {
            Table tabla = wordDoc.Tables[itabla];
            int icolumna = 1;
            bool existeTabla = tabla.Rows.Count > 1;
            int nFilaInicial = tabla.Rows.Count > 1 ? 2 : 1;

            if (tabla.Rows.Count > 1)
            {
                string s = tabla.Rows[1].Cells[1].Range.Text;
                if ( s.Contains("«") && s.Contains("»"))
                {
                    nFilaInicial = 1;
                    existeTabla = false;
                }
            }
                 
            for (int j = listacampos.Count- 1; j >= 0 ; j--)
            {
                string sTipoDato = listacampos[j].nombre.ToUpper();
                if (valores[j].Count > 0)
                {
                    for (int i = 0; i <= valores[j].Count -1; i++) 
                    { 
                        if (sTipoDato.IndexOf("V_IMAGEN") > -1)
                        {
                            object unitObj = Type.Missing;
                            if (valores[j][i] != string.Empty)
                            {
                                Microsoft.Office.Interop.Word.Range rango = wordDoc.Tables[itabla].Rows[i + nFilaInicial].Cells[icolumna].Range;
                                rango.Delete(ref unitObj, ref unitObj);
                                rango.InlineShapes.AddPicture(valores[j][i], ref unitObj, ref unitObj, ref unitObj);
                            }
                        }
                        else
                            wordDoc.Tables[itabla].Rows[i + nFilaInicial].Cells[icolumna].Range.Text = valores[j][i];

                        // Rows are inserted only while filling cell column 1, one below each value
                        // except the last. So the first list entry processed sets the row count,
                        // e.g. 3 values give two new rows and three data rows.
                        if (i < valores[j].Count - 1 && icolumna == 1)
                        {
                            wordDoc.Tables[itabla].Rows[i + nFilaInicial].Select();
                            object rows = Type.Missing;
                            wordApp.Selection.InsertRowsBelow(ref rows);
                        }
                    }
                    
                }
                else
                {
                    // A column without values has its template cell blanked: row 2 when there is a
                    // header, row 1 otherwise.
                    if (existeTabla)
                        wordDoc.Tables[itabla].Rows[2].Cells[icolumna].Range.Text = "";
                    else
                        wordDoc.Tables[itabla].Rows[1].Cells[icolumna].Range.Text = "";
                }
               
                icolumna++;
            }
        }

        /// <summary>
        /// Does nothing until a document is open or when no DataTable was given to the constructor.
        /// </summary>
        public void InsertarTabla(bool crearCabeceraTabla = true, bool esImagen = false)
        {
            if (wordDoc != null )
            {
                if (DatosAdicionales != null)
                    InsertarTablaFinDocumento(crearCabeceraTabla, esImagen);
            }
        }

        private void InsertarTablaFinDocumento(bool crearCabeceraTabla, bool esImagen)
        {

            Table tabla = CrearTabla(DatosAdicionales, esImagen);
            if (crearCabeceraTabla)
            {
                CrearCabeceraTablaFinDocumento(tabla, DatosAdicionales);
            }
            InsertarFilasTablaFinDocumento(tabla, DatosAdicionales, esImagen);
        }

        /// <summary>
        /// Word cells are 1-based and row 1 is the header, so DataTable row 0, column 0 lands in
        /// Cell(2, 1). Images are inserted from a resized temporary copy, not linked to the file
        /// and saved with the document.
        /// </summary>
        private void InsertarFilasTablaFinDocumento(Table tabla, DataTable datosAdicionales, bool esImagen)
        {
            int num_filas = datosAdicionales.Rows.Count;
            int num_columnas = datosAdicionales.Columns.Count;
            for (int i = 0; i < num_filas; i++)
            {
                for (int j = 0; j < num_columnas; j++)
                {
                    if (esImagen)
                    {
                        string ruta_img = datosAdicionales.Rows[i][j].ToString();
                        if (!string.IsNullOrEmpty(ruta_img))
                        {
                            string nombre = Path.GetFileNameWithoutExtension(ruta_img);
                            string extension = Path.GetExtension(ruta_img);
                            string ruta_aux = AuxDocWord.getRutaFicheroTemporal($"{nombre}_temp{extension}");
                            ImagenHelper.Redimensionar(ruta_img, ruta_aux, 200, 0);
                            tabla.Cell(i + 2, j + 1).Range.InlineShapes.AddPicture(ruta_aux, false, true);
                        }
                    }
                    else
                    {
                        tabla.Cell(i + 2, j + 1).Range.Text = Convert.ToString(datosAdicionales.Rows[i][j]);
                    }
                }
            }
        }
        /// <summary>
        /// Each header cell in row 1 gets the column caption, single outside borders, no inside
        /// borders and 40% gray shading.
        /// </summary>
        private void CrearCabeceraTablaFinDocumento(Table tabla, DataTable datosAdicionales)
        {
            int num_columnas = 0;
            foreach(DataColumn col in datosAdicionales.Columns)
            {
                 tabla.Cell(1, num_columnas + 1).Range.Text = col.Caption;
                 tabla.Cell(1, num_columnas + 1).Borders.InsideLineStyle = WdLineStyle.wdLineStyleNone;
                 tabla.Cell(1, num_columnas + 1).Borders.OutsideLineStyle = WdLineStyle.wdLineStyleSingle;
                 tabla.Cell(1, num_columnas + 1).Range.Shading.BackgroundPatternColor = WdColor.wdColorGray40;
                 num_columnas++;
            }
        }
    }
}
