/*
 * Maps file extensions to rich-text editor formats, so the text viewer can decide whether it
 * handles a file and which format to load it with. Keys keep their leading dot and lookups are
 * lower-cased, so "rtf" without the dot is not supported but ".RTF" is.
 */
using System.Collections.Generic;
using System.IO;
using DevExpress.XtraRichEdit;

namespace Comun.DocManager.Controls.Visores
{
    /// <summary>
    /// Formatos de texto que se muestran (e imprimen) con el editor de texto enriquecido.
    /// </summary>
    public static class VisorWordAuxiliar
    {
        private static readonly Dictionary<string, DocumentFormat> formatos = new Dictionary<string, DocumentFormat>
        {
            { ".doc", DocumentFormat.Doc },
            { ".docx", DocumentFormat.OpenXml },
            { ".rtf", DocumentFormat.Rtf },
            { ".txt", DocumentFormat.PlainText },
            { ".htm", DocumentFormat.Html },
            { ".html", DocumentFormat.Html },
            { ".mht", DocumentFormat.Mht },
            { ".odt", DocumentFormat.OpenDocument },
            { ".xml", DocumentFormat.WordML }
        };

        public static bool SoportaExtension(string extension)
        {
            return extension != null && formatos.ContainsKey(extension.ToLower());
        }

        public static DocumentFormat getFormato(string ruta)
        {
            DocumentFormat formato;
            // Path.GetExtension gives null for a null path, which becomes an empty key that finds
            // nothing and yields Undefined; for Informe.DOCX it gives .DOCX, lower-cased to .docx,
            // which maps to OpenXml.
            return formatos.TryGetValue((Path.GetExtension(ruta) ?? string.Empty).ToLower(), out formato) ? formato : DocumentFormat.Undefined;
        }
    }
}
