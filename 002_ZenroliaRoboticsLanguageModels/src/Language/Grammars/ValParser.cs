/*
 * Parses Val source with Actipro's LL parser framework. A ValGrammar, chosen by its root
 * nonterminal, supplies the rules. The one lexer held by the parser feeds tokens through
 * ValTokenReader, and the resulting LL parse data is wrapped in ValParseData together with that
 * same lexer. ParseExpression parses a standalone string as an expression.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.Implementation;
using ActiproSoftware.Text.Parsing.LLParser;
using ActiproSoftware.Text.Parsing.LLParser.Implementation;
using System;

namespace Zenrolia.Robotics.Language.Models.Language.Grammars
{
    /// <summary>
    /// The Val parser implementation
    /// </summary>
    public class ValParser : LLParserBase
    {
        /// <summary>
        /// Shared by every token reader this parser creates and by each ValParseData it builds.
        /// </summary>
        private readonly IMergableLexer m_valLexer;

        /// <summary>
        /// Built on the first ParseExpression call and reused by every later call.
        /// </summary>
        private static ValParser _expressionParser;

        /// <summary>
        /// The token ids (<see cref="ValTokenId"/>) under the names the snapshot reader extensions give them. The three
        /// "separators" stand for the first token of a line that invokes a program: call, taskCreate, taskCreateSync.
        /// </summary>
        public enum ValTokenType
        {
            PeriodOperator = ValTokenId.Dot,
            LibraryKeyword = ValTokenId.Colon,
            OpenParenthesisSeparator = ValTokenId.OpenParenthesis,
            ClosedParenthesisSeparator = ValTokenId.Call,
            CommaSeparator = ValTokenId.TaskCreate,
            SemiColonSeparator = ValTokenId.TaskCreateSync
        }

        #region Constructors

        /// <summary>
        /// A plain new ValParser() binds here rather than to the next constructor; both give a
        /// CompilationUnit grammar.
        /// </summary>
        public ValParser() : base(new ValGrammar(ValGrammarRootNonTerminal.CompilationUnit))
        {
            m_valLexer = new ValLexer(new ValClassificationTypeProvider());
        }

        public ValParser(ValGrammarRootNonTerminal rootNonTerminal = ValGrammarRootNonTerminal.CompilationUnit) : base(new ValGrammar(rootNonTerminal))
        {
            m_valLexer = new ValLexer(new ValClassificationTypeProvider());
        }

        public ValParser(Grammar grammar, IMergableLexer valLexer) : base(grammar)
        {
            m_valLexer = valLexer;
        }

        #endregion

        /// <inheritdoc />
        public override ITokenReader CreateTokenReader(ITextBufferReader reader)
        {
            return new ValTokenReader(reader, m_valLexer);
        }

        public static IValParseData ParseExpression(string text)
        {
            // Only the first call pays for building the grammar and lexer.
            if (_expressionParser == null)
            {
                _expressionParser = new ValParser(ValGrammarRootNonTerminal.Expression);
            }

            var textReader = new StringTextBufferReader(text);
            // A fresh GUID string keys each request, so no two expression parses share a key.
            var parseRequest = new ParseRequest(Guid.NewGuid().ToString(), textReader, _expressionParser, null);
            // The as cast yields null when the result is not IValParseData.
            return _expressionParser.Parse(parseRequest) as IValParseData;
        }

        protected override IParseData CreateParseData(IParseRequest request, IParserState state)
        {
            // If the base data is not ILLParseData, the as cast passes null into ValParseData.
            return new ValParseData(base.CreateParseData(request, state) as ILLParseData, m_valLexer);
        }
    }
}
