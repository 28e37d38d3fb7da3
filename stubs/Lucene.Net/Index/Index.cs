// Stand-in for Lucene.Net 3.0.3's Lucene.Net.Index (IndexWriter, IndexReader, FilterIndexReader):
// they hand on to Lucene.Net 4.8's IndexWriter and DirectoryReader.
extern alias L48;
using System;
using Lucene.Net.Analysis;
using Lucene.Net.Documents;

namespace Lucene.Net.Index
{
    public class IndexWriter : IDisposable
    {
        public sealed class MaxFieldLength
        {
            public static readonly MaxFieldLength UNLIMITED = new MaxFieldLength(int.MaxValue);
            public static readonly MaxFieldLength LIMITED = new MaxFieldLength(10000);

            public MaxFieldLength(int limit)
            {
                Limit = limit;
            }

            public int Limit { get; private set; }
        }

        private readonly L48::Lucene.Net.Index.IndexWriter escritor;

        /// <summary>
        /// mfl is ignored, so no field is cut short; Lucene.Net 3.0.3 indexes at most Limit terms
        /// of each field, 10000 with LIMITED.
        /// </summary>
        public IndexWriter(Lucene.Net.Store.Directory d, Analyzer a, bool create, MaxFieldLength mfl)
        {
            L48::Lucene.Net.Index.IndexWriterConfig config = new L48::Lucene.Net.Index.IndexWriterConfig(L48::Lucene.Net.Util.LuceneVersion.LUCENE_48, new AnalizadorL48(a));
            config.OpenMode = create ? L48::Lucene.Net.Index.OpenMode.CREATE : L48::Lucene.Net.Index.OpenMode.APPEND;
            escritor = new L48::Lucene.Net.Index.IndexWriter(d.directorio, config);
        }

        public virtual void AddDocument(Document doc)
        {
            escritor.AddDocument(doc.documento);
        }

        public virtual void Optimize()
        {
            escritor.ForceMerge(1);
        }

        public void Commit()
        {
            escritor.Commit();
        }

        public virtual void Dispose()
        {
            escritor.Dispose();
        }
    }

    public abstract class IndexReader : IDisposable
    {
        internal abstract L48::Lucene.Net.Index.IndexReader Lector { get; }

        /// <summary>
        /// readOnly is ignored and the reader is always read-only; in Lucene.Net 3.0.3, false gives
        /// a reader that can delete documents.
        /// </summary>
        public static IndexReader Open(Lucene.Net.Store.Directory directory, bool readOnly)
        {
            return new LectorL48(L48::Lucene.Net.Index.DirectoryReader.Open(directory.directorio));
        }

        public virtual int MaxDoc
        {
            get { return Lector.MaxDoc; }
        }

        public virtual int NumDocs()
        {
            return Lector.NumDocs;
        }

        public virtual Document Document(int n)
        {
            return new Document(Lector.Document(n));
        }

        public virtual byte[] Norms(string field)
        {
            L48::Lucene.Net.Index.NumericDocValues normas = L48::Lucene.Net.Index.MultiDocValues.GetNormValues(Lector, field);
            if (normas == null) return null;
            byte[] retVal = new byte[Lector.MaxDoc];
            for (int i = 0; i < retVal.Length; i++) retVal[i] = (byte)normas.Get(i);
            return retVal;
        }

        public void Close()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
            Lector.Dispose();
        }
    }

    internal sealed class LectorL48 : IndexReader
    {
        private readonly L48::Lucene.Net.Index.IndexReader lector;

        public LectorL48(L48::Lucene.Net.Index.IndexReader lector)
        {
            this.lector = lector;
        }

        internal override L48::Lucene.Net.Index.IndexReader Lector
        {
            get { return lector; }
        }
    }

    public class FilterIndexReader : IndexReader
    {
        protected internal IndexReader in_Renamed;

        public FilterIndexReader(IndexReader @in)
        {
            in_Renamed = @in;
        }

        internal override L48::Lucene.Net.Index.IndexReader Lector
        {
            get { return in_Renamed.Lector; }
        }

        public override int MaxDoc
        {
            get { return in_Renamed.MaxDoc; }
        }

        public override Document Document(int n)
        {
            return in_Renamed.Document(n);
        }

        public override byte[] Norms(string field)
        {
            return in_Renamed.Norms(field);
        }

        public override void Dispose()
        {
            in_Renamed.Dispose();
        }
    }
}
