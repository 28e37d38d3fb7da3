using Modelo.Configuracion;
using Modelo.Documentos.Office;
using Modelo.Documentos.PDF;
using System.IO;
using System.Text;

namespace Modelo.BusquedaEnDocumentos.Auxiliar
{
    public class ReaderFile
    {
        /// <summary>
        /// Método para devolver StreamRaeder para un tipo de fichero
        /// </summary>
        /// <param name="f">Fichero del que se extrae el texto</param>
        /// <returns></returns>
        public static StreamReader FileToStreamReader(FileInfo f)
        {
            string cuerpoTexto;
            // Only PDF gets its own extractor; every other extension is read as a Word document.
            switch (f.Extension.ToUpper())
            {
                case ".PDF":
                    cuerpoTexto = PDFAux.ExtractTextFromPdf(f.FullName);
                    break;
                default:
                    cuerpoTexto = WordAux.ExtractTextFromWord(f.FullName);
                    break;
            }
            // The text is encoded as UTF-8, which the StreamReader then decodes
            // with its own default encoding.
            var byteArray = Encoding.UTF8.GetBytes(cuerpoTexto);
            var stream = new MemoryStream(byteArray);
            var streamReader = new StreamReader(stream);
            return streamReader;
        }

        public static string ObtenerNombreDocumento(string instancia, string nombre)
        {
            var raiz = ObtenerConfiguracion.DirectorioPlanJuridico(instancia);
            // Removes every occurrence of the root path, not only a leading one.
            return nombre.Replace(raiz, "");
        }
    }
}
