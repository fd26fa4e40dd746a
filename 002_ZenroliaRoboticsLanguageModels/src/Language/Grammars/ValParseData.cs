using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.LLParser;
using Zenrolia.Robotics.Language.Models.Documents;

namespace Zenrolia.Robotics.Language.Models.Language.Grammars
{
    internal sealed class ValParseData : IValParseData, ILLParseData
    {
        private readonly ILLParseData m_parseData;

        /// <summary>
        /// Gets the errors.
        /// </summary>
        /// <value>
        /// The errors.
        /// </value>
        public IEnumerable<ValParseError> Errors => ((IParseErrorProvider)m_parseData).Errors.Select(o => new ValParseError(((IParseErrorProvider)m_parseData).Snapshot.PositionRangeToTextRange(o.PositionRange), o.Description));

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
        public ValParseData(ILLParseData parseData)
        {
            m_parseData = parseData;
        }

        /// <summary>
        /// Gets the token text at offset. If current char is whitespace the snapshot is rolled back by one token.
        /// </summary>
        /// <param name="offset">The offset.</param>
        /// <returns></returns>
        public string GetTokenText(int offset)
        {
            var lReader = ((IParseErrorProvider)m_parseData).Snapshot.GetReader(offset);

            if (lReader.IsAtTokenStart && lReader.IsCharacterWhitespace)
                lReader.GoToPreviousWordStart();
            return lReader.TokenText;
        }
    }
}
