/*
 * Builds an LL parser grammar for the Val language on the Actipro parsing framework, turning
 * tokens into a typed syntax tree. The constructor creates the shared terminal and nonterminal
 * sets and then runs a chain of Configure methods. Each Configure method assigns a production to
 * one nonterminal and calls the Configure methods for the nonterminals it uses, from the
 * compilation unit down through statements, expressions and literals. Labels from the constants
 * region tag matched pieces so that each production's tree-construction side can place them into
 * node properties. Two error handlers skip ahead to a line end or to the next statement, so one
 * mistake does not stop the parse of the rest.
 */
using System;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.LLParser;
using ActiproSoftware.Text.Parsing.LLParser.Implementation;

namespace Zenrolia.Robotics.Language.Models.Language.Grammars
{
    /// <summary>
    ///     Represents the Val grammar
    /// </summary>
    /// <seealso cref="ActiproSoftware.Text.Parsing.LLParser.Implementation.Grammar" />
    internal sealed class ValGrammar : Grammar
    {
        #region Constants


        /// <summary>
        /// Label names attached to matched subterms so a production's tree-construction side can
        /// fetch them with AstFrom or AstChildrenFrom. A label only needs to be unique within one
        /// production, which is why several productions reuse the same names.
        /// </summary>
        private const string IfTrueStatements = "IfTrueStatements";
        private const string MoreElseIfStatements = "MoreElseIfStatements";
        private const string ElseStatements = "ElseStatements";
        private const string ElseIfTrueStatements = "ElseIfTrueStatements";
        private const string MoreStatements = "MoreStatements";
        private const string ToExpression = "ToExpression";
        private const string StepExpression = "StepExpression";
        private const string MoreArguments = "MoreArguments";
        private const string LeftExpression = "LeftExpression";
        /// <summary>
        /// Holds the label "Operator". A constant named Operator would hide the Operator enum that
        /// the expression productions use, as in Operator.Assignment.
        /// </summary>
        private const string OperatorKind = "Operator";
        private const string RightExpression = "RightExpression";
        private const string PrefixExpression = "PrefixExpression";
        private const string MoreSuffix = "MoreSuffix";
        /// <summary>
        /// These are also the names of the two nodes built in ConfigureSuffixExpression. Being
        /// internal, they are visible to other types in the assembly.
        /// </summary>
        internal const string MemberAccessSuffix = "MemberAccessSuffix";
        internal const string ElementAccessSuffix = "ElementAccessSuffix";
        private const string Identifier = "Identifier";
        private const string Member = "Member";
        private const string Name = "Name";
        private const string Priority = "Priority";
        private const string Overrun = "overrun";
        private const string Colon = "Colon";
        private const string Comment = "Comment";
        private const string Startcomment = "StartComment";
        private const string SwitchSections = "SwitchStatements";
        #endregion Constants

        #region Fields
        /// <summary>
        /// Terminal symbols shared by every production. Each Configure method reads this same
        /// instance, so a terminal is one object across the whole grammar.
        /// </summary>
        private readonly ValTerminals m_valTerminals;
        /// <summary>
        /// Nonterminals whose Production properties the Configure methods fill in. Productions hold
        /// references to these objects, so a nonterminal can appear in a production before its own
        /// production is assigned. This is what allows the recursion between statements and the
        /// blocks that contain them.
        /// </summary>
        private readonly ValNonTerminals m_valNonTerminals;
        /// <summary>
        /// Decides which nonterminal ConfigureProductions installs as Root.
        /// </summary>
        private readonly ValGrammarRootNonTerminal m_rootNonTerminal;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Defaults to parsing a whole compilation unit. Passing Expression makes the grammar parse
        /// a single expression instead.
        /// </summary>
        public ValGrammar(ValGrammarRootNonTerminal rootNonTerminal = ValGrammarRootNonTerminal.CompilationUnit): base("Val")
        {
            m_rootNonTerminal = rootNonTerminal;

            // Both symbol sets must exist before ConfigureProductions runs, since every Configure
            // method dereferences them.
            this.m_valTerminals = new ValTerminals();
            this.m_valNonTerminals = new ValNonTerminals();

            this.ConfigureProductions();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Error handler for the repeated Statement terms in blocks. It discards tokens until one
        /// either can begin a statement or is accepted by ValTokenId.IsEndKeyword, or until input
        /// runs out. Stopping at an end keyword without consuming it lets the enclosing production
        /// still match its own closing keyword after a bad line in its body.
        /// </summary>
        private IParserErrorResult AdvanceToStatementOrBlockEnd(IParserState state)
        {
            // The error is reported at the lookahead before anything is skipped, so its position
            // marks the first unusable token.
            state.ReportError(ParseErrorLevel.Error, "statement expected", state.TokenReader.LookAheadToken);

            while (!state.TokenReader.IsAtEnd)
            {
                // CanMatch tests whether a Statement could begin at the current lookahead. When
                // either test passes, the reader is left on that token so parsing resumes there.
                if (ValTokenId.IsEndKeyword(state.TokenReader.LookAheadToken.Id) ||((Symbol) this.m_valNonTerminals.Statement).CanMatch(state))
                    return ParserErrorResults.Continue;

                // Skips exactly one token per pass. At end of input the loop exits and the same
                // Continue result is returned.
                state.TokenReader.Advance();
            }

            return ParserErrorResults.Continue;
        }
        /// <summary>
        /// Error handler for terms that must end a line. It reports "new line expected", then skips
        /// to the next LineTerminator and consumes it, so parsing resumes at the start of the
        /// following line. For the line x = 1 2, the expression statement matches x = 1, fails on
        /// the stray 2, and the rest of that line is dropped.
        /// </summary>
        private IParserErrorResult AdvanceToLineTerminator(IParserState state)
        {
            state.ReportError(ParseErrorLevel.Error, "new line expected", state.TokenReader.LookAheadToken);

            // AdvanceTo reports whether a line terminator was found; only then is that terminator
            // consumed with Advance.
            if (state.TokenReader.AdvanceTo((int) ValTokenId.LineTerminator))
                state.TokenReader.Advance();

            return ParserErrorResults.Ignore;
        }
        /// <summary>
        /// Builds the top-level production and then starts the Configure chain. The chain runs in
        /// full whichever root is chosen, and the Expression root relies on the expression
        /// productions that this chain sets.
        /// </summary>
        private void ConfigureProductions()
        {
            // A compilation unit is any number of blank lines or comments, exactly one routine
            // body labelled routineBody, then any further blank lines or comments. A bad line in
            // the leading or trailing part is skipped up to its line terminator. The routine body
            // node is added to the CompilationUnit node's Statements collection.
            var compilationUnit = new NonTerminal("completionUnit")
            {
                Production = (this.m_valTerminals.LineTerminator | this.m_valNonTerminals.CommentStatement).OnError(this.AdvanceToLineTerminator).ZeroOrMore() +
                     (this.m_valNonTerminals.RoutineBody["routineBody"]).OnErrorIgnore() +
                     (this.m_valTerminals.LineTerminator | this.m_valNonTerminals.CommentStatement).OnError(this.AdvanceToLineTerminator).ZeroOrMore()
                         > Grammar.Ast<CompilationUnit>().AddToCollectionProperty(o => o.Statements, Grammar.AstFrom("routineBody"))
            };

            // This is the only call that gives CommentStatement its production. That production is
            // used here, in Statement and in the switch body.
            this.ConfigureCommentStatement();
            // Sets RoutineBody and, through its chain of calls, every statement and expression
            // production.
            this.ConfigureRoutineBody();
            
            // Any enum value other than these two leaves Root unassigned.
            switch (this.m_rootNonTerminal)
            {
                case ValGrammarRootNonTerminal.CompilationUnit:
                    this.Root = compilationUnit;
                    break;
                case ValGrammarRootNonTerminal.Expression:
                    // Expression already has a production at this point, because the
                    // ConfigureRoutineBody chain above reached ConfigureExpression.
                    this.Root = this.m_valNonTerminals.Expression;
                    break;
            }
        }
       
        /// <summary>
        /// A routine body is Begin, a line end, zero or more statements gathered under the
        /// statement label, then End and an optional line end. A missing End is reported and
        /// parsing continues, so the RoutineBody node is still built from the statements already
        /// read.
        /// </summary>
        private void ConfigureRoutineBody()
        {
            this.m_valNonTerminals.RoutineBody.Production =
                this.m_valTerminals.Begin +
                (this.m_valTerminals.LineTerminator).OnError(this.AdvanceToLineTerminator) +
                (this.m_valNonTerminals.Statement).OnError(this.AdvanceToStatementOrBlockEnd).ZeroOrMore().SetLabel("statement") +
                (this.m_valTerminals.End).OnErrorContinue() +
                (this.m_valTerminals.LineTerminator).Optional()
                    > Grammar.Ast<RoutineBody>().AddToCollectionProperty(o => o.Statements, Grammar.AstChildrenFrom("statement"));

            // Statement is already referenced in the production above and receives its own
            // production here.
            this.ConfigureStatements();
        }


        /// <summary>
        /// A comment is a start delimiter, optional text and an end delimiter. A missing end
        /// delimiter is accepted without an error report. The Startcomment and Comment labels are
        /// attached, but the tree construction builds a CommentStatement node without reading them.
        /// </summary>
        private void ConfigureCommentStatement()
        {
            this.m_valNonTerminals.CommentStatement.Production =
                (this.m_valTerminals.SingleLineCommentStartDelimiter)[Startcomment] +
                (this.m_valTerminals.SingleLineCommentText)[Comment].Optional() +
                (this.m_valTerminals.SingleLineCommentEndDelimiter).OnErrorNoReport()
                    > Grammar.Ast<CommentStatement>();
        }

        private void ConfigureStatements()
        {
            // A bare line terminator yields a null node, so empty lines add no entry to any
            // statement list. Every other alternative forwards the node its nonterminal built,
            // unchanged. ExpressionStatement is listed last and covers lines that begin with an
            // expression, such as x = 1.
            this.m_valNonTerminals.Statement.Production =
                (this.m_valTerminals.LineTerminator > (ITreeConstructionNode) null) |
                ((this.m_valNonTerminals.CommentStatement)["commentStatement"] > Grammar.AstFrom("commentStatement")) |
                ((this.m_valNonTerminals.IterationStatement)["iterationStatement"] > Grammar.AstFrom("iterationStatement")) |
                ((this.m_valNonTerminals.SelectionStatement)["selectionStatement"] > Grammar.AstFrom("selectionStatement")) |
                ((this.m_valNonTerminals.CallStatement)["callStatement"] > Grammar.AstFrom("callStatement")) |
                ((this.m_valNonTerminals.ReturnStatement)["returnStatement"] > Grammar.AstFrom("returnStatement")) |
                ((this.m_valNonTerminals.TaskCreateSyncStatement)["taskCreateSyncStatement"] > Grammar.AstFrom("taskCreateSyncStatement")) |
                ((this.m_valNonTerminals.TaskCreateStatement)["taskCreateStatement"] > Grammar.AstFrom("taskCreateStatement")) |
                ((this.m_valNonTerminals.PrintStatement)["printStatement"] > Grammar.AstFrom("printStatement")) |
                ((this.m_valNonTerminals.ExpressionStatement)["expressionStatement"] > Grammar.AstFrom("expressionStatement"));

            // Each statement kind is configured after Statement itself. Several of these calls
            // configure Expression or ExpressionInvocation again, which only reassigns the same
            // production.
            this.ConfigureIterationStatement();
            this.ConfigureSelectionStatement();
            this.ConfigureCallStatement();
            this.ConfigureReturnStatement();
            this.ConfigureTaskCreateStatement();
            this.ConfigureTaskCreateSyncStatement();
            this.ConfigurePrintStatement();
            this.ConfigureExpressionStatement();
        }

        /// <summary>
        /// Task creation with sync: the keyword, then a name, a priority and an overrun expression,
        /// then the program invocation, separated by commas and ending the line. The second
        /// argument, labelled Priority, is stored in the node's Period property, the third in
        /// Overrun and the invocation in Program. Every piece uses OnErrorContinue, so a missing
        /// piece is reported and left unset while the rest still parse.
        /// </summary>
        private void ConfigureTaskCreateSyncStatement()
        {
            this.m_valNonTerminals.TaskCreateSyncStatement.Production =
                    this.m_valTerminals.TaskCreateSync +
                    (this.m_valNonTerminals.Expression)[Name].OnErrorContinue() +
                    (this.m_valTerminals.Comma).OnErrorContinue() +
                    (this.m_valNonTerminals.Expression)[Priority].OnErrorContinue() +
                    (this.m_valTerminals.Comma).OnErrorContinue() +
                    (this.m_valNonTerminals.Expression)[Overrun].OnErrorContinue() +
                    (this.m_valTerminals.Comma).OnErrorContinue() +
                    (this.m_valNonTerminals.ExpressionInvocation)["expressionInvocation"].OnErrorContinue() +
                    (this.m_valTerminals.LineTerminator).OnError(this.AdvanceToLineTerminator)
                        >
                        Grammar.Ast<TaskCreateSyncStatement>()
                            .SetProperty(
                                o => o.Name,
                                Grammar.AstFrom(Name)
                            )
                            .SetProperty(
                                o => o.Period,
                                Grammar.AstFrom(Priority)
                            )
                            .SetProperty(
                                o => o.Overrun,
                                Grammar.AstFrom(Overrun)
                            )
                             .SetProperty(
                                o => o.Program,
                                Grammar.AstFrom("expressionInvocation")
                            );

                            // Gives ExpressionInvocation the production that the Program part must
                            // match.
                            this.ConfigureExpressionInvocation();
        }

        /// <summary>
        /// Like the sync form, but with only a name and a priority before the program invocation.
        /// These fill Name, Priority and Program respectively.
        /// </summary>
        private void ConfigureTaskCreateStatement()
        {
            this.m_valNonTerminals.TaskCreateStatement.Production =
                this.m_valTerminals.TaskCreate +
                (this.m_valNonTerminals.Expression)[Name].OnErrorContinue() +
                (this.m_valTerminals.Comma).OnErrorContinue() +
                (this.m_valNonTerminals.Expression)[Priority].OnErrorContinue() +
                (this.m_valTerminals.Comma).OnErrorContinue() +
                (this.m_valNonTerminals.ExpressionInvocation)["expressionInvocation"].OnErrorContinue() +
                (this.m_valTerminals.LineTerminator).OnError(this.AdvanceToLineTerminator)
                    >
                    Grammar.Ast<TaskCreateStatement>()
                        .SetProperty(
                            o => o.Name,
                            Grammar.AstFrom(Name)
                        )
                        .SetProperty(
                            o => o.Priority,
                            Grammar.AstFrom(Priority)
                        )
                        .SetProperty(
                            o => o.Program,
                            Grammar.AstFrom("expressionInvocation")
                        );

            this.ConfigureExpression();
            this.ConfigureExpressionInvocation();
        }

        /// <summary>
        /// A print statement is a question mark, one expression and a line end, as in ? x + 1. The
        /// expression goes to the PrintStatement node's Expression property.
        /// </summary>
        private void ConfigurePrintStatement()
        {
            this.m_valNonTerminals.PrintStatement.Production =
                this.m_valTerminals.QuestionMark +
                (this.m_valNonTerminals.Expression)["expression"].OnErrorContinue() +
                (this.m_valTerminals.LineTerminator).OnError(this.AdvanceToLineTerminator)
                    >
                    Grammar.Ast<PrintStatement>()
                        .SetProperty(
                            o => o.Expression,
                            Grammar.AstFrom("expression")
                        );

            this.ConfigureExpression();
        }

        /// <summary>
        /// A call statement is Call, a qualified name with a parenthesised argument list, and a
        /// line end. The resulting ExpressionInvocation node is stored in Program.
        /// </summary>
        private void ConfigureCallStatement()
        {
            this.m_valNonTerminals.CallStatement.Production =
                this.m_valTerminals.Call +
                (this.m_valNonTerminals.CallExpressionInvocation)["expression"].OnErrorContinue() +
                (this.m_valTerminals.LineTerminator).OnError(this.AdvanceToLineTerminator)
                    >
                    Grammar.Ast<CallStatement>()
                        .SetProperty(
                            o => o.Program,
                            Grammar.AstFrom("expression")
                        );

            // CallExpressionInvocation is only reached after the Call keyword, and no lookahead
            // callback is attached to it.
            this.ConfigureCallExpressionInvocation();
        }

        /// <summary>
        /// An if or a switch statement; each alternative forwards its node unchanged.
        /// </summary>
        private void ConfigureSelectionStatement()
        {
            this.m_valNonTerminals.SelectionStatement.Production =
                (this.m_valNonTerminals.IfStatement)["ifStatement"] > Grammar.AstFrom("ifStatement") |
                (this.m_valNonTerminals.SwitchStatement)["switchStatement"] > Grammar.AstFrom("switchStatement");

            this.ConfigureIfStatement();
            this.ConfigureSwitchStatement();

        }

        /// <summary>
        /// The true branch has no closing keyword of its own. Its loop stops at the first token
        /// that cannot start a statement, and the else-if loop, the optional else and EndIf are
        /// tried from there. FalseStatements takes the children of the node built by ElseStatement,
        /// so it holds the else-branch statements directly rather than a wrapper node.
        /// </summary>
        private void ConfigureIfStatement()
        {
            this.m_valNonTerminals.IfStatement.Production =
                this.m_valTerminals.If +
                (this.m_valNonTerminals.Expression)["expression"].OnErrorContinue() +
                (this.m_valTerminals.LineTerminator).OnError(this.AdvanceToLineTerminator) +
                (this.m_valNonTerminals.Statement).OnError(this.AdvanceToStatementOrBlockEnd).ZeroOrMore().SetLabel(IfTrueStatements) +
                (this.m_valNonTerminals.ElseIfStatement).OnError(this.AdvanceToStatementOrBlockEnd).ZeroOrMore().SetLabel(MoreElseIfStatements) +
                (this.m_valNonTerminals.ElseStatement)[ElseStatements].Optional() +
                (this.m_valTerminals.EndIf).OnErrorContinue() +
                (this.m_valTerminals.LineTerminator).OnError(this.AdvanceToLineTerminator)
                    >
                    Grammar.Ast<IfStatement>()
                        .SetProperty(o => o.ConditionExpression, Grammar.AstFrom("expression"))
                        .AddToCollectionProperty(o => o.TrueStatements, Grammar.AstChildrenFrom(IfTrueStatements))
                        .AddToCollectionProperty(o => o.ElseIfSections, Grammar.AstChildrenFrom(MoreElseIfStatements))
                        .AddToCollectionProperty(o => o.FalseStatements, Grammar.AstChildrenFrom(ElseStatements));

            this.ConfigureElseStatement();
            this.ConfigureElseIfStatement();
        }

        /// <summary>
        /// An else branch is Else, a line end and statements. It builds a plain node labelled
        /// ElseStatements whose children are those statements, and IfStatement unwraps that node
        /// into FalseStatements.
        /// </summary>
        private void ConfigureElseStatement()
        {
            this.m_valNonTerminals.ElseStatement.Production =
                this.m_valTerminals.Else +
                (this.m_valTerminals.LineTerminator).OnError(this.AdvanceToLineTerminator) +
                ((this.m_valNonTerminals.Statement).OnError(this.AdvanceToStatementOrBlockEnd).ZeroOrMore()).SetLabel(MoreStatements)
                > Grammar.Ast(ElseStatements, Grammar.AstChildrenFrom(MoreStatements));
        }

        /// <summary>
        /// An else-if section is ElseIf, a condition, a line end and statements, with no closing
        /// keyword. Its statement loop ends at the first token that cannot begin a statement. The
        /// condition and statements fill the ElseIfSection node.
        /// </summary>
        private void ConfigureElseIfStatement()
        {
            this.m_valNonTerminals.ElseIfStatement.Production =
                this.m_valTerminals.ElseIf +
                (this.m_valNonTerminals.Expression)["expression"].OnErrorContinue() +
                (this.m_valTerminals.LineTerminator).OnError(this.AdvanceToLineTerminator) +
                (this.m_valNonTerminals.Statement).OnError(this.AdvanceToStatementOrBlockEnd).ZeroOrMore().SetLabel(ElseIfTrueStatements)
                    >
                    Grammar.Ast<ElseIfSection>()
                        .SetProperty(o => o.ConditionExpression, Grammar.AstFrom("expression"))
                        .AddToCollectionProperty(o => o.Statements, Grammar.AstChildrenFrom(ElseIfTrueStatements));
        }

        /// <summary>
        /// A switch is Switch, a selector expression and a line end, then any mix of blank lines,
        /// comments, case sections and default sections, then EndSwitch and a line end. Blank lines
        /// yield null nodes. Comments, case sections and default sections are gathered under the
        /// SwitchSections label into the node's SwitchSections collection. The grammar accepts
        /// default sections at any position and more than once.
        /// </summary>
        private void ConfigureSwitchStatement()
        {
            this.m_valNonTerminals.SwitchStatement.Production =
                this.m_valTerminals.Switch +
                (this.m_valNonTerminals.Expression)["expression"].OnErrorContinue() +
                (this.m_valTerminals.LineTerminator).OnError(this.AdvanceToLineTerminator) +
                (
                    (this.m_valTerminals.LineTerminator > (ITreeConstructionNode) null) |
                    ((this.m_valNonTerminals.CommentStatement)["commentStatement"] > Grammar.AstFrom("commentStatement")) |
                    ((this.m_valNonTerminals.CaseSection)["caseStatement"] > Grammar.AstFrom("caseStatement")) |
                    ((this.m_valNonTerminals.DefaultCaseSection)["defaultCaseStatement"] > Grammar.AstFrom("defaultCaseStatement"))
                ).OnError(this.AdvanceToStatementOrBlockEnd).ZeroOrMore().SetLabel(SwitchSections) +  
                (this.m_valTerminals.EndSwitch).OnErrorContinue() +
                (this.m_valTerminals.LineTerminator).OnError(this.AdvanceToLineTerminator)
                    >
                    Grammar.Ast<SwitchStatement>()
                        .SetProperty(o => o.SwitchExpression, Grammar.AstFrom("expression"))
                        .AddToCollectionProperty(o => o.SwitchSections, Grammar.AstChildrenFrom(SwitchSections));

            this.ConfigureCaseSection();
            this.ConfigureDefaultCaseSection();
        }

        /// <summary>
        /// A default section is DefaultCase, a line end and statements, closed by Break on its own
        /// line. A missing Break is reported, and parsing moves on to the line-end check.
        /// </summary>
        private void ConfigureDefaultCaseSection()
        {
            this.m_valNonTerminals.DefaultCaseSection.Production =
                this.m_valTerminals.DefaultCase +
                (this.m_valTerminals.LineTerminator).OnError(this.AdvanceToLineTerminator) +
                ((this.m_valNonTerminals.Statement).OnError(this.AdvanceToStatementOrBlockEnd).ZeroOrMore()).SetLabel(MoreStatements) +
                (this.m_valTerminals.Break).OnErrorContinue() +
                (this.m_valTerminals.LineTerminator).OnError(this.AdvanceToLineTerminator)
                    >
                    Grammar.Ast<DefaultCaseSection>()
                        .AddToCollectionProperty(o => o.Statements, Grammar.AstChildrenFrom(MoreStatements));
        }

        /// <summary>
        /// A case section is Case followed by one or more comma-separated values, its statements,
        /// and a closing Break line. For case 1, 2 the argument list node has children 1 and 2, and
        /// both are added to ConditionsExpression.
        /// </summary>
        private void ConfigureCaseSection()
        {
            this.m_valNonTerminals.CaseSection.Production =
                this.m_valTerminals.Case +
                (this.m_valNonTerminals.ArgumentList)["argumentList"].OnErrorContinue() +
                (this.m_valTerminals.LineTerminator).OnError(this.AdvanceToLineTerminator) +
                ((this.m_valNonTerminals.Statement).OnError(this.AdvanceToStatementOrBlockEnd).ZeroOrMore()).SetLabel(MoreStatements) +
                (this.m_valTerminals.Break).OnErrorContinue() +
                (this.m_valTerminals.LineTerminator).OnError(this.AdvanceToLineTerminator)
                    >
                    Grammar.Ast<CaseSection>()
                        .AddToCollectionProperty(o => o.ConditionsExpression, Grammar.AstChildrenFrom("argumentList"))
                        .AddToCollectionProperty(o => o.Statements, Grammar.AstChildrenFrom(MoreStatements));
        }

        /// <summary>
        /// A do, while or for loop; each alternative forwards its node unchanged.
        /// </summary>
        private void ConfigureIterationStatement()
        {
            this.m_valNonTerminals.IterationStatement.Production =
                (this.m_valNonTerminals.DoStatement)["doStatement"] > Grammar.AstFrom("doStatement") |
                (this.m_valNonTerminals.WhileStatement)["whileStatement"] > Grammar.AstFrom("whileStatement") |
                (this.m_valNonTerminals.ForStatement)["forStatement"] > Grammar.AstFrom("forStatement");

            this.ConfigureDoStatement();
            this.ConfigureWhileStatement();
            this.ConfigureForStatement();
        }

        /// <summary>
        /// A do loop puts the body statements first and closes with Until and a condition, so the
        /// body loop ends at the Until keyword. For a body of x = x + 1 followed by until x &gt; 3,
        /// the body holds one ExpressionStatement and x &gt; 3 goes to ConditionExpression.
        /// </summary>
        private void ConfigureDoStatement()
        {
            this.m_valNonTerminals.DoStatement.Production =
                this.m_valTerminals.Do +
                (this.m_valTerminals.LineTerminator).OnError(this.AdvanceToLineTerminator) +
                (this.m_valNonTerminals.Statement).OnError(this.AdvanceToStatementOrBlockEnd).ZeroOrMore().SetLabel(MoreStatements) +
                (this.m_valTerminals.Until).OnErrorContinue() +
                (this.m_valNonTerminals.Expression)["expression"].OnErrorContinue() +
                (this.m_valTerminals.LineTerminator).OnError(this.AdvanceToLineTerminator)
                    >
                    Grammar.Ast<DoStatement>()
                        .SetProperty(o => o.ConditionExpression, Grammar.AstFrom("expression"))
                        .AddToCollectionProperty(o => o.Statements, Grammar.AstChildrenFrom(MoreStatements));
        }

        /// <summary>
        /// A while loop is While, a condition and a line end, then body statements closed by
        /// EndWhile on its own line.
        /// </summary>
        private void ConfigureWhileStatement()
        {
            this.m_valNonTerminals.WhileStatement.Production =
                this.m_valTerminals.While +
                (this.m_valNonTerminals.Expression)["expression"].OnErrorContinue() +
                (this.m_valTerminals.LineTerminator).OnError(this.AdvanceToLineTerminator) +
                (this.m_valNonTerminals.Statement).OnError(this.AdvanceToStatementOrBlockEnd).ZeroOrMore().SetLabel(MoreStatements) +
                (this.m_valTerminals.EndWhile).OnErrorContinue() +
                (this.m_valTerminals.LineTerminator).OnError(this.AdvanceToLineTerminator)
                    >
                    Grammar.Ast<WhileStatement>()
                        .SetProperty(o => o.ConditionExpression, Grammar.AstFrom("expression"))
                        .AddToCollectionProperty(o => o.Statements, Grammar.AstChildrenFrom(MoreStatements));
        }

        /// <summary>
        /// A for loop is For, a start expression, To, a limit expression and an optional Step part,
        /// then body statements closed by EndFor. The start expression is a full Expression. In for
        /// i = 1 to 10 step 2, it parses as the assignment i = 1 into ForExpression, with 10 in
        /// ToExpression and 2 in StepExpression. Without a Step part, the StepExpression label is
        /// never set.
        /// </summary>
        private void ConfigureForStatement()
        {
            this.m_valNonTerminals.ForStatement.Production =
                this.m_valTerminals.For +
                (this.m_valNonTerminals.Expression)["expression"].OnErrorContinue() +
                (this.m_valTerminals.To).OnErrorContinue() +
                (this.m_valNonTerminals.Expression)[ToExpression].OnErrorContinue() +
                (this.m_valTerminals.Step + (this.m_valNonTerminals.Expression)[StepExpression].OnErrorContinue()).Optional() +
                (this.m_valTerminals.LineTerminator).OnError(this.AdvanceToLineTerminator) +
                (this.m_valNonTerminals.Statement).OnError(this.AdvanceToStatementOrBlockEnd).ZeroOrMore().SetLabel(MoreStatements) +
                (this.m_valTerminals.EndFor).OnErrorContinue() +
                (this.m_valTerminals.LineTerminator).OnError(this.AdvanceToLineTerminator)
                    >
                    Grammar.Ast<ForStatement>()
                        .SetProperty(o => o.ForExpression, Grammar.AstFrom("expression"))
                        .SetProperty(o => o.ToExpression, Grammar.AstFrom(ToExpression))
                        .SetProperty(o => o.StepExpression, Grammar.AstFrom(StepExpression))
                        .AddToCollectionProperty(o => o.Statements, Grammar.AstChildrenFrom(MoreStatements));

            this.ConfigureExpression();

        }

        /// <summary>
        /// Return is the keyword alone on its line; the ReturnStatement node carries no properties.
        /// </summary>
        private void ConfigureReturnStatement()
        {
            this.m_valNonTerminals.ReturnStatement.Production =
                this.m_valTerminals.Return +
                (this.m_valTerminals.LineTerminator).OnError(this.AdvanceToLineTerminator) >
                Grammar.Ast<ReturnStatement>();
        }

        /// <summary>
        /// An expression followed by a line end, such as x = 1 or a bare invocation prog(2). Unlike
        /// the keyword statements, the leading expression has no error handler attached.
        /// </summary>
        private void ConfigureExpressionStatement()
        {
            this.m_valNonTerminals.ExpressionStatement.Production =
                (this.m_valNonTerminals.Expression)["expression"] +
                (this.m_valTerminals.LineTerminator).OnError(this.AdvanceToLineTerminator)
                    >
                    Grammar.Ast<ExpressionStatement>()
                        .SetProperty(o => o.Expression, Grammar.AstFrom("expression"));

            this.ConfigureExpression();
        }

        /// <summary>
        /// A simple name wraps one identifier token in a SimpleName node. ConfigureQualifiedName
        /// calls this method.
        /// </summary>
        private void ConfigureSimpleName()
        {
            this.m_valNonTerminals.SimpleName.Production =
                (this.m_valTerminals.Identifier)[Identifier]
                    >
                    Grammar.Ast<SimpleName>()
                        .SetProperty(
                            o => o.Identifier,
                            Grammar.AstFrom(Identifier));
        }

        /// <summary>
        /// An invocation is a qualified name and parentheses around an optional argument list, as
        /// in prog(1, 2) or a:prog(). Both this alternative and QualifiedName begin with an
        /// identifier in PrimaryExpression. The callback makes this alternative match only when
        /// CanMatchExpressionInvocation sees the opening parenthesis ahead. For prog() the
        /// Arguments collection receives nothing, because the argument list is optional.
        /// </summary>
        private void ConfigureExpressionInvocation()
        {
            this.m_valNonTerminals.ExpressionInvocation.CanMatchCallback = this.CanMatchExpressionInvocation;
            this.m_valNonTerminals.ExpressionInvocation.Production =
                this.m_valNonTerminals.QualifiedName["expression"] +
                this.m_valTerminals.OpenParenthesis.OnErrorContinue() +
                this.m_valNonTerminals.ArgumentList["argumentList"].Optional() +
                this.m_valTerminals.CloseParenthesis.OnErrorContinue()
                    >
                    Grammar.Ast<ExpressionInvocation>()
                        .SetProperty(o => o.Target, Grammar.AstFrom("expression"))
                        .AddToCollectionProperty(o => o.Arguments, Grammar.AstChildrenFrom("argumentList"));

            this.ConfigureArgumentList();
        }

        /// <summary>
        /// Same shape and node type as ExpressionInvocation, but with no CanMatch callback.
        /// CallStatement uses it directly after Call, where no other alternative competes.
        /// </summary>
        private void ConfigureCallExpressionInvocation()
        {
            this.m_valNonTerminals.CallExpressionInvocation.Production =
                this.m_valNonTerminals.QualifiedName["expression"] +
                this.m_valTerminals.OpenParenthesis.OnErrorContinue() +
                this.m_valNonTerminals.ArgumentList["argumentList"].Optional() +
                this.m_valTerminals.CloseParenthesis.OnErrorContinue()
                    >
                    Grammar.Ast<ExpressionInvocation>()
                        .SetProperty(o => o.Target, Grammar.AstFrom("expression"))
                        .AddToCollectionProperty(o => o.Arguments, Grammar.AstChildrenFrom("argumentList"));

            this.ConfigureArgumentList();
        }

        /// <summary>
        /// Checks the upcoming token kinds: an identifier then an opening parenthesis, or an
        /// identifier, a colon, an identifier, then an opening parenthesis. So f(1) and a:f(1)
        /// count as invocations, while a, a:b and a.f(1) do not and fall through to the later
        /// alternatives.
        /// </summary>
        private bool CanMatchExpressionInvocation(IParserState state)
        {
            return state.TokenReader.AreNext((int) ValTokenId.Identifier, (int) ValTokenId.TokenOpenParenthesis) ||
                   state.TokenReader.AreNext((int) ValTokenId.Identifier, (int) ValTokenId.Colon, (int) ValTokenId.Identifier, (int) ValTokenId.TokenOpenParenthesis);
        }

        /// <summary>
        /// The first expression is required; after it come any number of comma-and-expression
        /// pairs, each keeping only its expression. The result is an argumentList node holding the
        /// first expression followed by the rest, so 1, x, y gives three children in source order.
        /// </summary>
        private void ConfigureArgumentList()
        {
            this.m_valNonTerminals.ArgumentList.Production =
                // There should be at least 1 argument
                (this.m_valNonTerminals.Expression)["expression"].OnErrorContinue() +
                (
                    (this.m_valTerminals.Comma +
                    (this.m_valNonTerminals.Expression)["expression"].OnErrorContinue()) > 
                        Grammar.AstFrom("expression")
                ).ZeroOrMore().SetLabel(MoreArguments)
                    >
                    Grammar.Ast(
                        "argumentList",
                        Grammar.AstFrom("expression"),
                        Grammar.AstChildrenFrom(MoreArguments)
                    );
        }

        /// <summary>
        /// Entry point of the expression chain, which runs from loosest to tightest binding:
        /// assignment, comparison, additive, multiplicative, boolean (and, or, xor), unary,
        /// primary. Because boolean operators sit below multiplication, a * b and c parses as a *
        /// (b and c).
        /// </summary>
        private void ConfigureExpression()
        {
            this.m_valNonTerminals.Expression.Production = (this.m_valNonTerminals.AssignmentExpression["expression"]) > Grammar.AstFrom("expression");

            this.ConfigureAssignmentExpression();
        }
        private void ConfigureAssignmentExpression()
        {
            // Assignment recurses on the right, so a = b = 1 becomes a = (b = 1). When no
            // assignment follows, AstConditional passes the left expression through instead of
            // building a BinaryExpression. The operator is the constant Assignment name, since
            // only one terminal can appear here.
            this.m_valNonTerminals.AssignmentExpression.Production =
               (this.m_valNonTerminals.EqualityExpression)[LeftExpression] +
               (this.m_valTerminals.Assignment + (this.m_valNonTerminals.AssignmentExpression)[RightExpression].OnErrorContinue()).Optional()
                   >
                   Grammar.AstConditional<BinaryExpression>(Grammar.AstFrom(LeftExpression), Grammar.AstFrom(RightExpression))
                       .SetProperty(o => o.Operator, Grammar.AstValueOf(Grammar.Ast(Operator.Assignment.ToString())))
                       .SetProperty(o => o.LeftExpression, Grammar.AstFrom(LeftExpression))
                       .SetProperty(o => o.RightExpression, Grammar.AstFrom(RightExpression));

            this.ConfigureEqualityExpression();
        }

        private void ConfigureEqualityExpression()
        {
            // Each comparison terminal produces a node holding the matching Operator enum name,
            // and AstValueOf reads it back into the Operator property. The right side recurses
            // into this same level, so a < b == c becomes a < (b == c).
            this.m_valNonTerminals.EqualityExpression.Production =
                (this.m_valNonTerminals.AdditiveExpression)[LeftExpression] +
                (
                    (
                        this.m_valTerminals.Equality > Grammar.Ast(Operator.IsEqual.ToString()) |
                        this.m_valTerminals.Inequality > Grammar.Ast(Operator.Inequals.ToString()) |
                        this.m_valTerminals.InferiorEqual > Grammar.Ast(Operator.LowerOrEquals.ToString()) |
                        this.m_valTerminals.InferiorStrictly > Grammar.Ast(Operator.Lower.ToString()) |
                        this.m_valTerminals.SuperiorEqual > Grammar.Ast(Operator.GreaterOrEquals.ToString()) |
                        this.m_valTerminals.SuperiorStrictly > Grammar.Ast(Operator.Greater.ToString())
                    ).SetLabel(OperatorKind) + (this.m_valNonTerminals.EqualityExpression)[RightExpression].OnErrorContinue()
                ).Optional()
                    >
                    Grammar.AstConditional<BinaryExpression>(Grammar.AstFrom(LeftExpression), Grammar.AstFrom(RightExpression))
                        .SetProperty(o => o.Operator, Grammar.AstValueOf(Grammar.AstFrom(OperatorKind)))
                        .SetProperty(o => o.LeftExpression, Grammar.AstFrom(LeftExpression))
                        .SetProperty(o => o.RightExpression, Grammar.AstFrom(RightExpression));

            this.ConfigureAdditiveExpression();
        }

        private void ConfigureAdditiveExpression()
        {
            // Addition and subtraction recurse on the right, so the tree groups to the right. For
            // a - b - c, LeftExpression is a and RightExpression is the nested BinaryExpression b
            // - c.
            this.m_valNonTerminals.AdditiveExpression.Production =
                (this.m_valNonTerminals.MultiplicativeExpression)[LeftExpression] +
                (
                    (
                        this.m_valTerminals.Addition > Grammar.Ast(Operator.Addition.ToString()) |
                        this.m_valTerminals.Subtraction > Grammar.Ast(Operator.Subtraction.ToString())
                    ).SetLabel(OperatorKind) + (this.m_valNonTerminals.AdditiveExpression)[RightExpression].OnErrorContinue()
                ).Optional()
                    >
                    Grammar.AstConditional<BinaryExpression>(Grammar.AstFrom(LeftExpression), Grammar.AstFrom(RightExpression))
                        .SetProperty(o => o.Operator, Grammar.AstValueOf(Grammar.AstFrom(OperatorKind)))
                        .SetProperty(o => o.LeftExpression, Grammar.AstFrom(LeftExpression))
                        .SetProperty(o => o.RightExpression, Grammar.AstFrom(RightExpression));

            this.ConfigureMultiplicativeExpression();
        }

        private void ConfigureMultiplicativeExpression()
        {
            // The same right-recursive pattern for multiplication, division and modulo over
            // boolean operands. For 8 / 4 / 2, the tree is 8 / (4 / 2).
            this.m_valNonTerminals.MultiplicativeExpression.Production =
                (this.m_valNonTerminals.BooleanExpression)[LeftExpression] +
                (
                    (
                        this.m_valTerminals.Multiplication > Grammar.Ast(Operator.Multiplication.ToString()) |
                        this.m_valTerminals.Division > Grammar.Ast(Operator.Division.ToString()) |
                        this.m_valTerminals.Modulo > Grammar.Ast(Operator.Modulus.ToString())
                    ).SetLabel(OperatorKind) + (this.m_valNonTerminals.MultiplicativeExpression)[RightExpression].OnErrorContinue()
                ).Optional()
                    >
                    Grammar.AstConditional<BinaryExpression>(Grammar.AstFrom(LeftExpression), Grammar.AstFrom(RightExpression))
                        .SetProperty(o => o.Operator, Grammar.AstValueOf(Grammar.AstFrom(OperatorKind)))
                        .SetProperty(o => o.LeftExpression, Grammar.AstFrom(LeftExpression))
                        .SetProperty(o => o.RightExpression, Grammar.AstFrom(RightExpression));

            this.ConfigureBooleanExpression();
        }

        private void ConfigureBooleanExpression()
        {
            // And, or and xor share one level and group to the right, so a or b and c becomes a or
            // (b and c), and a and b or c becomes a and (b or c).
            this.m_valNonTerminals.BooleanExpression.Production =
                (this.m_valNonTerminals.UnaryExpression)[LeftExpression] +
                (
                    (
                        this.m_valTerminals.And > Grammar.Ast(Operator.And.ToString()) |
                        this.m_valTerminals.Or > Grammar.Ast(Operator.Or.ToString()) |
                        this.m_valTerminals.Xor > Grammar.Ast(Operator.XOr.ToString())
                    ).SetLabel(OperatorKind) + (this.m_valNonTerminals.BooleanExpression)[RightExpression].OnErrorContinue()
                ).Optional()
                    >
                    Grammar.AstConditional<BinaryExpression>(Grammar.AstFrom(LeftExpression), Grammar.AstFrom(RightExpression))
                        .SetProperty(o => o.Operator, Grammar.AstValueOf(Grammar.AstFrom(OperatorKind)))
                        .SetProperty(o => o.LeftExpression, Grammar.AstFrom(LeftExpression))
                        .SetProperty(o => o.RightExpression, Grammar.AstFrom(RightExpression));

            this.ConfigureUnaryExpression();
        }

        private void ConfigureUnaryExpression()
        {
            // At most one prefix operator (minus, plus or not) is read before a primary
            // expression. With no operator, the primary node passes through unchanged. For -x, the
            // result is a UnaryExpression with Operator Subtraction and Expression x. Since the
            // operand is a full primary, including its suffixes, -a.b applies the minus to a.b.
            this.m_valNonTerminals.UnaryExpression.Production =
                (
                    (
                        this.m_valTerminals.Subtraction > Grammar.Ast(Operator.Subtraction.ToString()) |
                        this.m_valTerminals.Addition > Grammar.Ast(Operator.Addition.ToString()) |
                        this.m_valTerminals.Not > Grammar.Ast(Operator.Not.ToString())
                    ).SetLabel(OperatorKind)
                ).Optional() + (this.m_valNonTerminals.PrimaryExpression)["primaryExpression"]
                    >
                    Grammar.AstConditional<UnaryExpression>(Grammar.AstFrom("primaryExpression"), Grammar.AstFrom(OperatorKind))
                        .SetProperty(o => o.Operator, Grammar.AstValueOf(Grammar.AstFrom(OperatorKind)))
                        .SetProperty(o => o.Expression, Grammar.AstFrom("primaryExpression"));

            this.ConfigurePrimaryExpression();
        }

        private void ConfigurePrimaryExpression()
        {
            // A prefix, tried as an invocation, a parenthesised expression, a literal or a
            // qualified name in that order, is followed by zero or more suffixes.
            // PrefixAndSuffixConstructionNode receives the prefix and the suffix list. For a.b[1],
            // the prefix is a, followed by a member-access suffix b and an element-access suffix
            // with argument 1.
            this.m_valNonTerminals.PrimaryExpression.Production =
                 (
                    (this.m_valNonTerminals.ExpressionInvocation)[PrefixExpression] > Grammar.AstFrom(PrefixExpression) |
                    (this.m_valNonTerminals.ParenthesizedExpression)[PrefixExpression] > Grammar.AstFrom(PrefixExpression) |
                    (this.m_valNonTerminals.Literal)[PrefixExpression] > Grammar.AstFrom(PrefixExpression) |
                    (this.m_valNonTerminals.QualifiedName)[PrefixExpression] > Grammar.AstFrom(PrefixExpression)
                    ).SetLabel(PrefixExpression)
                 + (this.m_valNonTerminals.SuffixExpression.OnErrorContinue().ZeroOrMore()).SetLabel(MoreSuffix)
                 > new PrefixAndSuffixConstructionNode(Grammar.AstFrom(PrefixExpression), Grammar.AstChildrenFrom(MoreSuffix));

            // The invocation and every other prefix and suffix nonterminal receive their
            // productions here.
            this.ConfigureExpressionInvocation();
            this.ConfigureParenthesizedExpression();
            this.ConfigureLiteral();
            this.ConfigureQualifiedName();
            this.ConfigureSuffixExpression();
        }

        private void ConfigureSuffixExpression()
        {
            // There are two suffix forms. A dot and identifier builds a MemberAccessSuffix node
            // holding the identifier. An argument list in square brackets builds an
            // ElementAccessSuffix node whose children are the argument list's entries, so m[1, 2]
            // yields two children.
            this.m_valNonTerminals.SuffixExpression.Production =
                (this.m_valTerminals.Point + (this.m_valTerminals.Identifier)[MemberAccessSuffix].OnErrorContinue())
                    > Grammar.Ast(MemberAccessSuffix, Grammar.AstFrom(MemberAccessSuffix)) |
                (this.m_valTerminals.OpenSquareBrace + (this.m_valNonTerminals.ArgumentList)[ElementAccessSuffix].OnErrorContinue() + this.m_valTerminals.CloseSquareBrace.OnErrorContinue())
                    > Grammar.Ast(ElementAccessSuffix, Grammar.AstChildrenFrom(ElementAccessSuffix));
        }

        private void ConfigureQualifiedName()
        {
            // A simple name, optionally followed by a colon and a member identifier, as in a:b.
            // The colon is the separator at this level, while a dot is handled later as a suffix.
            // The MemberAccess node records the Colon operator, the simple name as Target and the
            // identifier as Member.
            this.m_valNonTerminals.QualifiedName.Production =
                (this.m_valNonTerminals.SimpleName)[Identifier] +
                ((this.m_valTerminals.Colon)[Colon] + (this.m_valTerminals.Identifier)[Member].OnErrorContinue())
                .Optional()
                    >
                    Grammar.AstConditional<MemberAccess>(Grammar.AstFrom(Colon), Grammar.AstFrom(Identifier))
                        .SetProperty(o => o.Operator, Grammar.AstValueOf(Grammar.Ast(MemberAccessOperator.Colon.ToString())))
                        .SetProperty(o => o.Target, Grammar.AstFrom(Identifier))
                        .SetProperty(o => o.Member, Grammar.AstFrom(Member));

            this.ConfigureSimpleName();
        }
        private void ConfigureParenthesizedExpression()
        {
            // Parentheses around a full expression, including assignment, kept as a
            // ParenthesisExpression node. The inner expression has no error handler, and a missing
            // closing parenthesis is reported while parsing continues.
            this.m_valNonTerminals.ParenthesizedExpression.Production =
                this.m_valTerminals.OpenParenthesis + (this.m_valNonTerminals.Expression)["expression"] + ((this.m_valTerminals.CloseParenthesis).OnErrorContinue())
                    >
                    Grammar.Ast<ParenthesisExpression>()
                        .SetProperty(o => o.Expression, Grammar.AstFrom("expression"));
        }

        private void ConfigureLiteral()
        {
            // A literal is numeric, string, struct or constant, tried in that order; each
            // alternative forwards its node unchanged.
            this.m_valNonTerminals.Literal.Production =
                (this.m_valNonTerminals.NumericLiteral["literal"] > Grammar.AstFrom("literal")) |
                (this.m_valNonTerminals.StringLiteral["literal"] > Grammar.AstFrom("literal")) |
                (this.m_valNonTerminals.StructLiteral["literal"] > Grammar.AstFrom("literal")) |
                (this.m_valNonTerminals.ConstLiteral["literal"] > Grammar.AstFrom("literal"));

            this.ConfigureStringLiteral();
            this.ConfigureNumericLiteral();
            this.ConfigureStructLiteral();
            this.ConfigureConstantLiteral();
        }

        private void ConfigureNumericLiteral()
        {
            // A single Number token, from which NumericLiteralConstructionNode builds the node.
            this.m_valNonTerminals.NumericLiteral.Production = (this.m_valTerminals.Number)["numericLiteral"]
                > new NumericLiteralConstructionNode();
        }

        private void ConfigureStringLiteral()
        {
            // Start delimiter, optional text and end delimiter. For an empty string no String
            // token is matched, so the stringLiteral label is absent when Value is set.
            this.m_valNonTerminals.StringLiteral.Production =
                this.m_valTerminals.StringStartDelimiter + (this.m_valTerminals.String)["stringLiteral"].Optional() + this.m_valTerminals.StringEndDelimiter.OnErrorContinue()
                    >
                    Grammar.Ast<StringLiteral>()
                        .SetProperty(o => o.Value, Grammar.AstFrom("stringLiteral"));
        }

        private void ConfigureStructLiteral()
        {
            // Braces around any sequence of expressions and commas. Each comma becomes its own
            // node carrying ",", so {1, 2} hands StructArgumentConstructionNode the children 1, a
            // comma node and 2. The grammar does not require expressions and commas to alternate,
            // and {} gives an empty child list.
            this.m_valNonTerminals.StructLiteral.Production = 
                this.m_valTerminals.OpenCurlyBrace +
                (((this.m_valNonTerminals.Expression["expression"] > Grammar.AstFrom("expression")) | (this.m_valTerminals.Comma > Grammar.Ast(","))).OnErrorContinue()).ZeroOrMore().SetLabel(MoreArguments) +
                this.m_valTerminals.CloseCurlyBrace.OnErrorContinue()
                    >
                    new StructArgumentConstructionNode(Grammar.AstChildrenFrom(MoreArguments));
        }

        private void ConfigureConstantLiteral()
        {
            // A single constant-literal token, stored as the ConstantLiteral node's Value.
            this.m_valNonTerminals.ConstLiteral.Production = (this.m_valTerminals.ConstantLiteral)["constantLiteral"]
                > Grammar.Ast<ConstantLiteral>()
                    .SetProperty(o => o.Value, Grammar.AstFrom("constantLiteral"));
        }

        #endregion Methods
    }
}
