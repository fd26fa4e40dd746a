/*
 * Walks a parsed Val syntax tree and edits the document's indentation and whitespace through a
 * shared formatter context. Each statement visit first sets the line's leading indentation, then
 * moves the context to the node, skips keywords, visits child nodes with Accept and trims the
 * whitespace between parts. The context holds a single read position that every visit moves
 * forward, so most visits finish with GotoEndOffset on their node and the parent's next step
 * starts after it. Expression visits, and the call, print and task statement visits, only move to
 * the node's end when Options.CleanWhitespaces is off; the block statements trim whitespace
 * whatever that option says.
 */
namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Formatter
{
    using System;
    using System.Linq;
    using ActiproSoftware.Text.Parsing;
    using Language.Grammars;

    using Zenrolia.Robotics.Language.Models.Language;

    #region Internal Classes

    /// <summary>
    /// Represents the ValFormatterVisitor class.
    /// </summary>
    internal class ValFormatterVisitor : ValSyntaxVisitor
    {
        #region Private Properties

        /// <summary>
        /// Gets the formatters context.
        /// </summary>
        /// <value>The formatter context.</value>
        private IFormatterContext FormatterContext { get; }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ValFormatterVisitor"/> class.
        /// </summary>
        public ValFormatterVisitor(IFormatterContext formatterContext)
        {
            // Every visit dereferences FormatterContext without a null check, so a null context is
            // rejected here instead of failing later inside a visit.
            if (formatterContext == null)
            {
                throw new ArgumentNullException(nameof(formatterContext));
            }

            this.FormatterContext = formatterContext;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Visitor for <see cref="CallStatement" /> nodes.
        /// </summary>
        public override void Visit(CallStatement node)
        {
            // Indentation is fixed before the CleanWhitespaces check, so leading spaces are
            // corrected even when whitespace cleaning is turned off.
            this.FixIndentationCore(node);

            // With cleaning off, the visit only moves the shared position past the whole call so
            // the parent's next step starts after it.
            if (!this.FormatterContext.Options.CleanWhitespaces)
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // GotoStartOffset returns false when the node's start cannot be reached; the visit
            // then jumps to the node's end and does no trimming, which keeps the shared position
            // consistent for the parent.
            if (!this.FormatterContext.GotoStartOffset(node))
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // A call without a program node goes straight to trimming what remains before the end
            // of the statement.
            if (node.Program != null)
            {
                // The gap between the keyword and the program goes to ReplaceWhitespacesBefore,
                // not RemoveWhitespacesBefore, so it is not simply deleted like the comma and
                // bracket gaps elsewhere.
                this.FormatterContext.ReplaceWhitespacesBefore(node.Program);

                // The child visit runs first so its edits happen in document order; GotoEndOffset
                // afterwards puts the position after the program wherever the child visit left it.
                node.Program.Accept(this);
                this.FormatterContext.GotoEndOffset(node.Program);
            }

            // Trims the whitespace after the last part of the statement before the position moves
            // to the node's end.
            this.FormatterContext.RemoveWhitespaces();

            this.FormatterContext.GotoEndOffset(node);
        }

        /// <summary>
        /// Visitor for <see cref="CaseSection" /> nodes.
        /// </summary>
        public override void Visit(CaseSection node)
        {
            // Case sections have no CleanWhitespaces check, so their trimming runs whatever the
            // option says.
            this.FixIndentationCore(node);

            if (!this.FormatterContext.GotoStartOffset(node))
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // Jumps past the last condition expression without visiting any of the conditions; on
            // an empty list LastOrDefault yields null, and that null is what GotoEndOffset
            // receives.
            this.FormatterContext.GotoEndOffset(node.ConditionsExpression.LastOrDefault());
            this.FormatterContext.RemoveWhitespaces();

            // Each nested statement visit fixes its own indentation and leaves the position at its
            // own end, so this loop walks the body in document order.
            foreach (var statement in node.Statements)
            {
                statement.Accept(this);
            }

            // The Break token closes the section; the bool that CleanEndToken returns is ignored
            // here, whereas the switch visit stops when it gets false.
            this.FormatterContext.CleanEndToken(node, ValTokenId.Break);

            this.FormatterContext.RemoveWhitespaces();
            this.FormatterContext.GotoEndOffset(node);
        }

        /// <summary>
        /// Visitor for <see cref="CommentStatement" /> nodes.
        /// </summary>
        public override void Visit(CommentStatement node)
        {
            // Comments are only re-indented and then skipped; their text is not edited.
            this.FixIndentationCore(node);
            this.FormatterContext.GotoEndOffset(node);
        }

        /// <summary>
        /// Visitor for <see cref="DefaultCaseSection" /> nodes.
        /// </summary>
        public override void Visit(DefaultCaseSection node)
        {
            this.FixIndentationCore(node);

            if (!this.FormatterContext.GotoStartOffset(node))
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // Skipping the Default keyword makes the following RemoveWhitespaces act on the text
            // after it.
            this.FormatterContext.Skip(ValTokenId.Default);
            this.FormatterContext.RemoveWhitespaces();

            foreach (var statement in node.Statements)
            {
                statement.Accept(this);
            }

            this.FormatterContext.CleanEndToken(node, ValTokenId.Break);

            this.FormatterContext.RemoveWhitespaces();
            this.FormatterContext.GotoEndOffset(node);
        }

        /// <summary>
        /// Visitor for <see cref="DoStatement" /> nodes.
        /// </summary>
        public override void Visit(DoStatement node)
        {
            this.FixIndentationCore(node);

            if (!this.FormatterContext.GotoStartOffset(node))
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // The steps follow the source order of the loop: the Do keyword, the body, the Until
            // token and then the condition.
            this.FormatterContext.Skip(ValTokenId.Do);
            this.FormatterContext.RemoveWhitespaces();

            foreach (var statement in node.Statements)
            {
                statement.Accept(this);
            }

            // Until is followed by the condition, so no RemoveWhitespaces runs between the end
            // token and the condition's gap.
            this.FormatterContext.CleanEndToken(node, ValTokenId.Until);

            // Without a condition the visit ends right after the Until token.
            if (node.ConditionExpression == null)
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // The gap between Until and the condition is replaced, not removed, the same way the
            // if and while conditions are handled.
            this.FormatterContext.ReplaceWhitespacesBefore(node.ConditionExpression);

            node.ConditionExpression.Accept(this);
            this.FormatterContext.GotoEndOffset(node.ConditionExpression);
            this.FormatterContext.RemoveWhitespaces();
            this.FormatterContext.GotoEndOffset(node);
        }

        /// <summary>
        /// Visitor for <see cref="ElseIfSection" /> nodes.
        /// </summary>
        public override void Visit(ElseIfSection node)
        {
            this.FixIndentationCore(node);

            if (!this.FormatterContext.GotoStartOffset(node))
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // The ElseIf keyword is skipped so the next step works on the gap before the
            // condition.
            this.FormatterContext.Skip(ValTokenId.ElseIf);

            if (node.ConditionExpression != null)
            {
                this.FormatterContext.ReplaceWhitespacesBefore(node.ConditionExpression);

                node.ConditionExpression.Accept(this);
                this.FormatterContext.GotoEndOffset(node.ConditionExpression);
            }

            // Runs whether or not a condition exists, trimming what follows the condition or the
            // keyword.
            this.FormatterContext.RemoveWhitespaces();

            // No end token is cleaned here; an else-if section has none of its own, and the
            // enclosing if visit cleans EndIf after all its sections.
            foreach (var statement in node.Statements)
            {
                statement.Accept(this);
            }


            this.FormatterContext.GotoEndOffset(node);
        }

        /// <summary>
        /// Visitor for <see cref="ExpressionStatement" /> nodes.
        /// </summary>
        public override void Visit(ExpressionStatement node)
        {
            // Indentation is fixed before the option check, as in the call visit.
            this.FixIndentationCore(node);

            if (node.Expression == null)
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // No GotoStartOffset call comes before the expression visit; the expression visit runs
            // even with cleaning off, but each expression visit checks the option itself.
            node.Expression.Accept(this);

            if (!this.FormatterContext.Options.CleanWhitespaces)
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // The trailing gap after the expression is removed only when cleaning is on.
            this.FormatterContext.GotoEndOffset(node.Expression);
            this.FormatterContext.RemoveWhitespaces();
            this.FormatterContext.GotoEndOffset(node);
        }

        /// <summary>
        /// Visitor for <see cref="ForStatement" /> nodes.
        /// </summary>
        public override void Visit(ForStatement node)
        {
            this.FixIndentationCore(node);

            if (!this.FormatterContext.GotoStartOffset(node))
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // The for, to and step expressions are each optional; each one present has its leading
            // gap replaced and is then visited. No GotoEndOffset follows these child visits, so
            // the position for the next gap is wherever the child visit left it.
            if (node.ForExpression != null)
            {
                this.FormatterContext.ReplaceWhitespacesBefore(node.ForExpression);

                node.ForExpression.Accept(this);
            }

            if (node.ToExpression != null)
            {
                this.FormatterContext.ReplaceWhitespacesBefore(node.ToExpression);

                node.ToExpression.Accept(this);
            }

            if (node.StepExpression != null)
            {
                this.FormatterContext.ReplaceWhitespacesBefore(node.StepExpression);

                node.StepExpression.Accept(this);
            }

            // Trims what follows the loop header before the body statements are visited.
            this.FormatterContext.RemoveWhitespaces();

            foreach (var statement in node.Statements)
            {
                statement.Accept(this);
            }

            // EndFor closes the body; the trailing gap is then removed before moving to the node's
            // end.
            this.FormatterContext.CleanEndToken(node, ValTokenId.EndFor);

            this.FormatterContext.RemoveWhitespaces();
            this.FormatterContext.GotoEndOffset(node);
        }

        /// <summary>
        /// Visitor for <see cref="IfStatement" /> nodes.
        /// </summary>
        public override void Visit(IfStatement node)
        {
            this.FixIndentationCore(node);

            if (!this.FormatterContext.GotoStartOffset(node))
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // An if without a condition is not formatted past its start; its body and else parts
            // keep their whitespace.
            if (node.ConditionExpression == null)
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            this.FormatterContext.ReplaceWhitespacesBefore(node.ConditionExpression);

            // Unlike the while and switch visits, no GotoEndOffset follows the condition visit, so
            // RemoveWhitespaces runs from where that visit left the position.
            node.ConditionExpression.Accept(this);

            this.FormatterContext.RemoveWhitespaces();

            foreach (var statement in node.TrueStatements)
            {
                statement.Accept(this);
            }

            // Else-if sections come after the true branch, matching their order in the text, and
            // each visit cleans its own keyword and condition.
            foreach (var elseIfSection in node.ElseIfSections)
            {
                elseIfSection.Accept(this);
            }

            // The Else keyword's indentation is fixed and the keyword is skipped even when
            // HasFalseStatements is false; those calls run whether or not there are false
            // statements.
            this.FormatterContext.FixIndentationBefore(node, ValTokenId.Else);
            this.FormatterContext.Skip(ValTokenId.Else);
            this.FormatterContext.RemoveWhitespaces();

            // False statements are visited only when HasFalseStatements reports that they exist.
            if (node.HasFalseStatements)
            {
                foreach (var statement in node.FalseStatements)
                {
                    statement.Accept(this);
                }
            }

            // EndIf closes the whole statement, after the true branch, the else-if sections and
            // any else branch.
            this.FormatterContext.CleanEndToken(node, ValTokenId.EndIf);

            this.FormatterContext.RemoveWhitespaces();
            this.FormatterContext.GotoEndOffset(node);
        }

        /// <summary>
        /// Visitor for <see cref="PrintStatement" /> nodes.
        /// </summary>
        public override void Visit(PrintStatement node)
        {
            this.FixIndentationCore(node);

            // Print statements are only re-indented when cleaning is off.
            if (!this.FormatterContext.Options.CleanWhitespaces)
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            if (!this.FormatterContext.GotoStartOffset(node))
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // An optional printed expression gets its leading gap replaced and is visited; without
            // one, the visit goes straight to trimming the trailing gap.
            if (node.Expression != null)
            {
                this.FormatterContext.ReplaceWhitespacesBefore(node.Expression);

                node.Expression.Accept(this);
                this.FormatterContext.GotoEndOffset(node.Expression);
            }

            this.FormatterContext.RemoveWhitespaces();
            this.FormatterContext.GotoEndOffset(node);
        }

        /// <summary>
        /// Visitor for <see cref="ReturnStatement" /> nodes.
        /// </summary>
        public override void Visit(ReturnStatement node)
        {
            this.FixIndentationCore(node);

            if (!this.FormatterContext.GotoStartOffset(node))
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // Only the Return keyword is skipped and the whitespace after it trimmed; no return
            // value expression is visited here.
            this.FormatterContext.Skip(ValTokenId.Return);
            this.FormatterContext.RemoveWhitespaces();
            this.FormatterContext.GotoEndOffset(node);
        }

        /// <summary>
        /// Visitor for <see cref="RoutineBody" /> nodes.
        /// </summary>
        public override void Visit(RoutineBody node)
        {
            this.FixIndentationCore(node);

            if (!this.FormatterContext.GotoStartOffset(node))
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // The body is framed by Begin and End; each statement between them is visited in
            // order, so its indentation is fixed relative to the body.
            this.FormatterContext.Skip(ValTokenId.Begin);
            this.FormatterContext.RemoveWhitespaces();

            foreach (var statement in node.Statements)
            {
                statement.Accept(this);
            }

            this.FormatterContext.CleanEndToken(node, ValTokenId.End);

            this.FormatterContext.RemoveWhitespaces();
            this.FormatterContext.GotoEndOffset(node);
        }

        /// <summary>
        /// Visitor for <see cref="SwitchStatement" /> nodes.
        /// </summary>
        public override void Visit(SwitchStatement node)
        {
            this.FixIndentationCore(node);

            if (!this.FormatterContext.GotoStartOffset(node))
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // A switch without a switch expression is not formatted past its start, so its
            // sections keep their whitespace.
            if (node.SwitchExpression == null)
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            this.FormatterContext.ReplaceWhitespacesBefore(node.SwitchExpression);

            node.SwitchExpression.Accept(this);
            this.FormatterContext.GotoEndOffset(node.SwitchExpression);

            this.FormatterContext.RemoveWhitespaces();

            // Each case or default section visit handles its own keyword, body and Break token.
            foreach (var statement in node.SwitchSections)
            {
                statement.Accept(this);
            }

            // When CleanEndToken returns false for EndSwitch, the trailing gap is left alone and
            // the visit just moves to the node's end.
            if (!this.FormatterContext.CleanEndToken(node, ValTokenId.EndSwitch))
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            this.FormatterContext.RemoveWhitespaces();
            this.FormatterContext.GotoEndOffset(node);
        }

        /// <summary>
        /// Visitor for <see cref="TaskCreateStatement" /> nodes.
        /// </summary>
        public override void Visit(TaskCreateStatement node)
        {
            this.FixIndentationCore(node);

            if (!this.FormatterContext.Options.CleanWhitespaces)
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            if (!this.FormatterContext.GotoStartOffset(node))
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // After the keyword, the name's gap is replaced while the gaps on both sides of each
            // following comma go through RemoveWhitespacesBefore.
            this.FormatterContext.Skip(ValTokenId.TaskCreate);

            if (node.Name != null)
            {
                this.FormatterContext.ReplaceWhitespacesBefore(node.Name);

                node.Name.Accept(this);
                this.FormatterContext.GotoEndOffset(node.Name);

                // Removes the whitespace before the comma that follows the name.
                this.FormatterContext.RemoveWhitespacesBefore(ValTokenId.Comma);
            }

            // The priority and the program are optional; each one present has its leading gap
            // removed and is then visited.
            if (node.Priority != null)
            {
                this.FormatterContext.RemoveWhitespacesBefore(node.Priority);

                node.Priority.Accept(this);
                this.FormatterContext.GotoEndOffset(node.Priority);

                this.FormatterContext.RemoveWhitespacesBefore(ValTokenId.Comma);
            }

            if (node.Program != null)
            {
                this.FormatterContext.RemoveWhitespacesBefore(node.Program);
                node.Program.Accept(this);
                this.FormatterContext.GotoEndOffset(node.Program);
            }

            this.FormatterContext.RemoveWhitespaces();
            this.FormatterContext.GotoEndOffset(node);
        }

        /// <summary>
        /// Visitor for <see cref="TaskCreateSyncStatement" /> nodes.
        /// </summary>
        public override void Visit(TaskCreateSyncStatement node)
        {
            this.FixIndentationCore(node);

            if (!this.FormatterContext.Options.CleanWhitespaces)
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            if (!this.FormatterContext.GotoStartOffset(node))
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // Works like the task-create visit, with period and overrun arguments in place of
            // priority, each optional and handled in source order.
            this.FormatterContext.Skip(ValTokenId.TaskCreateSync);

            if (node.Name != null)
            {
                this.FormatterContext.ReplaceWhitespacesBefore(node.Name);

                node.Name.Accept(this);
                this.FormatterContext.GotoEndOffset(node.Name);

                // Comma gaps after the name, period and overrun are removed in the same way as in
                // the task-create visit.
                this.FormatterContext.RemoveWhitespacesBefore(ValTokenId.Comma);
            }

            if (node.Period != null)
            {
                this.FormatterContext.RemoveWhitespacesBefore(node.Period);

                node.Period.Accept(this);
                this.FormatterContext.GotoEndOffset(node.Period);

                this.FormatterContext.RemoveWhitespacesBefore(ValTokenId.Comma);
            }

            if (node.Overrun != null)
            {
                this.FormatterContext.RemoveWhitespacesBefore(node.Overrun);

                node.Overrun.Accept(this);
                this.FormatterContext.GotoEndOffset(node.Overrun);

                this.FormatterContext.RemoveWhitespacesBefore(ValTokenId.Comma);
            }

            // The program is the last argument, so no comma gap is removed after it.
            if (node.Program != null)
            {
                this.FormatterContext.RemoveWhitespacesBefore(node.Program);
                node.Program.Accept(this);

                this.FormatterContext.GotoEndOffset(node.Program);
            }

            this.FormatterContext.RemoveWhitespaces();
            this.FormatterContext.GotoEndOffset(node);
        }

        /// <summary>
        /// Visitor for <see cref="WhileStatement" /> nodes.
        /// </summary>
        public override void Visit(WhileStatement node)
        {
            this.FixIndentationCore(node);

            if (!this.FormatterContext.GotoStartOffset(node))
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // Like the if visit, a while without a condition is not formatted past its start.
            if (node.ConditionExpression == null)
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // The condition's leading gap is replaced, the condition visited, and the position set
            // after it before the header's trailing gap is trimmed.
            this.FormatterContext.ReplaceWhitespacesBefore(node.ConditionExpression);

            node.ConditionExpression.Accept(this);
            this.FormatterContext.GotoEndOffset(node.ConditionExpression);

            this.FormatterContext.RemoveWhitespaces();

            foreach (var statement in node.Statements)
            {
                statement.Accept(this);
            }

            // EndWhile closes the body; its result is ignored, and the trailing gap is then
            // trimmed.
            this.FormatterContext.CleanEndToken(node, ValTokenId.EndWhile);

            this.FormatterContext.RemoveWhitespaces();
            this.FormatterContext.GotoEndOffset(node);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the leading indentation of the node's line to GetIndentationCount() times TabSize
        /// spaces. The reader moves to the node, then to the start of its line; an existing leading
        /// whitespace token of the wrong length is replaced, and a line with no leading whitespace
        /// gets spaces inserted. Example: indentation 2 with TabSize 4 gives 8, so a 3-character
        /// leading token becomes 8 spaces and an 8-character one is left as it is.
        /// </summary>
        private void FixIndentationCore(IAstNode node)
        {
            // When the node's start cannot be reached, the reader moves to the node's end and no
            // indentation is changed.
            if (!this.FormatterContext.GotoStartOffset(node))
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // Moving to the line start makes the current token the line's leading token rather
            // than the node's first token.
            this.FormatterContext.Reader.GoToCurrentSnapshotLineStart();
            var indentation = node.GetIndentationCount();
            var indentationSize = indentation * this.FormatterContext.TabSize;

            // The null-conditional makes a missing current token compare as not whitespace, so the
            // code falls through to the insert branch.
            if (this.FormatterContext.Reader.Token?.Id == ValTokenId.Whitespace)
            {
                // The check compares the token's character count with the target, so a
                // one-character leading token with indentation 1 and TabSize 4 is replaced by four
                // spaces.
                if (this.FormatterContext.Reader.Token.Length != indentationSize)
                {
                    this.FormatterContext.TextChange.ReplaceText(this.FormatterContext.Reader.Token.TextRange, new string(' ', indentationSize));
                }

                // Returns after handling an existing whitespace token even at indentation 0; there
                // the replacement has length 0, so a top-level node loses its leading whitespace.
                return;
            }

            // A top-level node with no leading whitespace needs no change.
            if (indentation == 0)
            {
                return;
            }

            // Inserts only when the reader is exactly at the line's start offset, so spaces are
            // never inserted in the middle of a line.
            if (this.FormatterContext.Reader.Token != null && this.FormatterContext.Reader.Offset == this.FormatterContext.Reader.SnapshotLine.StartOffset)
            {
                this.FormatterContext.TextChange.InsertText(this.FormatterContext.Reader.Offset, new string(' ', indentationSize));
            }
        }

        #endregion

        #region Expressions

        /// <summary>
        /// Visitor for <see cref="BinaryExpression" /> nodes.
        /// </summary>
        public override void Visit(BinaryExpression node)
        {
            // With cleaning off, the whole binary expression, including its operands, is skipped
            // without edits.
            if (!this.FormatterContext.Options.CleanWhitespaces)
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // The left operand is visited first; no GotoStartOffset call comes before it, so the
            // visit starts from where the parent left the position.
            node.LeftExpression?.Accept(this);
            this.FormatterContext.GotoEndOffset(node.LeftExpression);

            // Treats every token id from LowerEqual through Modulus, both ends included, as an
            // operator token when looking for the gap before the operator.
            bool IsOperator(int id) => id >= ValTokenId.LowerEqual && id <= ValTokenId.Modulus;

            // For operators where IsBooleanOperator is true, the gap before the operator goes to
            // ReplaceWhitespacesBefore; for every other operator it is removed.
            if (node.Operator.IsBooleanOperator())
            {
                this.FormatterContext.ReplaceWhitespacesBefore(IsOperator);
            }
            else
            {
                this.FormatterContext.RemoveWhitespacesBefore(IsOperator);
            }

            // A missing right operand ends the visit after the operator gap.
            if (node.RightExpression == null)
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // The gap after the operator is handled like the gap before it, so both sides of one
            // operator are treated the same way.
            if (node.Operator.IsBooleanOperator())
            {
                this.FormatterContext.ReplaceWhitespacesBefore(node.RightExpression);
            }
            else
            {
                this.FormatterContext.RemoveWhitespacesBefore(node.RightExpression);
            }

            node.RightExpression.Accept(this);
            this.FormatterContext.GotoEndOffset(node.RightExpression);
        }

        /// <summary>
        /// Visitor for <see cref="ElementAccess" /> nodes.
        /// </summary>
        public override void Visit(ElementAccess node)
        {
            if (!this.FormatterContext.Options.CleanWhitespaces)
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            if (!this.FormatterContext.GotoStartOffset(node))
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            if (node.Target == null)
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // The target is visited first, then the gap before the opening bracket is removed and
            // the bracket skipped.
            node.Target.Accept(this);
            this.FormatterContext.GotoEndOffset(node.Target);

            this.FormatterContext.RemoveWhitespacesBefore(ValTokenId.OpenSquareBrace);
            this.FormatterContext.Skip(ValTokenId.OpenSquareBrace);

            // For each index argument the gap before it is removed, the argument visited, and the
            // gap before the following comma removed.
            foreach (var argument in node.Arguments)
            {
                this.FormatterContext.RemoveWhitespacesBefore(argument);

                argument.Accept(this);
                this.FormatterContext.GotoEndOffset(argument);

                this.FormatterContext.RemoveWhitespacesBefore(ValTokenId.Comma);
            }

            // Removes the gap before the closing bracket after the last argument.
            this.FormatterContext.RemoveWhitespacesBefore(ValTokenId.CloseSquareBrace);

            this.FormatterContext.GotoEndOffset(node);
        }

        /// <summary>
        /// Visitor for <see cref="ExpressionInvocation" /> nodes.
        /// </summary>
        public override void Visit(ExpressionInvocation node)
        {
            if (!this.FormatterContext.Options.CleanWhitespaces)
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            if (node.Target == null)
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // Like the binary visit, there is no GotoStartOffset call; formatting starts from the
            // target's own visit.
            node.Target.Accept(this);
            this.FormatterContext.GotoEndOffset(node.Target);

            // The gap between the target and the opening parenthesis is removed before the
            // parenthesis is skipped.
            this.FormatterContext.RemoveWhitespacesBefore(ValTokenId.OpenParenthesis);
            this.FormatterContext.Skip(ValTokenId.OpenParenthesis);

            // Arguments are handled like element-access indexes: the gap before each argument and
            // before each following comma is removed.
            foreach (var argument in node.Arguments)
            {
                this.FormatterContext.RemoveWhitespacesBefore(argument);

                argument.Accept(this);
                this.FormatterContext.GotoEndOffset(argument);

                this.FormatterContext.RemoveWhitespacesBefore(ValTokenId.Comma);
            }

            this.FormatterContext.RemoveWhitespacesBefore(ValTokenId.CloseParenthesis);

            this.FormatterContext.GotoEndOffset(node);
        }

        /// <summary>
        /// Visitor for <see cref="MemberAccess" /> nodes.
        /// </summary>
        public override void Visit(MemberAccess node)
        {
            if (!this.FormatterContext.Options.CleanWhitespaces)
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            if (node.Target == null)
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            node.Target.Accept(this);
            this.FormatterContext.GotoEndOffset(node.Target);

            // Only the Dot and Colon operators are handled; any other operator value throws
            // ArgumentOutOfRangeException, which leaves this visit.
            switch (node.Operator)
            {
                case MemberAccessOperator.Dot:
                    this.FormatterContext.RemoveWhitespacesBefore(ValTokenId.Dot);
                    this.FormatterContext.Skip(ValTokenId.Dot);
                    break;
                case MemberAccessOperator.Colon:
                    this.FormatterContext.RemoveWhitespacesBefore(ValTokenId.Colon);
                    this.FormatterContext.Skip(ValTokenId.Colon);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // The gap before the member identifier is removed; this visit does not call
            // GotoEndOffset on the node at the end.
            this.FormatterContext.RemoveWhitespacesBefore(ValTokenId.Identifier);
        }

        /// <summary>
        /// Visitor for <see cref="ParenthesisExpression" /> nodes.
        /// </summary>
        public override void Visit(ParenthesisExpression node)
        {
            if (!this.FormatterContext.Options.CleanWhitespaces)
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            if (!this.FormatterContext.GotoStartOffset(node))
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // Skips the opening parenthesis so the gap before the inner expression can be removed.
            this.FormatterContext.Skip(ValTokenId.OpenParenthesis);

            if (node.Expression != null)
            {
                this.FormatterContext.RemoveWhitespacesBefore(node.Expression);

                node.Expression.Accept(this);
                this.FormatterContext.GotoEndOffset(node.Expression);
            }

            // Removes the gap before the closing parenthesis, whether or not there is an inner
            // expression.
            this.FormatterContext.RemoveWhitespacesBefore(ValTokenId.CloseParenthesis);

            this.FormatterContext.GotoEndOffset(node);
        }

        /// <summary>
        /// Visitor for <see cref="StructLiteral" /> nodes.
        /// </summary>
        public override void Visit(StructLiteral node)
        {
            if (!this.FormatterContext.Options.CleanWhitespaces)
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            if (!this.FormatterContext.GotoStartOffset(node))
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // Skips the opening curly brace, then removes the gaps around each member expression
            // and the commas between them.
            this.FormatterContext.Skip(ValTokenId.OpenCurlyBrace);

            foreach (var expression in node.Expressions)
            {
                this.FormatterContext.RemoveWhitespacesBefore(expression);

                expression.Accept(this);
                this.FormatterContext.GotoEndOffset(expression);

                this.FormatterContext.RemoveWhitespacesBefore(ValTokenId.Comma);
            }

            // Removes the gap before the closing curly brace after the last member.
            this.FormatterContext.RemoveWhitespacesBefore(ValTokenId.CloseCurlyBrace);

            this.FormatterContext.GotoEndOffset(node);
        }

        /// <summary>
        /// Visitor for <see cref="UnaryExpression" /> nodes.
        /// </summary>
        public override void Visit(UnaryExpression node)
        {
            if (!this.FormatterContext.Options.CleanWhitespaces)
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            if (!this.FormatterContext.GotoStartOffset(node))
            {
                this.FormatterContext.GotoEndOffset(node);
                return;
            }

            // Only the prefix operators Addition, Subtraction and Not are handled; Division,
            // Multiplication and any other value throw ArgumentOutOfRangeException.
            switch (node.Operator)
            {
                case Operator.Addition:
                    this.FormatterContext.RemoveWhitespacesBefore(ValTokenId.Addition);
                    this.FormatterContext.Skip(ValTokenId.Addition);
                    break;
                case Operator.Subtraction:
                    this.FormatterContext.RemoveWhitespacesBefore(ValTokenId.Subtraction);
                    this.FormatterContext.Skip(ValTokenId.Subtraction);
                    break;
                case Operator.Not:
                    this.FormatterContext.RemoveWhitespacesBefore(ValTokenId.Not);
                    this.FormatterContext.Skip(ValTokenId.Not);
                    break;
                case Operator.Division:
                case Operator.Multiplication:
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // The operand's leading gap is removed so it sits directly after the operator, and the
            // position is set after the operand, not after the whole node.
            if (node.Expression != null)
            {
                this.FormatterContext.RemoveWhitespacesBefore(node.Expression);
                node.Expression.Accept(this);
                this.FormatterContext.GotoEndOffset(node.Expression);
            }
        }



        #endregion
    }

    #endregion
}
