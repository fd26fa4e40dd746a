/*
 * Drives the editor's parameter-info popup for invocations. Typing '(' or ',', or calling
 * RequestSession, finds the nearest unmatched '(' before the caret and resolves the invocation
 * node there. The resulting function or program signatures are wrapped into a session that opens
 * at the start of the arguments. A later caret move updates the highlighted parameter, closes the
 * popup, or closes and reopens it when the caret has entered a different argument list. Both the
 * argument start and the argument index are found by scanning tokens backwards, and the scans give
 * up after 500 characters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.ServiceLocation;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution;
using Zenrolia.Robotics.Language.Models.Utility;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.ParameterInfo
{
    using ActiproSoftware.Windows.Controls.SyntaxEditor;
    using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
    using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
    using Documents;
    using Models.ContentProvider;
    using Zenrolia.Robotics.Language.Models.RichEditorFeatures.ParameterInfo.Items;
    using Zenrolia.Robotics.Language.Services;

    /// <summary>
    /// Registered as both a text-change sink and a selection-change sink. The explicit interface
    /// members at the end forward to the private handlers.
    /// </summary>
    internal sealed class ValParameterInfoProvider : ParameterInfoProviderBase, IEditorDocumentTextChangeEventSink, IEditorViewSelectionChangeEventSink
    {
        /// <summary>
        /// Returns false when there is no view or when the caret isn't inside an argument list. The
        /// argument index is applied before Open, so the first display already highlights the right
        /// parameter.
        /// </summary>
        public override bool RequestSession(IEditorView view)
        {
            if (view == null)
                return false;

            ActiproSoftware.Text.IEditorDocument document = (ActiproSoftware.Text.IEditorDocument)view.CurrentSnapshot.Document;
            // The cast requires the document to be a program document.
            IProgramContext context = document.Language.GetService<IProgramContextFactory>().CreateContext((Models.Documents.IProgramDocument)document);

            Models.Documents.TextSnapshotOffset snapshotOffset = GetCurrentOffset(view);

            // A new provider is made for each request because RequestSession stores
            // ArgumentsSnapshotOffset on it, and that value is read back below.
            ValParameterInfoSessionProvider sessionProvider = new ValParameterInfoSessionProvider();
            ValParameterInfoSession session = sessionProvider.RequestSession(snapshotOffset, context);
            if (session == null)
                return false;

            IParameterInfoSession itemsSession = ConvertValSessionToActiproSession(session);
            UpdateCurrentParameter(itemsSession, GetArgumentIndex(view));

            // ArgumentsSnapshotOffset has a value here, because the provider returns a null
            // session otherwise. The range is empty and sits just after the '('.
            itemsSession.Open(view, new ActiproSoftware.Text.TextRange(sessionProvider.ArgumentsSnapshotOffset.Value.Offset));

            return true;
        }

        private void OnDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e)
        {
            if (editor == null || e == null || e.Handled)
                return;

            string typedText = e.TypedText;
            // While a parameter-info session is open, only ',' gets through so the session can be
            // re-requested. With no session open, '(' or ',' gets through.
            if ((typedText != ",") && (editor.IntelliPrompt.Sessions[IntelliPromptSessionTypes.ParameterInfo] != null))
                return;

            if ((typedText != "(") && (typedText != ","))
                return;

            // Nothing is requested when the view's reader has no current token.
            if (editor.ActiveView.GetReader().Token == null)
                return;

            RequestSession(editor.ActiveView);
        }

        private void OnViewSelectionChanged(IEditorView view)
        {
            if (view == null)
                throw new ArgumentNullException(nameof(view));

            // Only an open parameter-info session that belongs to this same view is handled.
            IParameterInfoSession session = view.SyntaxEditor.IntelliPrompt.Sessions[IntelliPromptSessionTypes.ParameterInfo] as IParameterInfoSession;
            if ((session == null) || !session.IsOpen)
                return;

            if (view != session.View)
                return;

            bool needReopenSession = false;
            Models.Documents.TextSnapshotOffset? firstSnapshotOffset = GetArgumentsRange(view);
            if (firstSnapshotOffset.HasValue)
            {
                // The caret is still in the session's own argument list, so the popup is refreshed
                // only when the highlighted parameter actually changed.
                if (firstSnapshotOffset.Value.Offset == session.SnapshotRange.StartOffset)
                {
                    if (UpdateCurrentParameter(session, GetArgumentIndex(view)))
                        session.Refresh();

                    return;
                }

                // The caret is in a different argument list, for example a nested call, so the
                // session is closed and requested again.
                needReopenSession = true;
            }

            // Also reached when the caret is outside any argument list, which just closes the
            // popup.
            session.Close(true);

            if (needReopenSession)
                RequestSession(view);
        }

        /// <summary>
        /// Sets each item's IndexParameter to argumentIndex when that index is below the item's
        /// parameter count, and clears it otherwise. Returns true if any item was set to a new
        /// index or cleared, even one that was already null. Items whose Tag isn't an
        /// IValSignatureItem are skipped, and a null argumentIndex changes nothing. Example: index
        /// 2 on items with 3 and 2 parameters sets the first to 2 and clears the second.
        /// </summary>
        private bool UpdateCurrentParameter(IParameterInfoSession session, int? argumentIndex)
        {
            if (session == null)
                throw new ArgumentNullException(nameof(session));

            bool result = false;

            foreach (ISignatureItem item in session.Items)
            {
                IValSignatureItem valSignatureItem = item?.Tag as IValSignatureItem;
                if (valSignatureItem == null)
                    continue;

                if (argumentIndex != null)
                {
                    int parameterIndex = argumentIndex.Value;
                    if ((parameterIndex >= 0) && (parameterIndex < valSignatureItem.Parameters.Count()))
                    {
                        if (valSignatureItem.IndexParameter == parameterIndex)
                            continue;

                        result = true;
                        valSignatureItem.IndexParameter = parameterIndex;
                        continue;
                    }
                }

                if (argumentIndex != null)
                {
                    result = true;
                    valSignatureItem.IndexParameter = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Counts commas between the caret and the enclosing '(' by reading tokens backwards. Each
        /// closing ')', ']' or '}' jumps to its group start, so commas inside nested groups don't
        /// count. For example, f(a, b|) gives 1 and f(|) gives 0. If a group start can't be found,
        /// the count so far is returned, which may be null.
        /// </summary>
        internal int? GetArgumentIndex(ActiproSoftware.Text.TextSnapshotOffset offset)
        {
            int? result = null;

            ActiproSoftware.Text.ITextSnapshotReader reader = offset.Snapshot.GetReader(offset.Offset);
            reader.GoToCurrentTokenStart();

            int referenceTokenPosition = reader.Offset;

            ActiproSoftware.Text.Lexing.IToken token = reader.ReadTokenReverse();
            while (token != null)
            {
                // The bound is measured in characters back from the starting token, not in tokens.
                if (referenceTokenPosition - reader.Offset > 500)
                    return null;

                switch (token.Id)
                {
                    case ValParameterInfoSessionProvider.RightParenthesisTokenId:
                    case ValParameterInfoSessionProvider.RightBracketTokenId:
                    case ValParameterInfoSessionProvider.RightBraceTokenId:
                        if (!reader.GoToGroupStart(token.Id))
                            return result;

                        break;

                    case ValParameterInfoSessionProvider.CommaTokenId:
                        if (result != null)
                            result += 1;
                        else
                            result = 1;

                        break;

                    case ValParameterInfoSessionProvider.LeftParenthesisTokenId:
                        if (result == null)
                            result = 0;

                        return result;
                }

                token = reader.ReadTokenReverse();
            }

            return null;
        }

        /// <summary>
        /// Same search as the session provider, starting from the caret offset.
        /// </summary>
        private static Models.Documents.TextSnapshotOffset? GetArgumentsRange(IEditorView view)
        {
            return ValParameterInfoSessionProvider.GetArgumentsRange(GetCurrentOffset(view).ToActipro());
        }

        /// <summary>
        /// Uses the selection's end offset, whereas GetCurrentOffset uses the caret offset.
        /// </summary>
        private int? GetArgumentIndex(IEditorView view)
        {
            return GetArgumentIndex(new ActiproSoftware.Text.TextSnapshotOffset(view.CurrentSnapshot, view.Selection.EndOffset));
        }

        /// <summary>
        /// Copies the Val signatures into a new Actipro session. Each one is added through an 'as'
        /// cast to ISignatureItem.
        /// </summary>
        private static IParameterInfoSession ConvertValSessionToActiproSession(ValParameterInfoSession valSession)
        {
            ParameterInfoSession result = new ParameterInfoSession();
            foreach (IValSignatureItem signatureItem in valSession.Signatures)
            {
                result.Items.Add(signatureItem as ISignatureItem);
            }

            return result;
        }

        private static Models.Documents.TextSnapshotOffset GetCurrentOffset(IEditorView view)
        {
            return new Models.Documents.TextSnapshotOffset(new Models.Documents.ActiproTextSnapshot(view.CurrentSnapshot), view.SyntaxEditor.Caret.Offset);
        }

        void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e)
        {
            OnDocumentTextChanged(editor, e);
        }

        /// <summary>
        /// Changes are ignored before they are applied; only NotifyDocumentTextChanged acts.
        /// </summary>
        void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e)
        {
        }

        void IEditorViewSelectionChangeEventSink.NotifySelectionChanged(IEditorView view, EditorViewSelectionEventArgs e)
        {
            OnViewSelectionChanged(view);
        }
    }

    internal class ValParameterInfoSessionProvider
    {
        /// <summary>
        /// Lexer token ids that the backward scans compare against token.Id, so they must match the
        /// language's lexer numbering.
        /// </summary>
        internal const int CommaTokenId = 29;
        internal const int LeftParenthesisTokenId = 32;
        internal const int RightParenthesisTokenId = 33;
        internal const int RightBracketTokenId = 35;
        internal const int RightBraceTokenId = 37;

        /// <summary>
        /// Set on each RequestSession call to the offset just after the enclosing '(', or to null.
        /// </summary>
        public Models.Documents.TextSnapshotOffset? ArgumentsSnapshotOffset { get; private set; }

        /// <summary>
        /// Returns null when the caret isn't inside an argument list. Otherwise it builds a session
        /// from the AST node at the start of the arguments, and that session may hold no
        /// signatures.
        /// </summary>
        public ValParameterInfoSession RequestSession(Models.Documents.TextSnapshotOffset snapshotOffset, IProgramContext context)
        {
            ArgumentsSnapshotOffset = GetArgumentsRange(snapshotOffset.ToActipro());
            if (!ArgumentsSnapshotOffset.HasValue)
                return null;

            Models.Language.Grammars.IValAstNode node = Models.Documents.EditorViewExtension.GetCurrentNode(Models.Documents.TextSnapshotExtension.ToActipro(ArgumentsSnapshotOffset.Value.Snapshot), ArgumentsSnapshotOffset.Value.Offset);
            IResolver resolver = snapshotOffset.Snapshot.Document.SyntaxLanguage.GetService<IResolver>();

            return new ValParameterInfoSession(node, context, resolver);
        }

        /// <summary>
        /// Reads tokens backwards to the nearest unmatched '(' and returns the offset just past it.
        /// A ')' skips back to its matching '(', so in f(g(x), |) the result is just after f's '('.
        /// Only parentheses count here, unlike GetArgumentIndex. Returns null on an unmatched ')',
        /// at the document start, or after 500 characters.
        /// </summary>
        internal static Models.Documents.TextSnapshotOffset? GetArgumentsRange(ActiproSoftware.Text.TextSnapshotOffset offset)
        {
            ActiproSoftware.Text.ITextSnapshotReader reader = offset.Snapshot.GetReader(offset.Offset);
            reader.GoToCurrentTokenStart();

            int referenceTokenPosition = reader.Offset;

            ActiproSoftware.Text.Lexing.IToken token = reader.ReadTokenReverse();
            while (token != null)
            {
                if (referenceTokenPosition - reader.Offset > 500)
                    return null;

                switch (token.Id)
                {
                    case LeftParenthesisTokenId:
                        return Models.Documents.TextSnapshotOffset.Create(reader.Snapshot, token.EndOffset);

                    case RightParenthesisTokenId:
                        if (!reader.GoToPreviousMatchingTokenById(RightParenthesisTokenId,
                                                                     LeftParenthesisTokenId))
                            return null;
                        break;
                }

                token = reader.ReadTokenReverse();
            }

            return null;
        }
    }

    /// <summary>
    /// The signatures are resolved once in the constructor and don't change afterwards.
    /// </summary>
    internal class ValParameterInfoSession : IValParameterInfoSession
    {
        public ValParameterInfoSession(Models.Language.Grammars.IValAstNode astNode, IProgramContext programContext, IResolver resolver)
        {
            Signatures = GetSignatures(astNode, programContext, resolver);
        }

        public IEnumerable<IValSignatureItem> Signatures { get; }

        private IEnumerable<IValSignatureItem> GetSignatures(Models.Language.Grammars.IValAstNode astNode, IProgramContext programContext, IResolver resolver)
        {
            IValSignaturesItems items = Create(astNode, programContext, resolver);

            return items.ToEnumerableSignatureItem();
        }

        /// <summary>
        /// Moves from the AST node to the node itself or its nearest ExpressionInvocation ancestor,
        /// then resolves it. Falls back to the empty set when there is no node, no invocation, or
        /// no program result.
        /// </summary>
        private IValSignaturesItems Create(Models.Language.Grammars.IValAstNode astNode, IProgramContext programContext, IResolver resolver)
        {
            ItemsFactories.ValSignaturesItemsEmpty result = new ItemsFactories.ValSignaturesItemsEmpty();
            if (astNode == null)
                return result;

            Models.Language.ExpressionInvocation expressionInvocation = astNode as Models.Language.ExpressionInvocation ?? astNode.GetParent<Models.Language.ExpressionInvocation>();
            if (expressionInvocation == null)
                return result;

            IResolverResultSet resolverResultSet = resolver.Resolve(new Resolution.Implementation.ResolverRequest(programContext, expressionInvocation));

            // Program signatures are used inside an instruction statement. Elsewhere every
            // resolved function is listed, and that list may be empty.
            if (expressionInvocation.IsInAnInstructionStatement())
            {
                // Only the first program result is used.
                IProgramResolverResult program = resolverResultSet.Results.OfType<IProgramResolverResult>().FirstOrDefault();

                if (program != null)
                    return new ItemsFactories.ValSignaturesProgram(program.Program);
            }
            else
                return new ItemsFactories.ValSignaturesFunction(resolverResultSet.Results.OfType<IFunctionResolverResult>().Select(o => o.Function).ToList());

            return result;
        }

        /// <summary>
        /// Sets the same index on every signature, without the parameter-count check that
        /// UpdateCurrentParameter makes.
        /// </summary>
        public void UpdateSessionWithIndexParameter(int paramIndex)
        {
            foreach (IValSignatureItem valSignatureItem in Signatures)
            {
                valSignatureItem.IndexParameter = paramIndex;
            }
        }
    }
}
