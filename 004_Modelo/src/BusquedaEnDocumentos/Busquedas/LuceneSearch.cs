/*
 * Runs queries against the on-disk Lucene index of one directory type. BuscarResultados searches
 * the contents field for a term as a prefix and returns the stored relative paths of the top hits;
 * BuscarDocumentoIndexado finds a document by its relative path and returns the date it was
 * indexed. Each call opens a fresh IndexSearcher and disposes it at the end, so commits made by
 * the indexer are seen on the next call. Queries are parsed with the same PathAnalyzer the indexer
 * uses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Modelo.BusquedaEnDocumentos.Auxiliar;
using Modelo.Configuracion;
using Version = Lucene.Net.Util.Version;

namespace Modelo.BusquedaEnDocumentos.Busquedas
{
    public class LuceneSearch : Search
    {
        private Query _query;
        private readonly Lucene.Net.Analysis.Analyzer _analyzer = new PathAnalyzer();
        private IndexSearcher _searcher;
        private readonly string _rutaIndice;
        public LuceneSearch(string instancia, int numEmpresa, ObtenerConfiguracion.tipoDirectorio tipoDirectorio) : base(instancia, numEmpresa, tipoDirectorio)
        {
            _rutaIndice = ObtenerConfiguracion.RutaIndices(Instancia, NumEmpresa, TipoDirectorio);
        }

        public override List<string> BuscarResultados(string clave, int hitsPerPage)
        {
            HitsPerPage = hitsPerPage;
            List<string> busqueda;
            try
            {
                // A missing or unreadable index directory gives null, and the search returns an
                // empty list.
                _searcher = CrearIndexSearcher(_rutaIndice);
                if (_searcher == null)
                    return new List<string>();
                var parser = new Lucene.Net.QueryParsers.QueryParser(Version.LUCENE_30, FileDocument.Content, _analyzer)
                {
                    AllowLeadingWildcard = true
                };
                // The term is escaped and given a trailing wildcard, so "contra" also matches
                // "contrato".
                _query = parser.Parse(ConvertirALucene(clave) + "*");
                busqueda = DoPagingSearch(HitsPerPage);
            }
            finally
            {
                // The searcher is disposed even when parsing throws; such exceptions reach the
                // caller.
                _searcher?.Dispose();
            }

            return busqueda;
        }

        internal override List<string> DoPagingSearch(int hitsPerPage)
        {
            var result = new List<string>();
            // Up to five times the page size is collected, but only the first hitsPerPage are
            // read: with hitsPerPage 10 and 3 total hits, end is 3 and three paths are returned.
            TopScoreDocCollector collector = TopScoreDocCollector.Create(5 * hitsPerPage, false);
            _searcher.Search(_query, collector);
            ScoreDoc[] hits = collector.TopDocs().ScoreDocs;

            int numTotalHits = collector.TotalHits;

            var start = 0;
            var end = Math.Min(numTotalHits, hitsPerPage);

            for (var i = start; i < end; i++)
            {
                Document doc = _searcher.Doc(hits[i].Doc);
                string rutaArchivo = doc.Get(FileDocument.Path);
                // Hits without a stored path field are skipped.
                if (rutaArchivo != null) result.Add(rutaArchivo);
            }
            return result;
        }

        public override DateTime BuscarDocumentoIndexado(string documento, int hitsPerPage)
        {
            HitsPerPage = hitsPerPage;
            DateTime concurr;
            try
            {
                _searcher = CrearIndexSearcher(_rutaIndice);
                if (_searcher == null)
                    return new DateTime(1900, 1, 1);
                var parser = new Lucene.Net.QueryParsers.QueryParser(Version.LUCENE_30, FileDocument.Metadatos, _analyzer);
                // The path is escaped and quoted as a phrase, so its tokens, split and lowercased
                // by PathAnalyzer, must appear in order in rutaDocumento.
                var expresion = $@"{FileDocument.Metadatos}:""{ConvertirALucene(documento)}""";
                _query = parser.Parse(expresion);
                concurr = DoDateTimeSearch(HitsPerPage);
            }
            catch (System.Exception)
            {
                // Any query failure returns DateTime.MinValue, which makes the caller treat the
                // document as needing indexing.
                return default(DateTime);
            }
            finally
            {
                _searcher?.Dispose();
            }

            return concurr;
        }

        private DateTime DoDateTimeSearch(int hitsPerPage)
        {
            // 1900-01-01 is returned when nothing matches; the first hit whose stored date parses
            // is returned.
            var result = new DateTime(1900, 1, 1);
            TopScoreDocCollector collector = TopScoreDocCollector.Create(hitsPerPage, false);
            _searcher.Search(_query, collector);
            var hits = collector.TopDocs().ScoreDocs;

            int numTotalHits = collector.TotalHits;

            var start = 0;
            var end = Math.Min(numTotalHits, hitsPerPage);

            // get specific number of hits.
            for (var i = start; i < end; i++)
            {
                Document doc = _searcher.Doc(hits[i].Doc);
                var fecha = doc.Get(FileDocument.IndexDate);
                // TryParse uses the current culture, the same one FileDocument uses when storing
                // the date; a failed parse sets result to DateTime.MinValue before the next hit.
                if (DateTime.TryParse(fecha, out result)) return result;
            }
            return result;
        }

        private IndexSearcher CrearIndexSearcher(string pathIndex)
        {
            try
            {
                var di = new DirectoryInfo(pathIndex);
                if (!di.Exists) return null;
    
                // The true argument opens the index read-only.
                var searcher = new IndexSearcher(Lucene.Net.Store.FSDirectory.Open(new DirectoryInfo(pathIndex)), true);
                return searcher;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        private static string ConvertirALucene(string texto)
        {
            // Each Lucene special sequence gets a backslash in front, the backslash itself first
            // so the ones added later are not doubled; "a:b(1)" becomes "a\:b\(1\)".
            var caracteresEspeciales = "\\,+,-,&&,||,!,(,),{,},[,],^,\",~,*,?,:,/".Split(',');
            return caracteresEspeciales.Aggregate(texto, (actual, escape) => actual.Replace(escape, $@"\{escape}"));
        }
    }

    /// <summary>
    /// Base for searchers: holds the instance, company and directory type a searcher is bound to,
    /// plus the hit count of its last call.
    /// </summary>
    public abstract class Search
    {
        protected string Instancia;
        protected int NumEmpresa;
        protected int HitsPerPage;
        protected string NormsField;
        protected ObtenerConfiguracion.tipoDirectorio TipoDirectorio;

        public abstract List<string> BuscarResultados(string clave, int hitsPerPage);
        public abstract DateTime BuscarDocumentoIndexado(string clave, int hitsPerPage);

        internal abstract List<string> DoPagingSearch(int hitsPerPage);

        protected Search(string instancia, int numEmpresa, ObtenerConfiguracion.tipoDirectorio tipoDirectorio)
        {
            NumEmpresa = numEmpresa;
            Instancia = instancia;
            TipoDirectorio = tipoDirectorio;
        }
    }
}
