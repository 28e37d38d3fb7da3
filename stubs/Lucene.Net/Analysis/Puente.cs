// Bridge from the 3.0.3 analysis classes of this stand-in to Lucene.Net 4.8: a 4.8 analyzer whose
// tokenizer takes its terms from a 3.0.3 Analyzer.
extern alias L48;
using System.IO;
using Lucene.Net.Analysis.Tokenattributes;

namespace Lucene.Net.Analysis
{
    internal sealed class AnalizadorL48 : L48::Lucene.Net.Analysis.Analyzer
    {
        private readonly Analyzer analizador;

        public AnalizadorL48(Analyzer analizador) : base(PER_FIELD_REUSE_STRATEGY)
        {
            this.analizador = analizador;
        }

        protected override L48::Lucene.Net.Analysis.TokenStreamComponents CreateComponents(string fieldName, TextReader reader)
        {
            return new L48::Lucene.Net.Analysis.TokenStreamComponents(new TokenizadorL48(analizador, fieldName, reader));
        }

        public override int GetPositionIncrementGap(string fieldName)
        {
            return analizador.GetPositionIncrementGap(fieldName);
        }
    }

    internal sealed class TokenizadorL48 : L48::Lucene.Net.Analysis.Tokenizer
    {
        private readonly Analyzer analizador;
        private readonly string campo;
        private readonly L48::Lucene.Net.Analysis.TokenAttributes.ICharTermAttribute termino;
        private TokenStream flujo;
        private ITermAttribute terminoOrigen;

        public TokenizadorL48(Analyzer analizador, string campo, TextReader reader) : base(reader)
        {
            this.analizador = analizador;
            this.campo = campo;
            termino = AddAttribute<L48::Lucene.Net.Analysis.TokenAttributes.ICharTermAttribute>();
        }

        public override void Reset()
        {
            base.Reset();
            flujo = analizador.ReusableTokenStream(campo, m_input);
            flujo.Reset();
            terminoOrigen = flujo.AddAttribute<ITermAttribute>();
        }

        public override bool IncrementToken()
        {
            ClearAttributes();
            if (flujo == null || !flujo.IncrementToken()) return false;
            // Only the term text is copied: offsets, types and position increments of the 3.0.3
            // stream are dropped, so each token takes the next position, with no gaps as real
            // 3.0.3 filters can leave.
            termino.SetEmpty().Append(terminoOrigen.Term);
            return true;
        }

        public override void End()
        {
            base.End();
            if (flujo != null) flujo.End();
        }
    }
}
