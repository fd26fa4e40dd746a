using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Parsing.LLParser.Implementation;
using Token = Zenrolia.Robotics.Language.Models.Language.ValTokenId;

namespace Zenrolia.Robotics.Language.Models.Language.Grammars
{
    public sealed class ValTokenReader : MergableTokenReader
    {
        public ValTokenReader(ActiproSoftware.Text.ITextBufferReader reader, ActiproSoftware.Text.Lexing.IMergableLexer rootLexer) : base(reader, rootLexer)
        {
        }

        protected override ActiproSoftware.Text.Lexing.IToken GetNextToken()
        {
            var result = base.GetNextToken();
            while(result != null)
            {
                if(result.Id == (int)Token.TabCharacter)
                    result = base.GetNextToken();
                else
                    return result;
            }
            return result;
        }
    }
}
