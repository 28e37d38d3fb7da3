/*
 * Writes documents to the on-disk Lucene index of one directory type. IndexDocsWithCommitChange
 * opens a writer, adds one file as a document built by FileDocument, merges and commits, then
 * closes the writer; IndexDirectory and IndexDocs work through the same _writer field and need it
 * already open.
 */
using System;
using System.IO;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Index;
using Lucene.Net.Store;
using Modelo.BusquedaEnDocumentos.Auxiliar;
using Modelo.Configuracion;
using Modelo.Logs;
using Version = Lucene.Net.Util.Version;

namespace Modelo.BusquedaEnDocumentos.Indexacion
{
    public class LuceneIndexer : Indexer
    {
        private IndexWriter _writer;
        private readonly string _rutaIndice;
        private readonly Lucene.Net.Analysis.Analyzer _analyzer = new PathAnalyzer();
        public LuceneIndexer(string instancia, int numEmpresa, ObtenerConfiguracion.tipoDirectorio tipo) : base(instancia, numEmpresa)
        {
            _rutaIndice = ObtenerConfiguracion.RutaIndices(Instancia, NumEmpresa, tipo);
        }

        /// <summary>
        /// Indexates the file and writes itss index
		/// </summary>
		/// <param name="file">File to be indexed</param>
		/// <param name="ruta">Full path name to be shown in this file (need as identifier)</param>
        public override void IndexDocsWithCommitChange(FileInfo file, string ruta)
        {
            try
            {
                // The create flag is true only when the index folder does not exist yet, so an
                // existing index is appended to rather than replaced.
                using (_writer = new IndexWriter(FSDirectory.Open(_rutaIndice), _analyzer, !new DirectoryInfo(_rutaIndice).Exists, IndexWriter.MaxFieldLength.UNLIMITED))
                {
                    IndexDocs(file, ruta);
                    _writer.Optimize();
                    _writer.Commit();
                }
            }
            catch (IOException ioe)
            {
                // Only IOException is logged here; other exceptions reach the caller.
                LogManager.RecordError($@"Error no controlado al indexar documentos: {ioe.Message}");
            }
        }

        internal override void IndexDirectory(DirectoryInfo directory)
        {
            // Subfolders are indexed first, with a merge and commit after each, then this folder's
            // files, which get an empty rutaDocumento.
            foreach (var dir in directory.GetDirectories())
            {
                IndexDirectory(dir);
                _writer.Optimize();
                _writer.Commit();
            }
            foreach (var f in directory.GetFiles()) IndexDocs(f);
        }
        internal override void IndexDocs(FileInfo file, string ruta = "")
        {
            try
            {
                // Every exception while reading or adding the file is caught, so an unreadable
                // file is left out of the index and nothing is logged.
                _writer.AddDocument(FileDocument.Document(Instancia, file, ruta));
            }
            catch (FileNotFoundException) { }
            catch (UnauthorizedAccessException) { }
            catch (IOException) { }
            catch (Exception) { }
        }
    }
}
