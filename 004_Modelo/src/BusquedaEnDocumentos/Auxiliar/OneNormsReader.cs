/*
 * Wraps an index reader so that the norms requested for any field are the norms of the single
 * field given to the constructor.
 */
using Lucene.Net.Index;

namespace Modelo.BusquedaEnDocumentos.Auxiliar
{
    public class OneNormsReader : FilterIndexReader
    {
        private readonly string _field;

        public OneNormsReader(IndexReader inRenamed, string field) : base(inRenamed){
            _field = field;
        }

        public override byte[] Norms(string field)
        {
            return in_Renamed.Norms(_field);
        }
    }
}
