/*
 * Analyzer shared by the indexer and the searcher: text is split at backslashes, slashes, dots and
 * whitespace, and each token is lowercased, so "Clientes\Perez.docx" gives clientes, perez and
 * docx.
 */
using System.IO;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Tokenattributes;
using Lucene.Net.Util;

namespace Modelo.BusquedaEnDocumentos.Auxiliar
{
    public class PathAnalyzer : Analyzer
    {
        public override TokenStream TokenStream(string fieldName, TextReader reader)
        {
            return new LowerCaseFilter(new PathTokenizer(reader));
        }
        public override TokenStream ReusableTokenStream(string fieldName, TextReader reader)
        {
            // The tokenizer kept from the previous call is reset onto the new reader instead of
            // being rebuilt; only the lowercase filter is created anew on each call.
            var tokenizer = (Tokenizer)PreviousTokenStream;
            if (tokenizer == null)
            {
                tokenizer = new PathTokenizer(reader);
                PreviousTokenStream = tokenizer;
            }
            else
                tokenizer.Reset(reader);
            return new LowerCaseFilter(tokenizer);
        }
    }

    public class PathTokenizer : CharTokenizer
    {
        public PathTokenizer(TextReader @in)
            : base(@in)
        {
        }
        public PathTokenizer(AttributeSource source, TextReader @in)
            : base(source, @in)
        {
        }

        public PathTokenizer(AttributeSource.AttributeFactory factory, TextReader @in)
            : base(factory, @in)
        {
        }

        /// <summary>
        /// Any character other than these four separators and whitespace is kept inside the current
        /// token.
        /// </summary>
        protected override bool IsTokenChar(char c)
        {
            return c != '\\' && !char.IsWhiteSpace(c) && c != '/' && c != '.';
        }
    }
}
