using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Modelo.Documentos.Office
{
    /// <summary>
    /// Tipo MIME de un fichero a partir de su firma (los primeros bytes).
    /// </summary>
    public static class MimeType
    {
        private static readonly byte[] FIRMA_ZIP = { 0x50, 0x4B, 0x03, 0x04 };
        private static readonly byte[] FIRMA_OLE = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };
        private static readonly byte[] FIRMA_RTF = Encoding.ASCII.GetBytes("{\\rtf");
        private static readonly byte[] FIRMA_PDF = Encoding.ASCII.GetBytes("%PDF");

        public static byte[] FileToByteArray(string ruta)
        {
            return File.ReadAllBytes(ruta);
        }

        private static bool empiezaPor(byte[] datos, byte[] firma)
        {
            return datos != null && datos.Length >= firma.Length && datos.Take(firma.Length).SequenceEqual(firma);
        }

        /// <summary>
        /// Un paquete zip se da como documento de Word (OpenXml) si el nombre acaba en .docx; un documento OLE, como de Word si acaba en .doc.
        /// </summary>
        public static string GetMimeType(byte[] datos, string nombreFichero)
        {
            string extension = Path.GetExtension(nombreFichero ?? "").ToLower();

            if (empiezaPor(datos, FIRMA_ZIP))
                return extension == ".docx" ? "application/vnd.openxmlformats-officedocument.wordprocessingml.document" : "application/x-zip-compressed";
            if (empiezaPor(datos, FIRMA_OLE))
                return extension == ".doc" ? "application/msword" : "application/octet-stream";
            if (empiezaPor(datos, FIRMA_RTF))
                return "application/rtf";
            if (empiezaPor(datos, FIRMA_PDF))
                return "application/pdf";

            return "application/octet-stream";
        }
    }
}
