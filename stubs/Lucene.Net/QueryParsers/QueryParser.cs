// Stand-in for Lucene.Net 3.0.3's Lucene.Net.QueryParsers.QueryParser: parsing is handed on to
// Lucene.Net 4.8's classic query parser.
extern alias L48;
using Lucene.Net.Analysis;
using Lucene.Net.Search;
using Version = Lucene.Net.Util.Version;

namespace Lucene.Net.QueryParsers
{
    public class QueryParser
    {
        private readonly L48::Lucene.Net.QueryParsers.Classic.QueryParser parser;

        /// <summary>
        /// matchVersion is ignored.
        /// </summary>
        public QueryParser(Version matchVersion, string f, Analyzer a)
        {
            parser = new L48::Lucene.Net.QueryParsers.Classic.QueryParser(L48::Lucene.Net.Util.LuceneVersion.LUCENE_48, f, new AnalizadorL48(a));
        }

        public virtual bool AllowLeadingWildcard
        {
            get { return parser.AllowLeadingWildcard; }
            set { parser.AllowLeadingWildcard = value; }
        }

        /// <summary>
        /// Syntax errors throw Lucene.Net 4.8's ParseException, not the 3.0.3 ParseException type.
        /// </summary>
        public virtual Query Parse(string query)
        {
            return new Query(parser.Parse(query));
        }
    }
}
