// Stand-in for Lucene.Net 3.0.3's text analysis (Lucene.Net.Analysis: TokenStream, Tokenizer,
// CharTokenizer, TokenFilter, LowerCaseFilter, Analyzer; Tokenattributes.ITermAttribute;
// Standard.StandardAnalyzer), written on 3.0.3's classes since the parts subclass them.
using System;
using System.IO;
using Lucene.Net.Analysis.Tokenattributes;
using Lucene.Net.Util;

namespace Lucene.Net.Analysis
{
    public abstract class TokenStream : AttributeSource, IDisposable
    {
        protected TokenStream()
        {
        }

        protected TokenStream(AttributeSource input) : base(input)
        {
        }

        protected TokenStream(AttributeFactory factory) : base(factory)
        {
        }

        public abstract bool IncrementToken();

        public virtual void End()
        {
        }

        public virtual void Reset()
        {
        }

        public void Close()
        {
            Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected abstract void Dispose(bool disposing);
    }

    public abstract class Tokenizer : TokenStream
    {
        protected TextReader input;

        protected Tokenizer()
        {
        }

        protected Tokenizer(TextReader input)
        {
            this.input = input;
        }

        protected Tokenizer(AttributeFactory factory) : base(factory)
        {
        }

        protected Tokenizer(AttributeFactory factory, TextReader input) : base(factory)
        {
            this.input = input;
        }

        protected Tokenizer(AttributeSource source) : base(source)
        {
        }

        protected Tokenizer(AttributeSource source, TextReader input) : base(source)
        {
            this.input = input;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && input != null) input.Dispose();
            input = null;
        }

        public virtual void Reset(TextReader input)
        {
            this.input = input;
        }
    }

    public abstract class CharTokenizer : Tokenizer
    {
        private const int MAX_WORD_LEN = 255;
        /// <summary>
        /// Only the term attribute is kept; the library's CharTokenizer also records each token's
        /// start and end in an offset attribute and sets the final offset in End.
        /// </summary>
        private ITermAttribute termAtt;

        protected CharTokenizer(TextReader input) : base(input)
        {
            termAtt = AddAttribute<ITermAttribute>();
        }

        protected CharTokenizer(AttributeSource source, TextReader input) : base(source, input)
        {
            termAtt = AddAttribute<ITermAttribute>();
        }

        protected CharTokenizer(AttributeFactory factory, TextReader input) : base(factory, input)
        {
            termAtt = AddAttribute<ITermAttribute>();
        }

        protected abstract bool IsTokenChar(char c);

        protected virtual char Normalize(char c)
        {
            return c;
        }

        public override bool IncrementToken()
        {
            ClearAttributes();
            System.Text.StringBuilder buffer = new System.Text.StringBuilder();
            while (true)
            {
                int leido = input == null ? -1 : input.Read();
                if (leido == -1)
                {
                    break;
                }
                char c = (char)leido;
                if (IsTokenChar(c))
                {
                    buffer.Append(Normalize(c));
                    if (buffer.Length == MAX_WORD_LEN) break;
                }
                else if (buffer.Length > 0)
                {
                    break;
                }
            }
            if (buffer.Length == 0) return false;
            termAtt.SetTermBuffer(buffer.ToString());
            return true;
        }

        public override void Reset(TextReader input)
        {
            base.Reset(input);
            ClearAttributes();
        }
    }

    public abstract class TokenFilter : TokenStream
    {
        protected TokenStream input;

        protected TokenFilter(TokenStream input) : base(input)
        {
            this.input = input;
        }

        public override void End()
        {
            input.End();
        }

        public override void Reset()
        {
            input.Reset();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) input.Dispose();
        }
    }

    public sealed class LowerCaseFilter : TokenFilter
    {
        private ITermAttribute termAtt;

        public LowerCaseFilter(TokenStream @in) : base(@in)
        {
            termAtt = AddAttribute<ITermAttribute>();
        }

        public override bool IncrementToken()
        {
            if (!input.IncrementToken()) return false;
            termAtt.SetTermBuffer(termAtt.Term.ToLowerInvariant());
            return true;
        }
    }

    public abstract class Analyzer : IDisposable
    {
        [ThreadStatic]
        private static System.Collections.Generic.Dictionary<Analyzer, object> previas;

        public abstract TokenStream TokenStream(string fieldName, TextReader reader);

        public virtual TokenStream ReusableTokenStream(string fieldName, TextReader reader)
        {
            return TokenStream(fieldName, reader);
        }

        protected internal virtual object PreviousTokenStream
        {
            get
            {
                object valor = null;
                if (previas != null) previas.TryGetValue(this, out valor);
                return valor;
            }
            set
            {
                if (previas == null) previas = new System.Collections.Generic.Dictionary<Analyzer, object>();
                previas[this] = value;
            }
        }

        public virtual int GetPositionIncrementGap(string fieldName)
        {
            return 0;
        }

        public void Close()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
            if (previas != null) previas.Remove(this);
        }
    }
}

namespace Lucene.Net.Analysis.Tokenattributes
{
    public interface ITermAttribute : IAttribute
    {
        string Term { get; }

        void SetTermBuffer(string buffer);

        int TermLength();
    }

    public class TermAttribute : Lucene.Net.Util.Attribute, ITermAttribute
    {
        private string term = "";

        public string Term
        {
            get { return term; }
        }

        public void SetTermBuffer(string buffer)
        {
            term = buffer ?? "";
        }

        public int TermLength()
        {
            return term.Length;
        }

        public override void Clear()
        {
            term = "";
        }
    }
}

namespace Lucene.Net.Analysis.Standard
{
    public class StandardAnalyzer : Analyzer
    {
        public StandardAnalyzer(Lucene.Net.Util.Version matchVersion)
        {
        }

        private sealed class LetterOrDigitTokenizer : CharTokenizer
        {
            public LetterOrDigitTokenizer(TextReader input) : base(input)
            {
            }

            protected override bool IsTokenChar(char c)
            {
                return char.IsLetterOrDigit(c);
            }
        }

        public override TokenStream TokenStream(string fieldName, TextReader reader)
        {
            // This stub splits on anything that is not a letter or digit and lowercases, ignoring
            // matchVersion; the library's StandardAnalyzer uses the grammar-based
            // StandardTokenizer with StandardFilter and also removes English stop words, so words
            // such as "the" stay in the stream here.
            return new LowerCaseFilter(new LetterOrDigitTokenizer(reader));
        }
    }
}
