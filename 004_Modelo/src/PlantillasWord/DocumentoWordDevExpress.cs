/*
 * Loads a Word-compatible file into a DevExpress RichEditDocumentServer, lists its user fields and
 * fills them with text or images, and fills template tables column by column. It can also append a
 * table built from the optional DataTable and write the result as OpenXML or HTML. Abrir must run
 * first: it sets documento, which nearly every other member dereferences, and builds the
 * table-number map that ReemplazarTabla reads. Field positions handed out by ObtenerCampos are
 * 1-based, and each replace method subtracts one. MergeDocs instead builds a fresh document from
 * several files and saves it at the constructor path, and Cerrar writes documento to a given path
 * and disposes the server.
 */
using DevExpress.Office;
using DevExpress.Utils;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using Modelo.Documentos.Office;
using Modelo.Logs;
using Modelo.PlantillasWord.Auxiliar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;

namespace Modelo.PlantillasWord
{
    public class DocumentoWordDevExpress : IDocumentoWord
    {

        /// <summary>
        /// Both stay null until Abrir or MergeDocs assigns them.
        /// </summary>
        RichEditDocumentServer server = null;
        Document documento = null;
        /// <summary>
        /// Written in place of null or whitespace values, and over a field result before an image
        /// is inserted there.
        /// </summary>
        private readonly string MACROVACIA = " ";
        private DataTable DatosAdicionales { get; set; }
        private string RutaDoc { get; set; }
        private int NumeroDeTablas
        {
            get
            {
                return documento.Tables.Count;
            }
        }
        /// <summary>
        /// Maps table numbers 1, 2, … that count only top-level tables to their index in
        /// documento.Tables, which also counts nested tables. A second Abrir on the same instance
        /// Adds the same keys again, and Dictionary.Add throws on a duplicate key.
        /// </summary>
        readonly Dictionary<int, int> dicEquivalenciasTablas = new Dictionary<int, int>();
        public int NumeroDeCampos
        {
            get { return documento.Fields.Count; }
        }
        public DocumentoWordDevExpress(string rutaDoc, DataTable datosExtra = null)
        {
            RutaDoc = rutaDoc;
            DatosAdicionales = datosExtra;
        }

        public bool Abrir()
        {
            server = new RichEditDocumentServer();         
            // The load format is picked from the path by getFormato; when loading fails, documento
            // and the table map are left untouched.
            bool cargado = server.LoadDocument(RutaDoc, VisorWordAuxiliar.getFormato(RutaDoc));
            if (cargado)
            {
                documento = server.Document;
                EquivalenciasTablas();
            }
            return cargado;
        }
        /// <summary>
        /// With html true the document is saved as HTML at ruta; otherwise its OpenXML bytes are
        /// written there. With the default empty ruta, WriteAllBytes throws, and like every failure
        /// here that is only logged.
        /// </summary>
        public void Cerrar(bool html = false, string ruta = "")
        {
			try
			{

                if (documento != null)
                {
                    if (html)
                        documento.SaveDocument(ruta, DocumentFormat.Html);
                    else
                    {
                        var docBytes = documento.OpenXmlBytes;
                        File.WriteAllBytes(ruta, docBytes);
                    }
                    // The empty using block disposes server once the file is written; documento
                    // keeps its reference.
                    using (server)
                    {
                    }
                }
			}
			catch (Exception ex)
			{
                LogManager.RecordError(ex.Message);
			}
        }

        /// <summary>
        /// Skips any field whose code contains one of the listed markers or any backslash, so
        /// fields with switches are never returned.
        /// </summary>
        public List<CampoWord> ObtenerCampos()
        {
            List<CampoWord> lCampos = new List<CampoWord>();

            for (int i = 0; i < documento.Fields.Count; i++)
            {
                // CodeRange holds the field code, such as a MERGEFIELD instruction, not the text
                // the field displays.
                string fieldText = documento.GetText(documento.Fields[i].CodeRange);

                bool anadirCampo = true;
                #region Excepciones
                int idx = fieldText.IndexOf("HYPERLINK");
                if (idx >= 0)
                    anadirCampo = false;

                idx = fieldText.IndexOf("MERGEFORMAT");
                if (idx >= 0)
                    anadirCampo = false;

                idx = fieldText.IndexOf("PAGEREF");
                if (idx >= 0)
                    anadirCampo = false;

                idx = fieldText.IndexOf("TOC \\o");
                if (idx >= 0)
                    anadirCampo = false;

                //Para evitar esos campos con size,suma,.....
                idx = fieldText.IndexOf("\\");
                if (idx >= 0)
                    anadirCampo = false;
                #endregion

                // Stores i + 1, so the field at Fields[0] gets indice 1.
                if (anadirCampo)
                    lCampos.Add(new CampoWordDevExpress(i + 1, fieldText));
            }
            return lCampos;
        }

        /// <summary>
        /// Only ResultRange is replaced, so the field code stays in place; BeginUpdate and
        /// EndUpdate bracket the change.
        /// </summary>
        public void ReemplazarCampo(CampoWord campo, string valor)
        {
            documento.BeginUpdate();
            if (string.IsNullOrWhiteSpace(valor)) valor = MACROVACIA;
            documento.Replace(documento.Fields[campo.indice - 1].ResultRange, valor);
            documento.EndUpdate();
        }

        /// <summary>
        /// Replaces server and documento with a new empty document, appends each file's whole
        /// content in list order, and saves to RutaDoc; errors are only logged.
        /// </summary>
        public void MergeDocs(List<string> filePaths)
        {
            server = new RichEditDocumentServer();
			try
			{

                server.CreateNewDocument();
                documento = server.Document;
                string sSalto = new string('\f', 1);
                int i = 1;
                DocumentFormat formato = DocumentFormat.OpenXml;
                foreach (string filePath in filePaths)
                {
                    RichEditDocumentServer serverAux = new RichEditDocumentServer();

                    formato = VisorWordAuxiliar.getFormato(filePath);
                    serverAux.LoadDocument(filePath, formato);
                    documento.AppendDocumentContent(serverAux.Document.Range);
                    // With three paths, i is 1 and 2 after the first two files, so a form feed
                    // follows each of them; at i = 3 it equals Count and nothing follows the last
                    // file.
                    if (i < filePaths.Count)
                        documento.AppendText(sSalto);
                    i++;
                }
                // The format is the one read for the last path; with an empty list it stays
                // OpenXml and an empty document is saved.
                server.SaveDocument(RutaDoc, formato);


            }
			catch (Exception ex)
			{
                LogManager.RecordError(ex.Message);
			}

        }

        /// <summary>
        /// The picture is inserted at the start of the whole field range, ahead of the field code;
        /// a null or empty path leaves just the blanked result.
        /// </summary>
        public void ReemplazarImagen(CampoWord campo, string ruta_imagen)
        {
            documento.BeginUpdate();
            documento.Replace(documento.Fields[campo.indice - 1].ResultRange, MACROVACIA);
            if (!string.IsNullOrEmpty(ruta_imagen))
                documento.Images.Insert(documento.Fields[campo.indice - 1].Range.Start, DocumentImageSource.FromFile(ruta_imagen));
            documento.EndUpdate();
        }

        /// <summary>
        /// Same as the path overload, but the image is always inserted.
        /// </summary>
        public void ReemplazarImagen(CampoWord campo, Image imagen)
        {
            documento.BeginUpdate();
            documento.Replace(documento.Fields[campo.indice - 1].ResultRange, MACROVACIA);
            documento.Images.Insert(documento.Fields[campo.indice - 1].Range.Start, DocumentImageSource.FromImage(imagen));
            documento.EndUpdate();
        }

        /// <summary>
        /// Adds two line breaks and then the resized copy returned by ImagenHelper, at the end of
        /// the document.
        /// </summary>
        public void InsertarImagen(Image imagen)
        {
            documento.BeginUpdate();
            documento.InsertText(documento.Range.End, Environment.NewLine);
            documento.InsertText(documento.Range.End, Environment.NewLine);
            imagen = ImagenHelper.RedimensionarConImagen(imagen, 200, 0);
            documento.Images.Insert(documento.Range.End, DocumentImageSource.FromImage(imagen));
            documento.EndUpdate();


        }
        /// <summary>
        /// valores[j] holds the values for listacampos[j]. Columns are read from the last entry to
        /// the first while ifila, used as the cell column, counts up from 0; with three entries, j
        /// = 2 fills column 0 and j = 0 fills column 2. itabla is a top-level table number, and a
        /// number absent from the map throws KeyNotFoundException.
        /// </summary>
        public void ReemplazarTabla(int itabla, List<CampoWord> listacampos, List<List<string>> valores)
        {
            int idx = dicEquivalenciasTablas[itabla];
            Table tabla = documento.Tables[idx];
            bool existeTabla = tabla.Rows.Count > 1;

            // A table with more than one row is taken to have a header row. The values 2 and 1
            // already allow for the placeholder row inserted at index 0, which shifts the template
            // row from index 1 or 0 down by one.
            int nFilaInicial = tabla.Rows.Count > 1 ? 2 :1;
            int ifila = 0;
            int nFilasDatos = 1;

            // True when at least one column has values; an empty valores gives false, because
            // TrueForAll over no items returns true.
            bool bHayDatos = (valores.TrueForAll(item => item.Count == 0) == false);

            if (bHayDatos)
                tabla.Rows.InsertBefore(0);

            for (int j = listacampos.Count - 1; j >= 0; j--)
            {
                if (valores[j].Count > 0)
                {
                    string sTipoDato = listacampos[j].nombre.ToUpper();
                    for (int i = 0; i <= valores[j].Count - 1 ; i++)
                    {

                        // The template cell is blanked only for the first value. Later values land
                        // in inserted rows.
                        if (i == 0)
                            documento.Replace(tabla[i + nFilaInicial, ifila].Range, MACROVACIA);
                        
                        if (sTipoDato.IndexOf("V_IMAGEN") > -1)
                        {
                            if (!string.IsNullOrEmpty(valores[j][i]))
                                documento.Images.Insert(tabla[i + nFilaInicial, ifila].Range.Start, DocumentImageSource.FromFile(valores[j][i]));
                        }
                        else
                            documento.InsertText(tabla[i + nFilaInicial, ifila].Range.Start, valores[j][i]);

                        // A column adds rows only when it has more values than the data rows
                        // already present, so every column finds the rows it needs.
                        if (i < valores[j].Count - 1 && i + 1 >= nFilasDatos)
                        {
                            // nFilasDatos starts at 1. A first column with 3 values inserts at i =
                            // 0 (1 >= 1) and at i = 1 (2 >= 2), giving 3 rows. A later column with
                            // 2 values finds 1 >= 3 false and adds none.
                            tabla.Rows.InsertAfter(i + nFilaInicial);
                            nFilasDatos++;
                        }
                    }

                }
                else
                {
                    // With no values anywhere, no placeholder was inserted, so the template row
                    // index is one lower, e.g. row 1 in a two-row table.
                    documento.Replace(tabla[bHayDatos ? nFilaInicial : nFilaInicial - 1, ifila].Range, MACROVACIA);
                }
                ifila++;
            }

            // Removes the placeholder row, returning the template rows to their original indexes.
            if (bHayDatos)
                tabla.Rows.RemoveAt(0);

        }

        /// <summary>
        /// Does nothing until a document is open or when no DataTable was given to the constructor.
        /// </summary>
        public void InsertarTabla(bool crearCabeceraTabla = true, bool esImagen = false)
        {
            if (documento != null )
            {
                if (DatosAdicionales != null)
                    InsertarTablaFinDocumento(crearCabeceraTabla, esImagen);
            }
        }

        /// <summary>
        /// The table has one row more than the data. Row 0 is the header and is left empty when
        /// crearCabeceraTabla is false, and data fills rows 1 onward.
        /// </summary>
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
        /// Adds two line breaks and a new table style, then creates the table at the end of the
        /// document. For images, the style centres the table and removes the inside borders.
        /// </summary>
        private Table CrearTabla(DataTable datos, bool esImagen)
        {

            // One extra row for the header, e.g. 3 data rows give a 4-row table.
            int numero_filas = datos.Rows.Count + 1;
            int numero_columnas = datos.Columns.Count;
            documento.InsertText(documento.Range.End, Environment.NewLine);
            documento.InsertText(documento.Range.End, Environment.NewLine);

            TableStyle tableStyle = documento.TableStyles.CreateNew(); 
            if (esImagen)
            {
                tableStyle.Alignment = ParagraphAlignment.Center;
                tableStyle.TableBorders.InsideHorizontalBorder.LineStyle = TableBorderLineStyle.None;
                tableStyle.TableBorders.InsideVerticalBorder.LineStyle = TableBorderLineStyle.None;
            }

            documento.TableStyles.Add(tableStyle);
            documento.EndUpdate();

            documento.BeginUpdate();

            Table tabla = documento.Tables.Create(documento.Range.End, numero_filas, numero_columnas, AutoFitBehaviorType.AutoFitToWindow);

           

            tabla.RightPadding = 5;
            tabla.Style = tableStyle;
            documento.EndUpdate();


            return tabla;

        }

        /// <summary>
        /// DataTable row i goes to table row i + 1. An image path such as foto.png is resized into
        /// a temporary file named foto_temp.png, and that copy is inserted.
        /// </summary>
        private void InsertarFilasTablaFinDocumento(Table tabla, DataTable datos, bool esImagen)
        {
            int num_filas = datos.Rows.Count;
            int num_columnas = datos.Columns.Count;
            for (int i = 0; i < num_filas; i++)
            {
                for (int j = 0; j < num_columnas; j++)
                {
                    if (esImagen)
                    {
                        string ruta_img = datos.Rows[i][j].ToString();
                        if (!string.IsNullOrEmpty(ruta_img))
                        {
                            string nombre = Path.GetFileNameWithoutExtension(ruta_img);
                            string extension = Path.GetExtension(ruta_img);
                            string ruta_aux = AuxDocWord.getRutaFicheroTemporal($"{nombre}_temp{extension}");
                            ImagenHelper.Redimensionar(ruta_img, ruta_aux, 200, 0);
                            DocumentImageSource imagen = DocumentImageSource.FromFile(ruta_aux);
                            documento.Images.Insert(tabla[i + 1, j].Range.Start, imagen);
                        }
                    }
                    else
                    {
                        documento.InsertText(tabla[i + 1, j].Range.Start, Convert.ToString(datos.Rows[i][j]));
                    }
                }
            }
        }

        /// <summary>
        /// Each header cell gets the column caption, a silver background and single black borders
        /// on all four sides.
        /// </summary>
        private void CrearCabeceraTablaFinDocumento(Table tabla, DataTable datos)
        {
            int num_columnas = datos.Columns.Count;

            for (int i = 0; i < num_columnas; i++)
            {
                DataColumn col = datos.Columns[i];
                
                documento.InsertText(tabla[0, i].Range.Start, col.Caption);
                var cell =  tabla.Cell(0, i);
                cell.BackgroundColor = Color.Silver;
                AsignarBorde(cell.Borders.Bottom);
                AsignarBorde(cell.Borders.Top);
                AsignarBorde(cell.Borders.Left);
                AsignarBorde(cell.Borders.Right);
        
            }
        }

        private void AsignarBorde(TableCellBorder bordeCelda)
        {
            bordeCelda.LineStyle = TableBorderLineStyle.Single;
            bordeCelda.LineColor = Color.Black;

        }

        /// <summary>
        /// For Tables ordered as top-level A, a table nested in A, then top-level B, the map
        /// becomes 1→0 and 2→2.
        /// </summary>
        private void EquivalenciasTablas()
        {
            int num_tablas = NumeroDeTablas;
            int nClave = 1;
            for (int i = 0; i < num_tablas; i++)
            {
                if (documento.Tables[i].NestingLevel == 0)
                {
                    dicEquivalenciasTablas.Add(nClave, i);
                    nClave++;
                }
            }
        }
    }
}
