/*
 * Sets up the editor language for a robot programming language on top of the Actipro SyntaxEditor
 * framework. The constructor registers the lexer, parser, taggers and IntelliPrompt services, then
 * loads instructions, keywords, functions and constants from an optional provider. Each constant
 * name becomes a literal pattern in the lexer's "Constant" pattern group, so the lexer must
 * already be registered when constants are added. Snippet folders and a debugger can be attached
 * later through the public register methods. UpdateFunctions reloads the function lists and raises
 * FunctionsUpdated so consumers can refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Debugger;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Analysis;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Formatter;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Indentation;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Outlining;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.ParameterInfo;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution.Implementation;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;
using Zenrolia.Robotics.Language.Exceptions;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Lexing.Implementation;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.RegularExpressions;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.Text.Utility;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Outlining;
using ActiproSoftware.Windows.Extensions;

namespace Zenrolia.Robotics.Language.Models.Language
{
    public sealed class ActiproSyntaxLanguage :SyntaxLanguage, IZenroliaSyntaxLanguage, ILanguageContentProvider
    {
        #region Constants

        /// <summary>
        /// Must match the TokenKey of a pattern group in the lexer's default lexical state, or
        /// adding constants throws in GetPatternGroup.
        /// </summary>
        private const string ConstantTokenKey = "Constant";
        private const string ZenroliaLanguageName = "Stäubli robotic's language";
        /// <summary>
        /// Filled only through RegisterConstant, so each entry also has a matching lexer pattern;
        /// it stays empty when no provider is given.
        /// </summary>
        private readonly IList<ValConstant> m_constants = new List<ValConstant>();

        #endregion

        public ActiproSyntaxLanguage(IClassificationTypeValueProvider classificationTypeValueProvider) : base(ZenroliaLanguageName)
        {
            // Set before RegisterServices because the word break finder built there reads these
            // characters.
            AllowedExtraCharactersInIdentifier = new[]{'$','#','_'};
            m_classificationTypeValueProvider = classificationTypeValueProvider;
            RegisterServices();
            if (classificationTypeValueProvider != null)
            {
                // V3 and V4 offer only TaskCreate; any other version value also gets
                // TaskCreateSync.
                switch (classificationTypeValueProvider.Version)
                {
                    case LanguageVersion.V3:
                    case LanguageVersion.V4:
                        Instructions = new[]
                                       {
                                           ValInstruction.TaskCreate(),
                                       };
                        break;
                    default:
                        Instructions = new[]
                                       {
                                           ValInstruction.TaskCreate(),
                                           ValInstruction.TaskCreateSync()
                                       };
                        break;
                }
                // The provider results are copied into new lists, which UpdateFunctions later
                // replaces with fresh copies.
                m_keywords = new List<string>(classificationTypeValueProvider.GetKeywords());
                m_functions = new List<ValFunction>(classificationTypeValueProvider.GetFunctions());
                m_libraryFunctions = new List<ValLibraryFunction>(classificationTypeValueProvider.GetLibraryFunctions());
                // Runs after RegisterServices, because each constant is added to the lexer that
                // RegisterServices registered.
                RegisterConstants(classificationTypeValueProvider.GetConstants());
            }
            else
            {
                // Without a provider every collection is empty rather than null, so the getters
                // can be enumerated safely.
                Instructions = new ValInstruction[0];
                m_keywords = new string[0];
                m_functions = new ValFunction[0];
                m_libraryFunctions = new ValLibraryFunction[0];
            }
            
        }

        #region Register Methods
        /// <summary>
        /// Order matters here: the classification types are registered before the lexer and tagger
        /// that take the provider, and the parser receives the same lexer instance that is
        /// registered for the language.
        /// </summary>
        private void RegisterServices()
        {
            // Classification types
            ValClassificationTypeProvider typeProvider = new ValClassificationTypeProvider();
            typeProvider.RegisterAll();

            // Lexer
            ValLexer lexer = new ValLexer(typeProvider);
            this.RegisterLexer(lexer);
            RegisterService<IValClassificationTypeProvider>(typeProvider);

            // Tokentagger
            RegisterService(new ValTokenTaggerProvider(typeProvider));

            // Parser
            this.RegisterParser(new ValParser(new ValGrammar(ValGrammarRootNonTerminal.CompilationUnit), lexer));

            //Completion
            RegisterService(new ValCompletionProvider());

            //Parameter info
            RegisterService(new ValParameterInfoProvider());

            //Quickinfo
            RegisterService(new SquiggleTagQuickInfoProvider());
            RegisterService(new ValQuickInfoProvider());

            //Resolver
            RegisterService(new ValResolver() as IResolver);

            //MatchingText
            this.RegisterStructureMatcher(new ValStructureMatcher());
            RegisterService(new TextViewTaggerProvider<DelimiterHighlightTagger>(typeof(DelimiterHighlightTagger)));

            //Delimiter AutoCompletion
            this.RegisterDelimiterAutoCompleter(new ValDelimiterAutoCompleter());

            //WordBreakFinder
            this.RegisterWordBreakFinder(new DefaultWordBreakFinder
            {
                WordContainsAdditionalCharacters = new CharClass(new string(AllowedExtraCharactersInIdentifier.ToArray()))
            });

            // LineCommenter
            this.RegisterLineCommenter(new LineBasedLineCommenter
            {
                StartDelimiter = "//"
            });

            // TextFormatter
            this.RegisterTextFormatter(new ValTextFormatter());

            // IndentProvider
            this.RegisterIndentProvider(new ValIndentProvider());

            // Outliner
            this.RegisterOutliner(new ValOutliner());

            // AutoCorrector
            this.RegisterAutoCorrector(new ValAutoCaseCorrector());

            // Errors and warnings
            RegisterService(new CodeDocumentTaggerProvider<ParseErrorTagger>(typeof(ParseErrorTagger)));

            // Program contexts (read by the function tagger and the IntelliPrompt features)
            RegisterService<IProgramContextFactory>(new ProgramContextFactory());

            // Function tagger
            RegisterService(new CodeDocumentTaggerProvider<FunctionTagger>(typeof(FunctionTagger)));

            // Preview tagger
            RegisterService(new CodeDocumentTaggerProvider<NumericPreviewTagger>(typeof(NumericPreviewTagger)));

            // WordHighlightTagger
            RegisterService(new TextViewTaggerProvider<WordHighlightTagger>(typeof(WordHighlightTagger)));
        }

        /// <summary>
        /// A null sequence is ignored and leaves the constant list unchanged.
        /// </summary>
        private void RegisterConstants(IEnumerable<ValConstant> constants)
        {
            if (constants != null)
            {
                foreach (var l_constant in constants)
                {
                    RegisterConstant(l_constant);
                }
            }
        }

        /// <summary>
        /// The constant is added to the list before its lexer pattern, so if the pattern group
        /// lookup throws, the list already holds it.
        /// </summary>
        private void RegisterConstant(ValConstant constant)
        {
            m_constants.Add(constant);
            AddToConstantPatternGroup(constant.Name);
        }
        #endregion

        #region UpdateMethods

        /// <summary>
        /// Only functions and library functions are reloaded; keywords, constants and instructions
        /// keep their constructor values. The event fires even when there is no provider and
        /// nothing changed.
        /// </summary>
        public void UpdateFunctions()
        {
            if (m_classificationTypeValueProvider != null)
            {
                m_functions = new List<ValFunction>(m_classificationTypeValueProvider.GetFunctions());
                m_libraryFunctions = new List<ValLibraryFunction>(m_classificationTypeValueProvider.GetLibraryFunctions());
            }
            FunctionsUpdated?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Register Optional Services
        public void RegisterCodeSnippets(IEnumerable<IValCodeSnippetFolder> folders)
        {
            // Reuses the input when it is already a list, so the sequence is not enumerated twice
            // by Any and Select.
            var l_folders = folders as IList<IValCodeSnippetFolder> ?? folders.ToList();
            if (l_folders.Any())
            {
                var l_rootFolder = new CodeSnippetFolder("Root");
                // Folders whose path does not exist yield null from CreateSnippetFolder and are
                // dropped. The provider is still registered with an empty root when every path is
                // missing, since the check above only counts input folders.
                var l_codeSnippetFolders = l_folders
                    .Select(l_folder => new {l_folder, l_snippetFolder = CreateSnippetFolder(l_folder.Name, l_folder.Path)})
                    .Where(e => e.l_snippetFolder != null)
                    .Select(e => e.l_snippetFolder);
                l_rootFolder.Folders.AddRange(l_codeSnippetFolders);
                RegisterService(new CodeSnippetProvider {RootFolder = l_rootFolder});
            }
        }

        /// <summary>
        /// The raw debugger and its ValDocumentDebugger wrapper are both registered, the wrapper
        /// under IValDocumentDebugger, and the adapter receives that same wrapper instance. The
        /// indicator taggers and the debugger classification types are added along with them.
        /// </summary>
        public void RegisterDebugger(IValDebugger debugger)
        {
            ValDocumentDebugger documentDebugger = new ValDocumentDebugger(debugger);
            RegisterService<IValDocumentDebugger>(documentDebugger);
            RegisterService(debugger);
            RegisterService(new ValDocumentDebuggerAdapter(documentDebugger));
            RegisterService(new CodeDocumentTaggerProvider<BreakpointIndicatorTagger>(typeof(BreakpointIndicatorTagger)));
            RegisterService(new CodeDocumentTaggerProvider<ReadOnlyIndicatorTagger>(typeof(ReadOnlyIndicatorTagger)));
            RegisterService(new CodeDocumentTaggerProvider<CurrentStatementIndicatorTagger>(typeof(CurrentStatementIndicatorTagger)));
            RegisterService(new CodeDocumentTaggerProvider<NextStatementIndicatorTagger>(typeof(NextStatementIndicatorTagger)));
            RegisterService(new CodeDocumentTaggerProvider<EditIndicatorTagger>(typeof(EditIndicatorTagger)));
            new DebuggerClassificationTypeProvider().RegisterAll();
        }
        #endregion

        #region Synchronize mouse events to view

        /// <summary>
        /// Runs for every service added to the language, including those from RegisterServices and
        /// the optional register methods, so any service that is a mouse input sink gets an
        /// adapter.
        /// </summary>
        protected override void OnServiceAdded(CollectionChangeEventArgs<object> e)
        {
            base.OnServiceAdded(e);
            if (e.Item is IValEditorViewMouseInputEventSink l_eventSink)
            {
                RegisterMouseInputEventSinkAdapter(l_eventSink);
            }
        }

        /// <summary>
        /// The only mention of the adapter, which takes WPF mouse input, kept apart so that the method every
        /// registration runs through does not need WPF to be compiled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RegisterMouseInputEventSinkAdapter(IValEditorViewMouseInputEventSink eventSink)
        {
            RegisterService(new ValEditorViewMouseInputEventSinkAdapter(eventSink));
        }
        #endregion

        #region Create Methods

        /// <summary>
        /// Returns null when the directory does not exist; otherwise the loaded folder's name is
        /// replaced by the given display name.
        /// </summary>
        private static ICodeSnippetFolder CreateSnippetFolder(string name, string path)
        {
            ICodeSnippetFolder codeSnippetFolder = null;
            if (System.IO.Directory.Exists(path))
            {
                codeSnippetFolder = CodeSnippetFolder.LoadFrom(path, "VAL3");
                ((CodeSnippetFolder)codeSnippetFolder).Name =  name;
            }
            return codeSnippetFolder;
        }
        #endregion

        #region Getter 
        private IList<string> m_keywords;
        /// <summary>
        /// Kept so UpdateFunctions can query it again; null when the language was built without a
        /// provider.
        /// </summary>
        private readonly IClassificationTypeValueProvider m_classificationTypeValueProvider;

        public IEnumerable<ValInstruction> Instructions { get; }

        public IEnumerable<ValFunction> Functions => m_functions;

        public IEnumerable<ValLibraryFunction> FunctionsForLibrary => m_libraryFunctions;

        /// <summary>
        /// Builds a new array on each access from the lowercased enum names, for example
        /// Operator.XOr gives "xor".
        /// </summary>
        public IEnumerable<string> BooleanOperator => new string[] { Operator.And.ToString().ToLower(), Operator.Or.ToString().ToLower(), Operator.XOr.ToString().ToLower() };

        public IEnumerable<string> Keywords => m_keywords;

        public IEnumerable<ValConstant> Constants => m_constants;

        /// <summary>
        /// Holds '$', '#' and '_', which the word break finder treats as part of a word.
        /// </summary>
        public IEnumerable<char> AllowedExtraCharactersInIdentifier { get; }

        private IList<ValFunction> m_functions;

        private IList<ValLibraryFunction> m_libraryFunctions;

        public event EventHandler FunctionsUpdated;

        #endregion

        #region Methods to add Language elements
        /// <summary>
        /// Finds the lexer through the ILexer service and requires it to be a DynamicLexer, because
        /// constants are added as dynamic patterns.
        /// </summary>
        private DynamicLexer GetLexer()
        {
            if (!(GetService<ILexer>() is DynamicLexer l_lexer))
            {
                throw new LanguageContainsNoLexerException("Unable to get lexer from language");
            }
          
            return l_lexer;
        }
        #endregion

        #region Add constant
        private void AddToConstantPatternGroup(string constant)
        {
            // The constant's name is used as the pattern text, so the lexer produces tokens of the
            // "Constant" group for it.
            GetPatternGroup(ConstantTokenKey).Patterns.Add(new DynamicLexicalPattern(constant));
        }
        #endregion


        #region Pattern helpers
        private DynamicLexicalPatternGroup GetPatternGroup(string patternTokenKey)
        {
            // Takes the first pattern group in the default state whose TokenKey equals the key
            // under ordinal, case-sensitive comparison.
            var l_group = GetDefaultLexicalState().LexicalPatternGroups.FirstOrDefault(o => o.TokenKey.Equals(patternTokenKey));
            if (l_group == null)
            {
                throw new LexicalStateContainsNoFunctionsException($"Unable to get {patternTokenKey} tokenKey from lexical state");
            }
            return l_group;
        }

        private DynamicLexicalState GetDefaultLexicalState()
        {
            // The default state is recognized as the one whose Key equals its own DefaultTokenKey;
            // the first match is used.
            var l_lexicalState = GetLexer().LexicalStates.FirstOrDefault(o => o.Key.Equals(o.DefaultTokenKey));
            if (l_lexicalState == null)
            {
                throw new LexerContainsNoDefaultLexicalStateException("Unable to get default lexical state from lexer");
            }
            return l_lexicalState;
        }
        #endregion

        #region Language Parsing
        public IValParseData ParseCode(string code)
        {
            // The "as" cast yields null when the parse result does not implement IValParseData.
            var l_parseData = this.Parse(code);
            return l_parseData as IValParseData;
        }
        #endregion
    }
}
