using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.LLParser;
using Zenrolia.Robotics.Language.Models.Documents;

namespace Zenrolia.Robotics.Language.Models.Language.Grammars
{
    internal sealed class ValParseData : IValParseData, ILLParseData
    {
        private readonly ILLParseData m_parseData;
        private readonly ILexer m_lexer;

        /// <summary>
        /// Gets the errors.
        /// </summary>
        /// <value>
        /// The errors.
        /// </value>
        public IEnumerable<ValParseError> Errors => ((IParseErrorProvider)m_parseData).Errors.Select(o => new ValParseError(((IParseErrorProvider)m_parseData).Snapshot?.PositionRangeToTextRange(o.PositionRange) ?? default(ActiproSoftware.Text.TextRange), o.Description));

        IEnumerable<IParseError> IParseErrorProvider.Errors => ((IParseErrorProvider)m_parseData).Errors;

        /// <summary>
        /// Gets the parse snapshot.
        /// </summary>
        public Zenrolia.Robotics.Language.Models.Documents.ITextSnapshot Snapshot => new ActiproTextSnapshot(((IParseErrorProvider)m_parseData).Snapshot);
        /// <summary>
        /// Gets the text snapshot.
        /// </summary>
        ActiproSoftware.Text.ITextSnapshot IParseErrorProvider.Snapshot => ((IParseErrorProvider)m_parseData).Snapshot;

        /// <summary>Gets an <see cref="IAstNode">AST node</see> that describes the contents of a source code snapshot.</summary>
        /// <value>An <see cref="IAstNode">AST node</see> that describes the contents of a source code snapshot.</value>
        public IValAstNode Ast => m_parseData.Ast as IValAstNode;

        /// <summary>Gets an <see cref="IAstNode">AST node</see> that describes the contents of a source code snapshot.</summary>
        /// <value>An <see cref="IAstNode">AST node</see> that describes the contents of a source code snapshot.</value>
        IAstNode ILLParseData.Ast => m_parseData.Ast;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValParseData" /> class.
        /// </summary>
        /// <param name="parseData">The <see cref="T:ActiproSoftware.Text.Parsing.LLParser.ILLParseData" />.</param>
        /// <param name="lexer">The parser's lexer: it gives the tokens of a text parsed without a document.</param>
        public ValParseData(ILLParseData parseData, ILexer lexer = null)
        {
            m_parseData = parseData;
            m_lexer = lexer;
        }

        /// <summary>
        /// Gets the token text at offset. If current char is whitespace the snapshot is rolled back by one token.
        /// </summary>
        /// <param name="offset">The offset.</param>
        /// <returns></returns>
        public string GetTokenText(int offset)
        {
            var lSnapshot = ((IParseErrorProvider)m_parseData).Snapshot;
            var lReader = lSnapshot.GetReader(offset);
            if (lReader.Token == null && m_lexer != null)
            {
                // A text parsed without a document has a snapshot without a language, hence without tokens.
                var lTokens = m_lexer.Tokenize(lSnapshot.GetTextBufferReader());
                var lIndex = lTokens.ToList().FindIndex(t => t.StartOffset <= offset && offset < t.EndOffset);
                if (lIndex > 0 && lTokens[lIndex].StartOffset == offset && char.IsWhiteSpace(lSnapshot.Text[offset]))
                    lIndex--;
                return lIndex < 0 ? null : lSnapshot.GetSubstring(lTokens[lIndex].TextRange);
            }

            if (lReader.IsAtTokenStart && lReader.IsCharacterWhitespace)
                lReader.GoToPreviousWordStart();
            return lReader.TokenText;
        }
    }
}
