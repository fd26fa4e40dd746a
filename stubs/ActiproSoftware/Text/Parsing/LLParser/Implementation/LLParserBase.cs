// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using System;
using System.Collections.Generic;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Parsing.Implementation;

namespace ActiproSoftware.Text.Parsing.LLParser.Implementation
{
    /// <summary>
    /// A parser that matches the whole text with its grammar's root rule, reading the tokens that
    /// <see cref="CreateTokenReader"/> gives; its result is made by <see cref="CreateParseData"/>.
    /// </summary>
    public abstract class LLParserBase : IParser
    {
        protected LLParserBase(Grammar grammar)
        {
            Grammar = grammar ?? throw new ArgumentNullException(nameof(grammar));
        }

        public Grammar Grammar { get; }

        /// <summary>The reader of the tokens of the text <paramref name="reader"/> reads.</summary>
        public abstract ITokenReader CreateTokenReader(ITextBufferReader reader);

        /// <summary>Parses the request's text and tells the request's parse target of the result.</summary>
        public IParseData Parse(IParseRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            ITextBufferReader reader = request.TextBufferReader ?? request.Snapshot?.GetTextBufferReader()
                ?? throw new ArgumentException("The request has no text.", nameof(request));
            string text = reader.GetSubstring(0, reader.Length);
            var context = new LLParserContext(CreateTokenReader(reader), text);
            lock (Grammar)
            {
                context.Parse(Grammar.Root);
            }

            IParseData parseData = CreateParseData(request, context);
            request.ParseTarget?.NotifyParseComplete(request, parseData);
            return parseData;
        }

        /// <summary>
        /// An <see cref="ILLParseData"/> of the parse <paramref name="state"/> ended in: its tree and errors, and
        /// the request's snapshot (for detached text, a snapshot made of it).
        /// </summary>
        protected virtual IParseData CreateParseData(IParseRequest request, IParserState state)
        {
            var context = state as LLParserContext ?? throw new ArgumentException("The state of a finished parse is expected.", nameof(state));
            ITextSnapshot snapshot = request?.Snapshot ?? new TextSnapshot(null, null, context.Text);
            var errors = new List<IParseError>();
            foreach (LLParserContext.ErrorRecord error in context.Errors)
            {
                errors.Add(new ParseError(error.Level, error.Description, snapshot.TextRangeToPositionRange(error.Range)));
            }

            return new LLParseData(snapshot, context.Ast, errors);
        }
    }
}
