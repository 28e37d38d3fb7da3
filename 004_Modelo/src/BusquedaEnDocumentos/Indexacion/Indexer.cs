/*
 * Abstract base for file and directory indexers; the constructor stores an instance string and a
 * company number that subclasses read through the protected fields.
 */
using Lucene.Net.Documents;
using Lucene.Net.Index;
using System.Web;
using System.IO;

namespace Modelo.BusquedaEnDocumentos.Indexacion
{
    public abstract class Indexer
    {
        protected string Instancia;
        protected int NumEmpresa;

        public abstract void IndexDocsWithCommitChange(FileInfo file, string rutaPrograma);


        /// <summary>
        /// Being internal abstract, these can only be overridden by subclasses in the same
        /// assembly.
        /// </summary>
        internal abstract void IndexDirectory(DirectoryInfo directory);
        internal abstract void IndexDocs(FileInfo file, string rutaPrograma = "");



        protected Indexer(string instancia, int numEmpresa)
        {
            this.Instancia = instancia;
            this.NumEmpresa = numEmpresa;
        }


       
    }
}
