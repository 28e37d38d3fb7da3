/*
 * Maps a document path to the DevExpress rich-edit DocumentFormat used to open it, and checks
 * extensions against a supported list. For .doc, .docx and .rtf, getFormato first asks
 * obtenerFormatoPorFirmaDeArchivo for a format based on the MIME type MimeType reports for the
 * file, so detected content can override the extension. An empty path, a missing extension or an
 * unknown extension yields plain text.
 */
using System.IO;
using DevExpress.XtraRichEdit;
using System.Linq;

namespace Modelo.Documentos.Office {
	public static class VisorWordAuxiliar{
		
		/*
		 * Para añadir soporte a más formatos se debe de revisar la lista de tipo del objeto 
		 * DocumentFormat de la DLL de DevExpress.Richedit.v18.1.Core.dll
		 * 
		 */
		private static string[] extensiones = { ".doc", ".docx", ".rtf", ".odt", ".htm", ".html", ".mht", ".txt", ".epub", ".xml" };
		private static DocumentFormat FORMATO_DEFECTO = DocumentFormat.PlainText;
			
		/// <summary>
		/// Matching ignores case, so ".DOCX" passes, but it needs the leading dot that
		/// Path.GetExtension returns, so "docx" gives false.
		/// </summary>
		public static bool SoportaExtension(string extension) {
			if (string.IsNullOrEmpty(extension)) return false;
			return extensiones.Contains(extension.ToLower());
		}
	
		public static DocumentFormat getFormato(string ruta) {
			if (string.IsNullOrEmpty(ruta)) return FORMATO_DEFECTO;
			
			string extension = Path.GetExtension(ruta);
			if (string.IsNullOrEmpty(extension)) return FORMATO_DEFECTO;
			
			DocumentFormat formato;
			switch (extension.ToLower()) {
				case ".doc":
					formato = obtenerFormatoPorFirmaDeArchivo(ruta);
					// The detected format wins. The extension decides only when detection returns
					// Undefined, so a .doc file detected as OpenXml opens as OpenXml.
					return formato == DocumentFormat.Undefined?DocumentFormat.Doc:formato;
				case ".docx":
					formato = obtenerFormatoPorFirmaDeArchivo(ruta);
					return formato == DocumentFormat.Undefined ? DocumentFormat.OpenXml : formato;
				case ".rtf":
					formato = obtenerFormatoPorFirmaDeArchivo(ruta);
					return formato == DocumentFormat.Undefined ? DocumentFormat.Rtf : formato;
				case ".odt":
					return DocumentFormat.OpenDocument;
				case ".htm": case ".html":
					return DocumentFormat.Html;
				case ".mht":
					return DocumentFormat.Mht;
				case ".txt":
					return DocumentFormat.PlainText;
				case ".epub":
					return DocumentFormat.ePub;
				// Listed extensions without a case here, such as .xml, get plain text.
				default:
					return FORMATO_DEFECTO;
			}
		}
		
		private static DocumentFormat obtenerFormatoPorFirmaDeArchivo(string ruta) {
			//Dependiendo del mimetype devuelvo un formato u otro
			switch (MimeType.GetMimeType(MimeType.FileToByteArray(ruta), ruta)) {
				case "application/vnd.openxmlformats-officedocument.wordprocessingml.document":
				// .docx files are zip packages, so a generic zip MIME type also maps to OpenXml.
				case "application/x-zip-compressed":
					return DocumentFormat.OpenXml;
				case "application/msword":
					return DocumentFormat.Doc;
				case "application/rft":
					return DocumentFormat.Rtf;
				default:
					return DocumentFormat.Undefined;					
			}
		}
	}
}
