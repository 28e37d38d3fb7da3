/*
 * Extracts plain text from a document using the DevExpress rich-edit server, in the format
 * VisorWordAuxiliar.getFormato returns for the path.
 */
using System;
using Modelo.Logs;
using Microsoft.Office.Interop.Word;
using Word = Microsoft.Office.Interop.Word;

namespace Modelo.Documentos.Office
{
    public class WordAux
    {
        public static string ExtractTextFromWord(string ruta)
        {
            string TextWord = "";

            try
            {
                using (DevExpress.XtraRichEdit.RichEditDocumentServer rds = new DevExpress.XtraRichEdit.RichEditDocumentServer())
                {
                    rds.LoadDocument(ruta,VisorWordAuxiliar.getFormato(ruta));
                    TextWord = rds.Text;
                }
            }
            catch (Exception e)
            {
                // Failures are only logged as warnings, so an unreadable document returns the same
                // empty string as an empty one.
                LogManager.RecordWarning(string.Format("Erorr al leer el contenido del documento: {0}", e));
            }

            return TextWord;
        }
    }
}
