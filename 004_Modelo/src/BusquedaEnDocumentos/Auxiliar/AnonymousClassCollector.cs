/*
 * Lucene collector that prints each matching document number and its score to the console; the
 * searcher supplies the scorer and the segment's document base before calling Collect.
 */
using Lucene.Net.Index;
using Lucene.Net.Search;

namespace Modelo.BusquedaEnDocumentos.Auxiliar
{
    public class AnonymousClassCollector : Collector
    {
        private Scorer _scorer;
        private int _docBase;
        public override void Collect(int doc)
        {
            System.Console.Out.WriteLine("doc=" + doc + _docBase + " score=" + _scorer.Score());
        }
        public override bool AcceptsDocsOutOfOrder => true;
        public override void SetNextReader(IndexReader reader, int docBase)
        {
            _docBase = docBase;
        }
        public override void SetScorer(Scorer scorer)
        {
            _scorer = scorer;
        }
    }
}
