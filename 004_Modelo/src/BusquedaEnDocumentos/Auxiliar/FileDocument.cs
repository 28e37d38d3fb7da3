using System;
using System.Globalization;
using System.IO;
using Lucene.Net.Documents;
using Field = Lucene.Net.Documents.Field;

namespace Modelo.BusquedaEnDocumentos.Auxiliar
{
    public class FileDocument
    {
        /// <summary>
        /// Field names are shared by the indexer and the searcher. Changing one makes existing
        /// indexes unreadable to queries.
        /// </summary>
        public static string Content = "contents";
        public static string Metadatos = "rutaDocumento";
        public static string Path = "path";
        public static string IndexDate = "indexDate";

        /// <summary>
        /// Makes a document for a File.
		/// </summary>
		/// <param name="instancia">instancia de base de datos.</param>
        /// <param name="f">The File for which to make the document.</param>
        /// <param name="ruta"></param>
        /// <returns>The new Document.</returns>
        public static Document Document(string instancia, FileInfo f, string ruta)
        {
            // make a new, empty document
            var doc = new Document();
            // Add the path of the file as a field named "path".  Use a
            // field that is indexed (i.e. searchable), but don't tokenize 
            // the field into separate words:
            doc.Add(new Field(Path, ReaderFile.ObtenerNombreDocumento(instancia, f.FullName), Field.Store.YES, Field.Index.NOT_ANALYZED));

            // Add the indexing date as a field named "indexDate".
            // Do this as a field that is both indexed (i.e. searchable), NOT_ANALYZED and stored,
            // so it can be compared with the file's last modification date.
            doc.Add(new Field(IndexDate, DateTime.Now.ToString(CultureInfo.CurrentCulture), Field.Store.YES, Field.Index.NOT_ANALYZED));

            // Add the path of the file as a field named "rutaDocumento".  
            // Use a field that is indexed (i.e. searchable),and is tokenized. 
            doc.Add(new Field(Metadatos, ruta, Field.Store.YES, Field.Index.ANALYZED));

            // Add the contents of the file to a field named "contents".  Specify a Reader,
            // so that the text of the file is tokenized and  indexed, but not stored.
            doc.Add(new Field(Content, ReaderFile.FileToStreamReader(f)));
            // The content reader is consumed when the document is added to the writer.
            return doc;
        }
    }
}
