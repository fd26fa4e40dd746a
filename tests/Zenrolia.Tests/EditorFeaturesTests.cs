/*
 * Tests that drive the VAL editor features through the services registered on one
 * ActiproSyntaxLanguage: formatting, smart indentation, outlining, name resolution, structure
 * matching and case correction. Most tests call open, which puts the code into a Host, wraps it in
 * a ValProgram named start and has ProgramEditorFactory build an editor document bound to
 * m_language. The constructor registers an application watcher on that language before any
 * document exists, so every opened program gets an empty application as its context. Services
 * registered later on m_language, such as formatter options, affect every following call in the
 * same test, and xUnit builds a new instance for each test.
 */
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Analysis;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining;
using Xunit;
using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Models;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Formatter;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution.Implementation;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Models.Watchers;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Tests
{
    /// <summary>
    /// The editor features of 002 as the editor calls them through the language's services: format, smart indent,
    /// outlining, the resolver, the structure matcher and the case corrector, on program documents.
    /// </summary>
    public class EditorFeaturesTests
    {
        /// <summary>
        /// The language shared by every helper and test in this instance; the services registered
        /// on it are seen by every document opened afterwards.
        /// </summary>
        private readonly ActiproSyntaxLanguage m_language;

        /// <summary>
        /// The constructor xUnit uses; it passes null, so this language gets no classification
        /// value provider and knows no function names.
        /// </summary>
        public EditorFeaturesTests() : this(null)
        {
        }

        /// <summary>
        /// A second instance built through this constructor gets a language with a value provider,
        /// which the case corrector test needs for its function names.
        /// </summary>
        private EditorFeaturesTests(IClassificationTypeValueProvider values)
        {
            m_language = new ActiproSyntaxLanguage(values);
            // A Host with empty code serves here only as the application watcher, answering every
            // program with the empty application it builds.
            m_language.RegisterService<IApplicationWatcher>(new Host(""));
        }

        /// <summary>
        /// What the host hands in: its editors (no program is open, so a program's code comes from its reader) and
        /// its applications (one with nothing in it).
        /// </summary>
        private sealed class Host : IProgramEditorWatcher, IProgramCodeReader, IApplicationWatcher, IClassificationTypeValueProvider
        {
            /// <summary>
            /// Returned unchanged by Read for any program id.
            /// </summary>
            private readonly string m_code;

            public Host(string code) => m_code = code;

            public bool IsThisProgramOpen(ValProgramId programId) => false;

            public string GetEditorCodeForThisProgram(ValProgramId programId) => null;

            public string Read(ValProgramId programId) => m_code;

            /// <summary>
            /// A new application is built on each call, with a fixed id and no types, data,
            /// libraries or programs.
            /// </summary>
            public IApplicationContentProvider GetApplicationForThisProgram(ValProgramId id) =>
                new ValApplication(new ValApplicationId("Disk://app"), new IValType[0], new ValData[0], new ValLibrary[0], new ValProgram[0]);

            public LanguageVersion Version => LanguageVersion.V4;

            public IEnumerable<string> GetKeywords() => new string[0];

            public IEnumerable<ValConstant> GetConstants() => new ValConstant[0];

            /// <summary>
            /// Only sin is offered as a function name, spelled in lower case, which the case
            /// corrector test expects as the corrected form.
            /// </summary>
            public IEnumerable<ValFunction> GetFunctions() => new[] { new ValFunction("sin", new ValType("num")) };

            /// <summary>
            /// libLoad is the only library function, and its mixed case is what LIBLOAD is
            /// rewritten to.
            /// </summary>
            public IEnumerable<ValLibraryFunction> GetLibraryFunctions() => new[] { new ValLibraryFunction(new ValFunction("libLoad", new ValType("num"))) };
        }

        /// <summary>
        /// The same Host serves as the program's editor watcher and as its code reader, so the
        /// document text is the given code; the cast assumes the factory returns an
        /// IEditorDocument.
        /// </summary>
        private IEditorDocument open(string code)
        {
            var host = new Host(code);
            var program = new ValProgram(host, new ValProgramId("Disk://app/start.pgx", "start"), host);
            return (IEditorDocument)new ProgramEditorFactory().Create(m_language, program);
        }

        /// <summary>
        /// Formats the whole current snapshot in place and returns its text, so the result depends
        /// on whichever IFormatterOptions is registered on m_language at that moment.
        /// </summary>
        private string format(string code)
        {
            var document = open(code);
            m_language.GetService<ITextFormatter>().Format(document.CurrentSnapshot.SnapshotRange);
            return document.CurrentSnapshot.Text;
        }

        [Fact]
        public void Format_indents_each_statement_by_its_nesting()
        {
            // The input indentation is arbitrary on purpose; only nesting should decide each
            // line's indent.
            var code = "begin\nx=1\n      if x>0\nwhile x<10\nx=x+1\n   endWhile\n switch x\ncase 1\ny=2\nbreak\n   default\n      y=3\nbreak\nendSwitch\n"
                       + "    elseIf x<0\ny=5\n  else\n y=4\nendIf\n  end";
            // Each level adds two spaces: x=x+1 lies inside begin, if and while, so it gets 3 × 2
            // = 6 spaces, while case and break sit one level inside switch, elseIf, else and endIf
            // line up with their if, and the case bodies sit one level deeper.
            Assert.Equal("begin\n  x=1\n  if x>0\n    while x<10\n      x=x+1\n    endWhile\n    switch x\n      case 1\n        y=2\n      break\n"
                         + "      default\n        y=3\n      break\n    endSwitch\n  elseIf x<0\n    y=5\n  else\n    y=4\n  endIf\nend", format(code));
        }

        [Fact]
        public void Format_cleans_spacing_only_when_the_languages_options_ask()
        {
            var code = "begin\n  x  =  a   +  b  \n  if  x  and   y   \n    call  p( 1 , 2 )\n  endIf\nend";
            // Without options only the if line changes, losing its extra space after the keyword
            // and its trailing spaces; the assignment keeps its trailing spaces and the call line
            // stays as written.
            Assert.Equal("begin\n  x  =  a   +  b  \n  if x  and   y\n    call  p( 1 , 2 )\n  endIf\nend", format(code));

            // With CleanWhitespaces, spaces around operators, commas and parentheses are removed,
            // while one space stays after if and call and around and.
            m_language.RegisterService<IFormatterOptions>(new FormatterOptions { CleanWhitespaces = true });
            Assert.Equal("begin\n  x=a+b\n  if x and y\n    call p(1,2)\n  endIf\nend", format(code));
        }

        [Fact]
        public void Enter_indents_the_next_line_one_step_more_after_a_block_keyword()
        {
            var document = open("begin\n  if x\n    y=1\n  endIf\nend");
            // Asks for the indent at a column of a line counted from 0; the second argument is
            // always passed as 0.
            int amountAfter(int line, int column) => m_language.GetService<IIndentProvider>().GetIndentAmount(
                new TextSnapshotOffset(document.CurrentSnapshot, document.CurrentSnapshot.Lines[line].StartOffset + column), 0);

            // Column 6 is the end of "  if x", after a block keyword, so the result is the line's
            // 2 spaces plus one step of 2.
            Assert.Equal(4, amountAfter(1, 6));
            // Column 7 is the end of "    y=1", a plain statement inside the if, so the indent
            // stays at its 4.
            Assert.Equal(4, amountAfter(2, 7));
            // Column 2 lies before the if keyword, so the line's own indent of 2 is kept.
            Assert.Equal(2, amountAfter(1, 2));
        }

        [Fact]
        public void Enter_before_the_first_parse_still_gives_the_indentation()
        {
            // This language registers only the lexer and formatter of m_language and no parser, so
            // the document has no parse result when the indent is asked for.
            var unparsed = new SyntaxLanguage("VAL with no parse yet");
            unparsed.RegisterLexer(m_language.GetLexer());
            unparsed.RegisterTextFormatter(m_language.GetService<ITextFormatter>());
            // TabSize 2 matches the one step of 2 expected after the if.
            var document = new EditorDocument { Language = unparsed, TabSize = 2 };
            document.SetText("begin\n  if x\n");

            var offset = new TextSnapshotOffset(document.CurrentSnapshot, document.CurrentSnapshot.Lines[1].EndOffset);
            // The offset is the end of "  if x", so the result is 2 + 2 = 4, the same as with a
            // parsed document.
            Assert.Equal(4, m_language.GetService<IIndentProvider>().GetIndentAmount(offset, 0));
        }

        [Fact]
        public void Outlining_gives_a_region_and_a_label_for_each_block()
        {
            // One block of each kind, in source order; case 1,2 checks a case with several values
            // and the do block ends with until instead of an end keyword.
            var code = "begin\n  if x>0\n    y=1\n  elseIf x<0\n    y=3\n  else\n    y=2\n  endIf\n  for i=1 to 10 step 2\n  endFor\n  switch x\n    case 1,2\n    break\n    default\n    break\n  endSwitch\n  do\n  until x==3\nend";
            var document = open(code);
            var source = m_language.GetService<IOutliner>().GetOutliningSource(document.CurrentSnapshot);

            // Each region is shown as its definition key, its collapsed text and the first line of
            // its range; the collapsed text spaces out operators, so x>0 shows as x > 0.
            var regions = source.Nodes.Select(node => node.Definition.Key + ": " + node.Definition.GetCollapsedContent(node) + " @" + node.SnapshotRange.Text.Split('\n')[0]).ToList();
            // The expected list follows source order, and no region is expected for the
            // begin...end routine itself.
            Assert.Equal(new[]
            {
                "If: if x > 0 @if x>0",
                "ElseIf: elseIf x < 0 @elseIf x<0",
                "Else: else @else",
                "For: for i = 1 to 10 step 2 @for i=1 to 10 step 2",
                "Switch: switch x @switch x",
                "Case: case 1,2 @case 1,2",
                "DefaultCase: default @default",
                "Do: do...until x == 3 @do",
            }, regions);
        }

        [Fact]
        public void Resolver_finds_locals_parameters_globals_and_library_programs()
        {
            // The application holds type num, a public global g and a library lib whose only
            // program is go; the program holds a reference parameter p and a local l.
            var num = new ValType("num");
            var libraryProgram = new ValProgram(new Host(""), new ValProgramId("Disk://lib/go.pgx", "go"));
            var library = new ValLibrary("lib", Enumerable.Empty<ValData>(), new[] { libraryProgram }, "lib");
            var application = new ValApplication(new ValApplicationId("Disk://app"), new IValType[] { num },
                new[] { new ValData("g", num, Accessibility.Public) }, new[] { library }, Enumerable.Empty<ValProgram>());
            var program = new ValProgram(new Host(""), new ValProgramId("Disk://app/start.pgx", "start"),
                parameters: new[] { new ValParameter("p", num, Modifier.Reference) }, locals: new[] { new ValLocal("l", num) });
            var context = new ProgramContext(m_language, application, program);
            var resolver = m_language.GetService<IResolver>();

            // Parses the text as a standalone expression and resolves its tree in this context,
            // returning every result as a list.
            IList<IResolverResult> resolve(string text) =>
                resolver.Resolve(new ResolverRequest(context, (Expression)ValParser.ParseExpression(text).Ast)).Results.ToList();

            Assert.Equal("l", ((IVariableResolverResult)resolve("l").Single()).Variable.Name);
            Assert.IsType<ValParameter>(((IVariableResolverResult)resolve("p").Single()).Variable);
            Assert.IsType<ValData>(((IVariableResolverResult)resolve("g").Single()).Variable);
            // Resolving a library name returns the very library object from the application.
            Assert.Same(library, ((ILibraryResolverResult)resolve("lib").Single()).Library);
            // A lib:go member access resolves through the library to its program instance.
            Assert.Same(libraryProgram, ((IProgramResolverResult)resolve("lib:go").Single()).Program);
            // An unknown name yields an empty result list rather than throwing.
            Assert.Empty(resolve("nope"));
        }

        [Fact]
        public void Structure_matcher_pairs_a_block_keyword_with_its_end()
        {
            var document = open("begin\n  do\n    x=p.x\n  until x>3\n  while x>0\n    x=x-1\n  endWhile\n  switch x\n    case 1\n      x=2\n    break\n    default\n    break\n  endSwitch\nend");
            var snapshot = document.CurrentSnapshot;
            var matcher = m_language.GetService<IStructureMatcher>();

            // IndexOf finds the first occurrence of each keyword, which is the opening keyword of
            // its block in this code, because endWhile is spelled with a capital W.
            Assert.Equal(new[] { "do", "until" }, matcher.Match(new TextSnapshotOffset(snapshot, snapshot.Text.IndexOf("do")), null).Results.Select(result => result.SnapshotRange.Text));
            Assert.Equal(new[] { "while", "endWhile" }, matcher.Match(new TextSnapshotOffset(snapshot, snapshot.Text.IndexOf("while")), null).Results.Select(result => result.SnapshotRange.Text));
            // A case pairs with its break, not with the next case or with endSwitch.
            Assert.Equal(new[] { "case", "break" }, matcher.Match(new TextSnapshotOffset(snapshot, snapshot.Text.IndexOf("case")), null).Results.Select(result => result.SnapshotRange.Text));
            // default pairs with the second break, the one that closes it.
            Assert.Equal(new[] { "default", "break" }, matcher.Match(new TextSnapshotOffset(snapshot, snapshot.Text.IndexOf("default")), null).Results.Select(result => result.SnapshotRange.Text));
        }

        [Fact]
        public void Case_corrector_writes_a_called_function_and_a_library_function_as_the_language_names_them()
        {
            // A separate instance, because only a language with a value provider knows sin and
            // libLoad; m_language has none.
            var features = new EditorFeaturesTests(new Host(""));
            var document = features.open("begin\n  x=SIN(1)\n  SIN=2\n  l_nCount=grip:LIBLOAD(\"a\")\nend");
            features.m_language.GetAutoCorrector().AutoCorrect(document.CurrentSnapshot.SnapshotRange);

            // SIN(1) is a call and becomes sin, but SIN as an assignment target is left alone;
            // after a library prefix LIBLOAD becomes libLoad even though the empty application
            // declares no library named grip, and the variable l_nCount is not touched.
            Assert.Equal("begin\n  x=sin(1)\n  SIN=2\n  l_nCount=grip:libLoad(\"a\")\nend", document.CurrentSnapshot.Text);
        }
    }
}
