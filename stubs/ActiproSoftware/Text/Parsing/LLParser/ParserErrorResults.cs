// Part of the working replacement of the editor library (parser framework), written from 002's calls.
namespace ActiproSoftware.Text.Parsing.LLParser
{
    /// <summary>The results an error handler may return.</summary>
    public static class ParserErrorResults
    {
        /// <summary>The error is handled: parsing goes on after the failed term, keeping what it built.</summary>
        public static IParserErrorResult Continue { get; } = new ParserErrorResult("Continue");

        /// <summary>The error is handled: parsing goes on after the failed term, dropping what it built.</summary>
        public static IParserErrorResult Ignore { get; } = new ParserErrorResult("Ignore");

        private sealed class ParserErrorResult : IParserErrorResult
        {
            public ParserErrorResult(string key)
            {
                Key = key;
            }

            private string Key { get; }

            public override string ToString() => Key;
        }
    }
}
