// Stand-in for Lucene.Net 3.0.3's Lucene.Net.Search (Query, IndexSearcher, Collector, Scorer,
// TopScoreDocCollector, TopDocs, ScoreDoc): searching is handed on to Lucene.Net 4.8.
extern alias L48;
using System;
using System.Linq;
using Lucene.Net.Documents;
using Lucene.Net.Index;

namespace Lucene.Net.Search
{
    public class Query
    {
        internal readonly L48::Lucene.Net.Search.Query consulta;

        internal Query(L48::Lucene.Net.Search.Query consulta)
        {
            this.consulta = consulta;
        }

        public override string ToString()
        {
            return consulta.ToString();
        }
    }

    public class ScoreDoc
    {
        public ScoreDoc(int doc, float score)
        {
            Doc = doc;
            Score = score;
        }

        public int Doc { get; set; }

        public float Score { get; set; }
    }

    public class TopDocs
    {
        public TopDocs(int totalHits, ScoreDoc[] scoreDocs)
        {
            TotalHits = totalHits;
            ScoreDocs = scoreDocs;
        }

        public int TotalHits { get; set; }

        public ScoreDoc[] ScoreDocs { get; set; }
    }

    public abstract class Scorer
    {
        public abstract float Score();
    }

    internal sealed class ScorerL48 : Scorer
    {
        private readonly L48::Lucene.Net.Search.Scorer scorer;

        public ScorerL48(L48::Lucene.Net.Search.Scorer scorer)
        {
            this.scorer = scorer;
        }

        public override float Score()
        {
            return scorer.GetScore();
        }
    }

    public abstract class Collector
    {
        public abstract void SetScorer(Scorer scorer);

        public abstract void Collect(int doc);

        public abstract void SetNextReader(IndexReader reader, int docBase);

        public abstract bool AcceptsDocsOutOfOrder { get; }

        internal virtual L48::Lucene.Net.Search.ICollector ColectorL48()
        {
            return new Adaptador(this);
        }

        private sealed class Adaptador : L48::Lucene.Net.Search.ICollector
        {
            private readonly Collector colector;

            public Adaptador(Collector colector)
            {
                this.colector = colector;
            }

            public void SetScorer(L48::Lucene.Net.Search.Scorer scorer)
            {
                colector.SetScorer(new ScorerL48(scorer));
            }

            public void Collect(int doc)
            {
                colector.Collect(doc);
            }

            public void SetNextReader(L48::Lucene.Net.Index.AtomicReaderContext context)
            {
                colector.SetNextReader(new LectorL48(context.Reader), context.DocBase);
            }

            public bool AcceptsDocsOutOfOrder
            {
                get { return colector.AcceptsDocsOutOfOrder; }
            }
        }
    }

    public abstract class TopDocsCollector : Collector
    {
        public abstract int TotalHits { get; }

        public abstract TopDocs TopDocs();
    }

    public abstract class TopScoreDocCollector : TopDocsCollector
    {
        public static TopScoreDocCollector Create(int numHits, bool docsScoredInOrder)
        {
            return new ColectorL48Envuelto(L48::Lucene.Net.Search.TopScoreDocCollector.Create(numHits, docsScoredInOrder));
        }

        private sealed class ColectorL48Envuelto : TopScoreDocCollector
        {
            private readonly L48::Lucene.Net.Search.TopScoreDocCollector colector;

            public ColectorL48Envuelto(L48::Lucene.Net.Search.TopScoreDocCollector colector)
            {
                this.colector = colector;
            }

            internal override L48::Lucene.Net.Search.ICollector ColectorL48()
            {
                return colector;
            }

            public override int TotalHits
            {
                get { return colector.TotalHits; }
            }

            public override TopDocs TopDocs()
            {
                L48::Lucene.Net.Search.TopDocs docs = colector.GetTopDocs();
                return new TopDocs(docs.TotalHits, docs.ScoreDocs.Select(x => new ScoreDoc(x.Doc, x.Score)).ToArray());
            }

            /// <summary>
            /// Only IndexSearcher.Search and TopDocs can use this collector; calling SetScorer,
            /// Collect or SetNextReader directly throws NotSupportedException, where a Lucene.Net
            /// 3.0.3 TopScoreDocCollector gathers the hits.
            /// </summary>
            public override void SetScorer(Scorer scorer)
            {
                throw new NotSupportedException();
            }

            public override void Collect(int doc)
            {
                throw new NotSupportedException();
            }

            public override void SetNextReader(IndexReader reader, int docBase)
            {
                throw new NotSupportedException();
            }

            public override bool AcceptsDocsOutOfOrder
            {
                get { return colector.AcceptsDocsOutOfOrder; }
            }
        }
    }

    public class IndexSearcher : IDisposable
    {
        private readonly IndexReader lector;
        private readonly L48::Lucene.Net.Search.IndexSearcher buscador;
        private readonly bool cerrarLector;

        public IndexSearcher(IndexReader r)
        {
            lector = r;
            buscador = new L48::Lucene.Net.Search.IndexSearcher(r.Lector);
        }

        // Opens its own reader, which it closes on Dispose.
        public IndexSearcher(Lucene.Net.Store.Directory path, bool readOnly) : this(IndexReader.Open(path, readOnly))
        {
            cerrarLector = true;
        }

        public virtual IndexReader IndexReader
        {
            get { return lector; }
        }

        public virtual void Search(Query query, Collector results)
        {
            buscador.Search(query.consulta, results.ColectorL48());
        }

        public virtual TopDocs Search(Query query, int n)
        {
            L48::Lucene.Net.Search.TopDocs docs = buscador.Search(query.consulta, n);
            return new TopDocs(docs.TotalHits, docs.ScoreDocs.Select(x => new ScoreDoc(x.Doc, x.Score)).ToArray());
        }

        public virtual Document Doc(int i)
        {
            return new Document(buscador.Doc(i));
        }

        public void Close()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
            if (cerrarLector) lector.Dispose();
        }
    }
}
