// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using System.Collections.Generic;

namespace ActiproSoftware.Text.Parsing.LLParser.Implementation
{
    /// <summary>The result of an LL parse: the syntax tree, the errors and the snapshot parsed.</summary>
    internal sealed class LLParseData : ILLParseData
    {
        public LLParseData(ITextSnapshot snapshot, IAstNode ast, IList<IParseError> errors)
        {
            Snapshot = snapshot;
            Ast = ast;
            Errors = errors;
        }

        public IAstNode Ast { get; }

        public IEnumerable<IParseError> Errors { get; }

        public ITextSnapshot Snapshot { get; }
    }
}
