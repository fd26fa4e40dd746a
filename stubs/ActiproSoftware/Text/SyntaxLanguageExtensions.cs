// Part of the working replacement of the editor library (language object), written from 002's calls.
using ActiproSoftware.Text.Analysis;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining;

namespace ActiproSoftware.Text
{
    /// <summary>Registers a language's standard services, each under its service interface.</summary>
    public static class SyntaxLanguageExtensions
    {
        public static void RegisterLexer(this ISyntaxLanguage language, ILexer lexer) => language.RegisterService(lexer);
        public static void RegisterParser(this ISyntaxLanguage language, IParser parser) => language.RegisterService(parser);
        public static void RegisterStructureMatcher(this ISyntaxLanguage language, IStructureMatcher matcher) => language.RegisterService(matcher);
        public static void RegisterDelimiterAutoCompleter(this ISyntaxLanguage language, IDelimiterAutoCompleter autoCompleter) => language.RegisterService(autoCompleter);
        public static void RegisterWordBreakFinder(this ISyntaxLanguage language, IWordBreakFinder finder) => language.RegisterService(finder);
        public static void RegisterLineCommenter(this ISyntaxLanguage language, ILineCommenter commenter) => language.RegisterService(commenter);
        public static void RegisterTextFormatter(this ISyntaxLanguage language, ITextFormatter formatter) => language.RegisterService(formatter);
        public static void RegisterIndentProvider(this ISyntaxLanguage language, IIndentProvider provider) => language.RegisterService(provider);
        public static void RegisterOutliner(this ISyntaxLanguage language, IOutliner outliner) => language.RegisterService(outliner);
        public static void RegisterAutoCorrector(this ISyntaxLanguage language, IAutoCorrector autoCorrector) => language.RegisterService(autoCorrector);

        public static ILexer GetLexer(this ISyntaxLanguage language) => language.GetService<ILexer>();
        public static IParser GetParser(this ISyntaxLanguage language) => language.GetService<IParser>();
        public static IAutoCorrector GetAutoCorrector(this ISyntaxLanguage language) => language.GetService<IAutoCorrector>();
        public static IWordBreakFinder GetWordBreakFinder(this ISyntaxLanguage language) => language.GetService<IWordBreakFinder>();
    }
}
