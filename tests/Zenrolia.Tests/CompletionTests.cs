using System;
using System.Collections.Generic;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Parsing.LLParser;
using Xunit;
using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Models;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Documents;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.ItemsFactories;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.ParameterInfo;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Models.Watchers;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Tests
{
    /// <summary>
    /// Completion, parameter info and quick info of 002 on small VAL routines: which list completion chooses at the caret,
    /// which argument the caret is in, and which symbol quick info describes. The items themselves carry WPF images and
    /// HTML built with WPF colours, which do not load under Mono; the tests stop at the decision the items are made from.
    /// </summary>
    public class CompletionTests
    {
        private static readonly IValType Num = new ValType("num");

        private readonly Host m_host = new Host();

        private readonly ActiproSyntaxLanguage m_language;

        public CompletionTests()
        {
            m_language = new ActiproSyntaxLanguage(m_host);
            m_language.RegisterService<IApplicationWatcher>(m_host);
        }

        /// <summary>
        /// The host: the language's keywords, constants and functions, and one application with a global, a library (with
        /// a public data and a public program) and the programs "start" (a parameter and a local, the code under test)
        /// and "move" (two parameters).
        /// </summary>
        private sealed class Host : IProgramEditorWatcher, IProgramCodeReader, IApplicationWatcher, IClassificationTypeValueProvider
        {
            public string Code { get; set; } = string.Empty;

            public ValProgram Start { get; }

            public ValApplication Application { get; }

            public Host()
            {
                Start = new ValProgram(this, new ValProgramId("Disk://app/start.pgx", "start"), this,
                    parameters: new[] { new ValParameter("nSpeed", Num, Modifier.None) }, locals: new[] { new ValLocal("l_nIndex", Num) });
                var move = new ValProgram(this, new ValProgramId("Disk://app/move.pgx", "move"), this,
                    parameters: new[] { new ValParameter("nX", Num, Modifier.None), new ValParameter("nY", Num, Modifier.Reference) });
                var library = new ValLibrary("tool", new[] { new ValData("nLength", Num, Accessibility.Public) },
                    new[] { new ValProgram(this, new ValProgramId("Disk://tool/grip.pgx", "grip"), this) }, "Disk://tool");
                Application = new ValApplication(new ValApplicationId("Disk://app"), new[] { Num },
                    new[] { new ValData("nCount", Num, Accessibility.Public) }, new[] { library }, new[] { Start, move });
            }

            public bool IsThisProgramOpen(ValProgramId programId) => false;

            public string GetEditorCodeForThisProgram(ValProgramId programId) => null;

            public string Read(ValProgramId programId) => Code;

            public IApplicationContentProvider GetApplicationForThisProgram(ValProgramId id) => Application;

            public LanguageVersion Version => LanguageVersion.V4;

            public IEnumerable<string> GetKeywords() => new[] { "if", "call" };

            public IEnumerable<ValConstant> GetConstants() => new[] { new ValConstant("true", new ValType("bool")) };

            public IEnumerable<ValFunction> GetFunctions() => new[] { new ValFunction("sin", Num) };

            public IEnumerable<ValLibraryFunction> GetLibraryFunctions() => new ValLibraryFunction[0];
        }

        /// <summary>Opens "start" holding <paramref name="code"/> less its "|", which marks the caret.</summary>
        private IProgramDocument open(string code, out int caret)
        {
            caret = code.IndexOf('|');
            m_host.Code = code.Replace("|", string.Empty);
            return new ProgramEditorFactory().Create(m_language, m_host.Start);
        }

        /// <summary>The program's context, as the completion, parameter and quick-info providers ask the language for it.</summary>
        private IProgramContext context(IProgramDocument document) => m_language.GetService<IProgramContextFactory>().CreateContext(document);

        /// <summary>The list completion chooses at the caret, as the completion session asks for it.</summary>
        private Type completionAt(string code)
        {
            var document = open(code, out var caret);
            var snapshot = ((IEditorDocument)document).CurrentSnapshot;
            var node = EditorViewExtension.GetCurrentNode(snapshot, caret);
            var reader = snapshot.GetReader(caret);
            return new ValCompletionItemsFactory(context(document), (IZenroliaSyntaxLanguage)reader.Language).Create(new TextInformation(reader, caret), node).GetType();
        }

        [Fact]
        public void Completion_chooses_the_list_from_what_stands_before_the_caret()
        {
            Assert.Equal(typeof(ValCompletionItemsLineStart), completionAt("begin\n  nCount=1\n  l_n|\nend"));
            Assert.Equal(typeof(ValCompletionItemsBeforeExpression), completionAt("begin\n  nCount=l_nIndex+|\nend"));
            Assert.Equal(typeof(ValCompletionItemsAfterExpression), completionAt("begin\n  nCount=l_nIndex |\nend"));
            Assert.Equal(typeof(ValCompletionItemsAfterDot), completionAt("begin\n  nCount=l_nIndex.|\nend"));
            Assert.Equal(typeof(ValCompletionItemsAfterColonInsideLibraryAccess), completionAt("begin\n  nCount=tool:|\nend"));
            Assert.Equal(typeof(ValCompletionItemsAfterColonInsideLibraryAccessInsideLibraryProgramInvocation), completionAt("begin\n  call tool:|\nend"));
            Assert.Equal(typeof(ValCompletionItemsProgramsAndLibs), completionAt("begin\n  call |\nend"));
            Assert.Equal(typeof(ValCompletionItemsProgramsAndLibs), completionAt("begin\n  taskCreate \"t\", 10, |\nend"));
            Assert.Equal(typeof(ValCompletionItemsOutOfBody), completionAt("begin\n  nCount=1\nend\n  |"));
        }

        [Fact]
        public void Completion_after_an_equality_offers_what_starts_an_expression()
        {
            Assert.Equal(typeof(ValCompletionItemsBeforeExpression), completionAt("begin\n  nCount==|\nend"));
        }

        /// <summary>The argument the caret is in, as parameter info bolds it.</summary>
        private int? argumentAt(string code)
        {
            var snapshot = ((IEditorDocument)open(code, out var caret)).CurrentSnapshot;
            return new ValParameterInfoProvider().GetArgumentIndex(new ActiproSoftware.Text.TextSnapshotOffset(snapshot, caret));
        }

        [Fact]
        public void Parameter_info_counts_the_arguments_before_the_caret_in_the_innermost_call()
        {
            Assert.Equal(0, argumentAt("begin\n  call move(|sin(1), 2)\nend"));
            Assert.Equal(0, argumentAt("begin\n  call move(sin(|1), 2)\nend"));
            Assert.Equal(1, argumentAt("begin\n  call move(sin(1), |2)\nend"));
            Assert.Null(argumentAt("begin\n  nCount=|1\nend"));
        }

        [Fact]
        public void Parameter_info_skips_the_commas_of_elements_and_structures()
        {
            Assert.Equal(1, argumentAt("begin\n  call move(nA[1,2], |2)\nend"));
            Assert.Equal(2, argumentAt("begin\n  call move(1, {0,0,0}, |x)\nend"));
        }

        /// <summary>The symbol quick info describes at the caret.</summary>
        private ISymbol quickInfoAt(string code)
        {
            var document = open(code, out var caret);
            var quickInfo = ValQuickInfoProvider.GetQuickInfoContext((ILLParseData)((IEditorDocument)document).ParseData, caret);
            return quickInfo.Node.TryGetSymbol(context(document));
        }

        [Fact]
        public void Quick_info_describes_the_symbol_under_the_mouse()
        {
            Assert.Equal("l_nIndex", Assert.IsType<ValLocal>(quickInfoAt("begin\n  l_n|Index=1\nend")).Name);
            Assert.Equal("nSpeed", Assert.IsType<ValParameter>(quickInfoAt("begin\n  l_nIndex=nSp|eed\nend")).Name);
            Assert.Equal("nCount", Assert.IsType<ValData>(quickInfoAt("begin\n  nCo|unt=1\nend")).Name);
            Assert.Equal("true", Assert.IsType<ValConstant>(quickInfoAt("begin\n  l_nIndex=tr|ue\nend")).Name);
            Assert.Equal("move", Assert.IsType<ValProgram>(quickInfoAt("begin\n  call mo|ve(1, 2)\nend")).Name);
        }
    }
}
