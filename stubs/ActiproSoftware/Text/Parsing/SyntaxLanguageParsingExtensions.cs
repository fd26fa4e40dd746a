// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using System;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Parsing.Implementation;

namespace ActiproSoftware.Text.Parsing
{
    /// <summary>Parses detached text with a language's parser.</summary>
    public static class SyntaxLanguageParsingExtensions
    {
        /// <summary>The language's parser's result for <paramref name="text"/>; null if the language has no parser.</summary>
        public static IParseData Parse(this ISyntaxLanguage language, string text)
        {
            if (language == null)
            {
                throw new ArgumentNullException(nameof(language));
            }

            IParser parser = language.GetService<IParser>();
            if (parser == null)
            {
                return null;
            }

            return parser.Parse(new ParseRequest(Guid.NewGuid().ToString(), new StringTextBufferReader(text), parser, null));
        }
    }
}
