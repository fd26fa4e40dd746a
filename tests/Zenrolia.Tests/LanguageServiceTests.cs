/*
 * Tests of the VAL language core: lexer token ids and classifications, parser syntax trees and
 * error reporting, syntax visitors and node lookup by offset, program contexts and type
 * conversion, equality of model objects, reading program code from files or open editors, and the
 * provider-driven lists and function tagging of ActiproSyntaxLanguage. Parser tests go through
 * parse, which sends the code through a ValParser, and body, which pulls out the single routine
 * body. Program file tests write real files under a temporary directory unique to each instance,
 * which Dispose removes after each test. Small local classes implement the editor watcher,
 * application watcher and value provider interfaces so that each test controls what the language
 * sees.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.Text.Parsing.Implementation;
using Zenrolia.IO;
using Zenrolia.Robotics.Controller;
using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Exceptions;
using Zenrolia.Robotics.Language.Models;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Documents;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Models.Watchers;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Services;
using Xunit;
using ClassificationType = Zenrolia.Robotics.Language.Models.Documents.ClassificationType;
using Expression = Zenrolia.Robotics.Language.Models.Language.Expression;
using IOPath = System.IO.Path;

namespace Zenrolia.Tests
{
    /// <summary>VAL code in 002: tokens, syntax trees and their errors, the program context and type model, program files.</summary>
    public class LanguageServiceTests : IDisposable
    {
        /// <summary>
        /// Shared by several tests, which look up positions in this text with IndexOf; changing it
        /// moves those offsets and the expected names.
        /// </summary>
        private const string Routine = "begin\n  x = 1 + 2\n  if x == 3\n    call lib:prog(x, \"a\")\n  endIf\nend\n";

        /// <summary>
        /// A new GUID makes the directory unique to each test instance, so tests that run side by
        /// side never share files.
        /// </summary>
        private readonly string m_root = IOPath.Combine(IOPath.GetTempPath(), "zenrolia-val-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // The directory may not exist if the test never wrote a file, so it is only deleted,
            // recursively, when present.
            if (Directory.Exists(m_root))
                Directory.Delete(m_root, true);
        }

        private static IValParseData parse(string code)
        {
            // A fresh parser is used for each call; the request is named "test", reads the code
            // from a string buffer, and its last argument is null.
            var parser = new ValParser();
            return (IValParseData)parser.Parse(new ParseRequest("test", new StringTextBufferReader(code), parser, null));
        }

        /// <summary>
        /// Expects the compilation unit to hold exactly one statement, the routine body; Single
        /// throws if there are none or several.
        /// </summary>
        private static RoutineBody body(IValParseData data) => (RoutineBody)((CompilationUnit)data.Ast).Statements.Single();

        /// <summary>Errors as "line: description", lines counted from 1.</summary>
        private static string[] errors(IValParseData data)
            => data.Errors.Select(e => data.Snapshot.OffsetToPosition(e.StartOffset).Line + ": " + e.Description).ToArray();

        [Fact]
        public void The_lexer_gives_each_token_its_id_and_classification()
        {
            // Two lines: a comparison with a trailing comment, then a string assignment.
            var tokens = new ValLexer(new ValClassificationTypeProvider()).Tokenize(new StringTextBufferReader("if x == true // go\n  s = \"a\""));

            // Whitespace, including the line break, is a token of its own; the comment splits into
            // start delimiter, text and end delimiter, the string into start delimiter, text and
            // end delimiter, and true is lexed as a Constant.
            Assert.Equal(new[] { ValTokenId.If, ValTokenId.Whitespace, ValTokenId.Identifier, ValTokenId.Whitespace, ValTokenId.Equality, ValTokenId.Whitespace,
                                 ValTokenId.Constant, ValTokenId.Whitespace, ValTokenId.SingleLineCommentStartDelimiter, ValTokenId.SingleLineCommentText,
                                 ValTokenId.SingleLineCommentEndDelimiter, ValTokenId.Whitespace, ValTokenId.Identifier, ValTokenId.Whitespace,
                                 ValTokenId.Assignment, ValTokenId.Whitespace, ValTokenId.PrimaryStringStartDelimiter, ValTokenId.PrimaryStringText,
                                 ValTokenId.PrimaryStringEndDelimiter },
                         tokens.Select(t => t.Id));
            // The indexes pick the meaningful tokens from the list above: 0 if, 2 x, 4 ==, 6 true,
            // 8 and 9 the comment delimiter and text, 16 and 17 the string delimiter and text.
            Assert.Equal(new[] { ClassificationType.Keyword, ClassificationType.Identifier, ClassificationType.Operator, ClassificationType.Constant,
                                 ClassificationType.CommentsDelimiter, ClassificationType.Comments, ClassificationType.StringDelimiter, ClassificationType.String },
                         new[] { 0, 2, 4, 6, 8, 9, 16, 17 }.Select(i => tokens[i].GetClassificationType()).ToArray());
            // Whitespace, token 1, gets the Default classification.
            Assert.Equal(ClassificationType.Default, tokens[1].GetClassificationType());
        }

        [Fact]
        public void A_routine_parses_into_its_statements_without_errors()
        {
            IValParseData data = parse(Routine);

            Assert.Empty(data.Errors);
            List<Statement> statements = body(data).Statements.ToList();
            // An assignment is an ExpressionStatement around a BinaryExpression whose operator is
            // Assignment, with the target as its left side.
            var assignment = (BinaryExpression)((ExpressionStatement)statements[0]).Expression;
            Assert.Equal(Operator.Assignment, assignment.Operator);
            Assert.Equal("x", ((SimpleName)assignment.LeftExpression).Identifier);
            Assert.Equal(Operator.Addition, ((BinaryExpression)assignment.RightExpression).Operator);
            var ifStatement = (IfStatement)statements[1];
            Assert.Equal(Operator.IsEqual, ((BinaryExpression)ifStatement.ConditionExpression).Operator);
            // The called program lib:prog is a MemberAccess whose target is the SimpleName lib and
            // whose member is prog.
            ExpressionInvocation program = ((CallStatement)ifStatement.TrueStatements.Single()).Program;
            var target = (MemberAccess)program.Target;
            Assert.Equal(new[] { "lib", "prog" }, new[] { ((SimpleName)target.Target).Identifier, target.Member });
            // The string literal's value has no quotes.
            Assert.Equal("a", ((StringLiteral)program.Arguments[1]).Value);
            // An offset one past the start of lib still returns the whole token text.
            Assert.Equal("lib", data.GetTokenText(Routine.IndexOf("lib", StringComparison.Ordinal) + 1));
        }

        [Fact]
        public void A_missing_endIf_is_an_error_on_the_line_of_end()
        {
            IValParseData data = parse("begin\n  if x == 3\n    x = 2\nend\n");

            // Take(1) checks only the first error, so other errors after it do not fail the test.
            Assert.Equal(new[] { "4: endIf expected" }, errors(data).Take(1));
            // Even without endIf the if keeps its one statement, so the tree stays usable after
            // the error.
            Assert.IsType<ExpressionStatement>(((IfStatement)body(data).Statements.Single()).TrueStatements.Single());
        }

        [Fact]
        public void An_unknown_character_is_an_error_on_its_line()
        {
            IValParseData data = parse("begin\n  x = 1\n  y = 1 § 2\nend\n");

            // The unknown character gives exactly one error, reported as a missing line end on its
            // own line.
            Assert.Equal(new[] { "3: new line expected" }, errors(data));
            // Both statements are kept; the one on the faulty line is not dropped.
            Assert.Equal(2, body(data).Statements.Count);
        }

        [Fact]
        public void Library_programs_are_invoked_in_expressions_and_task_creations()
        {
            IValParseData data = parse("begin\n  x = lib:f(1)\n  taskCreate \"t\", 10, lib:prog(x)\nend\n");

            Assert.Empty(data.Errors);
            // lib:f(1) on the right of an assignment parses as an ExpressionInvocation.
            Assert.IsType<ExpressionInvocation>(((BinaryExpression)((ExpressionStatement)body(data).Statements[0]).Expression).RightExpression);
            ExpressionInvocation program = ((TaskCreateStatement)body(data).Statements[1]).Program;
            Assert.Equal("prog", ((MemberAccess)program.Target).Member);
            // The program given to taskCreate counts as being inside an instruction statement.
            Assert.True(program.IsInAnInstructionStatement());
        }

        [Fact]
        public void An_expression_parses_alone_and_gives_its_token_texts()
        {
            // ParseExpression parses a bare expression, so the Ast is the expression itself, not a
            // compilation unit.
            IValParseData data = ValParser.ParseExpression("speed * 2 + a[i].x");

            Assert.Empty(data.Errors);
            var sum = (BinaryExpression)data.Ast;
            // * binds tighter than +, so the left side of the sum is the product.
            Assert.Equal(Operator.Multiplication, ((BinaryExpression)sum.LeftExpression).Operator);
            var member = (MemberAccess)sum.RightExpression;
            Assert.Equal("x", member.Member);
            // a[i].x parses as a MemberAccess over an ElementAccess over the SimpleName a.
            Assert.Equal("a", ((SimpleName)((ElementAccess)member.Target).Target).Identifier);
            Assert.Equal("speed", data.GetTokenText(2));
            // Offset 2 lies inside speed and offset 5 lies just past its last letter, where the
            // space starts; both return speed.
            Assert.Equal("speed", data.GetTokenText(5));
        }

        /// <summary>
        /// Collects the identifier of each SimpleName in visit order; DefaultVisit only recurses
        /// into children, and Visit(SimpleName) adds the name without going deeper.
        /// </summary>
        private sealed class NameCollector : ValSyntaxVisitor
        {
            public readonly List<string> Names = new List<string>();

            protected override void DefaultVisit(IValAstNode node)
            {
                foreach (IValAstNode child in node.GetChildren())
                    child.Accept(this);
            }

            public override void Visit(SimpleName node)
            {
                Names.Add(node.Identifier);
            }
        }

        private sealed class StatementCounter : ValSyntaxVisitor<int>
        {
            /// <summary>
            /// Counts the Statement nodes in the subtree, adding 1 for the node itself when it is
            /// one and then the sums of all its children.
            /// </summary>
            protected override int DefaultVisit(IValAstNode node) => (node is Statement ? 1 : 0) + node.GetChildren().Sum(c => c.Accept(this));
        }

        [Fact]
        public void Visitors_walk_the_tree_and_nodes_are_found_by_offset()
        {
            IValParseData data = parse(Routine);
            var collector = new NameCollector();
            ((CompilationUnit)data.Ast).Accept(collector);

            // In Routine: the assignment target x, the x in the condition, the call's lib and the
            // argument x; prog is held as a member string, not a SimpleName, so it is missing.
            Assert.Equal(new[] { "x", "x", "lib", "x" }, collector.Names);
            // 3 is the assignment, the if and the call, so the routine body itself is not counted
            // as a Statement.
            Assert.Equal(3, data.Ast.Accept(new StatementCounter()));
            // Two characters before prog, past the colon, lands on the last letter of lib.
            IValAstNode node = data.Ast.FindDescendantNode(Routine.IndexOf("prog", StringComparison.Ordinal) - 2);
            Assert.Equal("lib", ((SimpleName)node).Identifier);
            Assert.IsType<MemberAccess>(node.GetParent());
            Assert.IsType<CallStatement>(node.GetParent<Statement>());
            Assert.True(node.IsOrIsInside<IfStatement>());
        }

        [Fact]
        public void A_program_context_joins_language_application_and_program()
        {
            var point = new ValType("pointRx");
            var jointPoint = new ValType("jointRx", point);
            // A third type whose only part in the assertions is that GetConcreteTypes(point) does
            // not list it.
            var abstractPoint = new ValType("point", "point", Enumerable.Empty<IValField>(), new ValAnyType(), true);
            var types = new ValTypeRepository(new IValType[] { point, jointPoint, abstractPoint });
            // p is a one-dimensional num array taken from the repository.
            var program = new ValProgram(null, new ValProgramId("start.pgx", "start"),
                                         parameters: new[] { new ValParameter("p", types.GetArray("num", 1), Modifier.Reference) });
            var application = new ValApplication(new ValApplicationId("app.vap"), new IValType[] { point, jointPoint, abstractPoint },
                                                 new[] { new ValData("home", types.Get("pointRx"), Accessibility.Public) },
                                                 Enumerable.Empty<ValLibrary>(), new[] { program });

            // A null language is accepted; the context's data, parameters and types come from the
            // application and program.
            var context = new ProgramContext(null, application, program);

            Assert.Equal("app.vap", context.Id.ToString());
            Assert.Equal(new[] { "home" }, context.Data.Select(d => d.Name));
            Assert.Equal("p", context.Parameters.Single().Name);
            // Only jointRx, derived from pointRx, is listed; pointRx itself is not.
            Assert.Equal(new[] { "jointRx" }, context.GetConcreteTypes(point).Select(t => t.Name));
            Assert.True(jointPoint.CanConvertTo(context, point));
            // Conversion goes one way only, from the derived type to its base.
            Assert.False(point.CanConvertTo(context, jointPoint));
            // Arrays convert when their element types do and their dimension counts are both 1.
            Assert.True(types.GetArray("jointRx", 1).CanConvertTo(context, types.GetArray("pointRx", 1)));
            // The repository returns the very instance it was given.
            Assert.Same(point, types.Get("pointRx"));
            // Even with no application types, the language repository knows void.
            Assert.NotNull(new ValTypeLanguageRepository(new IValType[0]).Get("void"));
        }

        [Fact]
        public void Equal_types_and_variables_hash_alike_and_differ_from_null_and_other_kinds()
        {
            var num = new ValType("num");
            // Two separate arrays over equal data with the same dimensions, 2 and 3.
            var first = new ValDataArray(new ValData("t", num, Accessibility.Public), new[] { 2, 3 });
            var second = new ValDataArray(new ValData("t", num, Accessibility.Public), new[] { 2, 3 });

            Assert.Equal(first, second);
            Assert.Equal(first.GetHashCode(), second.GetHashCode());
            // Two types that differ only in their second constructor argument still hash alike.
            Assert.Equal(new ValType("n", "num").GetHashCode(), new ValType("n", "number").GetHashCode());
            Assert.False(new ValData("t", num, Accessibility.Public).Equals((object)null));
            // A parameter and a local with the same name and type are not equal.
            Assert.False(new ValParameter("t", num, Modifier.None).Equals(new ValLocal("t", num)));
            Assert.False(new ValProgram(null, new ValProgramId("a.pgx", "a")).Equals("a"));
        }

        /// <summary>
        /// Holds the code of each program that counts as open in an editor;
        /// GetEditorCodeForThisProgram uses the dictionary indexer, which throws
        /// KeyNotFoundException for a program that is not open, so IsThisProgramOpen has to be
        /// checked first.
        /// </summary>
        private sealed class EditorWatcher : IProgramEditorWatcher
        {
            public readonly Dictionary<ValProgramId, string> Open = new Dictionary<ValProgramId, string>();

            public bool IsThisProgramOpen(ValProgramId programId) => Open.ContainsKey(programId);

            public string GetEditorCodeForThisProgram(ValProgramId programId) => Open[programId];
        }

        /// <summary>Writes a program file through 001's program serializer, as an application saves it.</summary>
        private string writePrograms(params VALProgram[] programs)
        {
            // The controller's partitions and version folders live under m_root, so Dispose
            // removes them too; only its application factory's save context is used.
            var controller = new ControllerFile(null, new Partitions(IOPath.Combine(m_root, "controller")),
                                                new ControllerVersion("s8.10.2", new Version(6, 0), IOPath.Combine(m_root, "version")), null);
            string path = IOPath.Combine(m_root, "start.pgx");
            new VALProgramContainer(path, programs).SaveAs(path, controller.ApplicationFactory.programSaveContext);
            return path;
        }

        [Fact]
        public void The_code_of_a_program_is_read_from_its_program_file_unless_an_editor_holds_it()
        {
            // Two programs in one file: empty, private with empty code, and start, public with
            // code using CRLF line breaks.
            string path = writePrograms(new VALProgram("empty", "", Access.PRIVATE, null, new VALParameter[0], new VALLocalVariable[0]),
                                        new VALProgram("start", "begin\r\n  call empty()\r\nend", Access.PUBLIC, null, new VALParameter[0], new VALLocalVariable[0]));
            var watcher = new EditorWatcher();
            var start = new ValProgram(watcher, new ValProgramId(path, "start"), new ProgramCodeReader());

            // Code read from the file keeps its CRLF line breaks.
            Assert.Equal("begin\r\n  call empty()\r\nend", start.Code);
            // A program with no code reads back as an empty string, not null.
            Assert.Equal("", new ProgramCodeReader().Read(new ValProgramId(path, "empty")));
            // Once the watcher holds the program as open, Code returns the editor text instead of
            // the file's, so it is read again on each access.
            watcher.Open[start.Id] = "begin\nend";
            Assert.Equal("begin\nend", start.Code);
            // A path with no file throws UnknowProgramPathException.
            Assert.Throws<UnknowProgramPathException>(() => new ProgramCodeReader().Read(new ValProgramId(IOPath.Combine(m_root, "none.pgx"), "start")));
        }

        private sealed class ValueProvider : IClassificationTypeValueProvider
        {
            /// <summary>
            /// A mutable list, so a test can add functions and then ask the language to refresh
            /// them.
            /// </summary>
            public readonly List<ValFunction> Functions = new List<ValFunction> { new ValFunction("abs", new ValType("num")) };

            public LanguageVersion Version => LanguageVersion.V4;

            public IEnumerable<string> GetKeywords() => new[] { "if", "endIf" };

            public IEnumerable<ValConstant> GetConstants() => new[] { new ValConstant("PI", new ValType("num")) };

            public IEnumerable<ValFunction> GetFunctions() => Functions;

            public IEnumerable<ValLibraryFunction> GetLibraryFunctions() => new[] { new ValLibraryFunction(new ValFunction("open", new ValType("bool"))) };
        }

        private sealed class ApplicationWatcher : IApplicationWatcher
        {
            /// <summary>
            /// Returned for every program id; it stays null when never set.
            /// </summary>
            public IApplicationContentProvider Application;

            public IApplicationContentProvider GetApplicationForThisProgram(ValProgramId id) => Application;
        }

        [Fact]
        public void The_language_object_parses_code_without_a_value_provider()
        {
            var language = new ActiproSyntaxLanguage(null);
            bool updated = false;
            // FunctionsUpdated is raised by UpdateFunctions even when the language has no
            // provider.
            language.FunctionsUpdated += (sender, e) => updated = true;

            IValParseData data = language.ParseCode("begin\n  if x == 3\n    x = 2\nend\n");

            // ParseCode reports the same first error as the parser used directly.
            Assert.Equal(new[] { "4: endIf expected" }, errors(data).Take(1));
            Assert.Empty(language.Keywords);
            language.UpdateFunctions();
            Assert.True(updated);
            // Without a provider the refresh leaves the function list empty.
            Assert.Empty(language.Functions);
        }

        [Fact]
        public void The_language_object_takes_the_provider_s_constants_functions_and_instructions()
        {
            var language = new ActiproSyntaxLanguage(new ValueProvider());

            IValParseData data = language.ParseCode("begin\n  x = abs(PI)\nend\n");

            Assert.Empty(data.Errors);
            // PI parses as a ConstantLiteral because the provider lists it as a constant.
            Assert.Equal("PI", ((ConstantLiteral)((ExpressionInvocation)((BinaryExpression)((ExpressionStatement)body(data).Statements[0]).Expression).RightExpression).Arguments[0]).Value);
            // taskCreate is the only instruction listed, and the provider has no member that
            // supplies instructions.
            Assert.Equal(new[] { "taskCreate" }, language.Instructions.Select(i => i.Name));
            Assert.Equal(new[] { "abs" }, language.Functions.Select(f => f.Name));
            // Library functions go to FunctionsForLibrary, apart from Functions.
            Assert.Equal(new[] { "open" }, language.FunctionsForLibrary.Select(f => f.Name));
        }

        [Fact]
        public void A_program_opens_as_a_document_whose_context_comes_from_the_application_watcher()
        {
            var language = new ActiproSyntaxLanguage(new ValueProvider());
            var watcher = new EditorWatcher();
            // The program has no code reader here; its code comes from the watcher, which holds it
            // as open.
            var program = new ValProgram(watcher, new ValProgramId("start.pgx", "start"));
            watcher.Open[program.Id] = "begin\n  x = abs(1)\n  call lib:go()\nend\n";
            // The application holds this program, which the context built later lists as its only
            // program.
            language.RegisterService<IApplicationWatcher>(new ApplicationWatcher
            {
                Application = new ValApplication(new ValApplicationId("app.vap"), new IValType[0], new ValData[0], new ValLibrary[0], new[] { program })
            });

            IProgramDocument document = new ProgramEditorFactory().Create(language, program);

            Assert.Same(program, document.CurrentProgram);
            Assert.Same(language, document.SyntaxLanguage);
            Assert.Equal(watcher.Open[program.Id], document.CurrentCode);
            // A new document has a tab size of 2 and starts unmodified.
            Assert.Equal(2, document.TabSize);
            Assert.False(document.IsModified);
            // The parse result is already available when the factory returns.
            Assert.IsType<CallStatement>(body(document.ValParseData).Statements[1]);
            ActiproSoftware.Text.TextSnapshotRange line = document.GetLineRange(3);
            Assert.Equal("call lib:go()", line.Snapshot.GetSubstring(line.TextRange));
            // The context takes its programs from the application watcher and its functions from
            // the value provider.
            IProgramContext context = language.GetService<IProgramContextFactory>().CreateContext(document);
            Assert.Equal(new[] { "start" }, context.Programs.Select(p => p.Name));
            Assert.Equal(new[] { "abs" }, context.Functions.Select(f => f.Name));
        }

        [Fact]
        public void Refreshed_functions_are_tagged_in_open_documents()
        {
            var provider = new ValueProvider();
            var language = new ActiproSyntaxLanguage(provider);
            var watcher = new EditorWatcher();
            var program = new ValProgram(watcher, new ValProgramId("start.pgx", "start"));
            // abs(1) is a plain call, sin is not yet known, y.abs(3) is a member call, and call
            // abs() is a call statement.
            watcher.Open[program.Id] = "begin\n  x = abs(1) + sin(2) + y.abs(3)\n  call abs()\nend\n";
            language.RegisterService<IApplicationWatcher>(new ApplicationWatcher());
            var document = (ICodeDocument)new ProgramEditorFactory().Create(language, program);
            FunctionTagger tagger = language.GetService<CodeDocumentTaggerProvider<FunctionTagger>>().GetTagger(document);
            ActiproSoftware.Text.ITextSnapshot snapshot = ((IEditorDocument)document).CurrentSnapshot;
            // Collects the text of every function tag over the whole snapshot.
            Func<string[]> tagged = () => tagger.GetTags(new NormalizedTextSnapshotRangeCollection(snapshot.SnapshotRange), null)
                                                .Select(t => snapshot.GetSubstring(t.SnapshotRange.TextRange)).ToArray();
            int changes = 0;
            tagger.TagsChanged += (sender, e) => changes++;

            // Only the plain call abs(1) is tagged; y.abs and the abs in the call statement are
            // not.
            Assert.Equal(new[] { "abs" }, tagged());
            provider.Functions.Add(new ValFunction("sin", new ValType("num")));
            language.UpdateFunctions();
            // After UpdateFunctions TagsChanged fires exactly once, and sin is tagged along with
            // abs.
            Assert.Equal(1, changes);
            Assert.Equal(new[] { "abs", "sin" }, tagged());
        }
    }
}
