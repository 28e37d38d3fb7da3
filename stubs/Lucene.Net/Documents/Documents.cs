// Stand-in for Lucene.Net 3.0.3's Lucene.Net.Documents (Document, Field): they build Lucene.Net 4.8
// documents and fields.
extern alias L48;
using System.IO;

namespace Lucene.Net.Documents
{
    public sealed class Document
    {
        internal readonly L48::Lucene.Net.Documents.Document documento;

        public Document()
        {
            documento = new L48::Lucene.Net.Documents.Document();
        }

        internal Document(L48::Lucene.Net.Documents.Document documento)
        {
            this.documento = documento;
        }

        public void Add(Field field)
        {
            documento.Add(field.campo);
        }

        public string Get(string name)
        {
            return documento.Get(name);
        }
    }

    public sealed class Field
    {
        public enum Store
        {
            YES,
            NO
        }

        public enum Index
        {
            NO,
            ANALYZED,
            NOT_ANALYZED,
            NOT_ANALYZED_NO_NORMS,
            ANALYZED_NO_NORMS
        }

        internal readonly L48::Lucene.Net.Documents.Field campo;

        public Field(string name, string value, Store store, Index index)
        {
            L48::Lucene.Net.Documents.FieldType tipo = new L48::Lucene.Net.Documents.FieldType();
            tipo.IsStored = store == Store.YES;
            tipo.IsIndexed = index != Index.NO;
            tipo.IsTokenized = index == Index.ANALYZED || index == Index.ANALYZED_NO_NORMS;
            tipo.OmitNorms = index == Index.NOT_ANALYZED_NO_NORMS || index == Index.ANALYZED_NO_NORMS;
            tipo.Freeze();
            campo = new L48::Lucene.Net.Documents.Field(name, value, tipo);
        }

        public Field(string name, TextReader reader)
        {
            campo = new L48::Lucene.Net.Documents.TextField(name, reader);
        }

        public string Name
        {
            get { return campo.Name; }
        }

        public string StringValue
        {
            get { return campo.GetStringValue(); }
        }
    }
}
