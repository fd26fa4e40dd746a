/*
 * Drives completion popups for the VAL editor. Text changes reach NotifyDocumentTextChanged
 * through the explicit IEditorDocumentTextChangeEventSink member. After trigger characters it
 * waits for a parse so the syntax tree matches the typed text, then calls RequestSession when the
 * input looks like part of an identifier, a member or library access, a call, a task-creation
 * argument or a quoted key. RequestSession picks its item source by the lexical state at the
 * caret: code items from ValCompletionSession plus snippets, or, inside comments, items from every
 * registered IValCompletionService. OpenSession sets the replace range and allowed characters
 * before showing the popup, and CompletionSessionCore governs commit and auto-cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using System.Windows.Media;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.RegularExpressions;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using ActiproSoftware.Windows.Extensions;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Documents;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;
using Zenrolia.Robotics.Language.Services;
using Microsoft.Practices.ServiceLocation;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters;
using SR = ActiproSoftware.Products.SyntaxEditor.SR;
using SRName = ActiproSoftware.Products.SyntaxEditor.SRName;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion
{
   /// <summary>
   /// Manages the completion requests in the text editor.
   /// </summary>
   internal sealed class ValCompletionProvider : CompletionProviderBase, IEditorDocumentTextChangeEventSink
   {
      /// <summary>
      /// Session subclass that commits on "(" and closes itself once typing leaves nothing to
      /// complete. It forwards commit steps to items that implement ICompletionCommit.
      /// </summary>
      private class CompletionSessionCore : CompletionSession
      {
         public CompletionSessionCore()
         {
            CanFilterUnmatchedItems = true;
         }

         protected override void OnViewTextInput(IEditorView view, TextCompositionEventArgs e)
         {
            base.OnViewTextInput(view, e);

            // Typing "(" commits the selected item and marks the input handled, so later handlers
            // do not process it.
            if (object.Equals(e.Text, "("))
            {
               Commit();
               e.Handled = true;
            }
         }

         protected override void OnViewKeyUp(IEditorView view, KeyEventArgs e)
         {
            base.OnViewKeyUp(view, e);

            // Runs after every key release, so the popup is rechecked after each keystroke,
            // including deletions.
            CancelIfOnlyOneMatchingItem();
         }

         private void CancelIfOnlyOneMatchingItem()
         {
            var itemsMatchingTypedText = new List<ICompletionItem>();
            // Scanning stops once two prefix matches are found, because only "none" and "exactly
            // one" matter below.
            for (var index = 0; index < Items.Count && itemsMatchingTypedText.Count < 2; index++)
            {
               var item = Items[index];
               if (item.Text.StartsWith(TypedText, StringComparison.OrdinalIgnoreCase))
               {
                  itemsMatchingTypedText.Add(item);
               }
            }

            // Closes the session when no item starts with the typed text. It also closes when the
            // single match already equals the typed text ignoring case, e.g. typed "move" with
            // only "Move" matching, since nothing remains to complete.
            if (itemsMatchingTypedText.Count == 0)
            {
               Cancel();
            }
            else if (itemsMatchingTypedText.Count == 1 && StringComparer.OrdinalIgnoreCase.Equals(itemsMatchingTypedText[0].Text, TypedText))
            {
               Cancel();
            }
         }

         protected override void OnCommitting(CancelEventArgs e)
         {
            // The item's hook runs before the base handler here, while OnCommitted calls its other
            // hook after the base handler, so items see the session on both sides of the commit.
            if (Selection.Item is ICompletionCommit completion)
            {
               completion.OnCommitting(this);
            }

            base.OnCommitting(e);
         }

         protected override void OnCommitted(EventArgs e)
         {
            base.OnCommitted(e);

            if (Selection.Item is ICompletionCommit completion)
            {
               completion.OnCommitted(this);
            }
         }
      }

      /// <summary>
      /// This method requests a new completion session at the current
      /// selection point for a specific view.  The provider may choose to
      /// auto-commit a session.
      /// </summary>
      /// <param name="view">The view to perform the request for.</param>
      /// <param name="canCommitWithoutPopup">
      /// True if the completion session can commit without the user seeing
      /// the session's completion popup.
      /// </param>
      /// <returns>
      /// <b>true</b> if a session was available, <b>false</b> if a session
      /// could not be displayed.
      /// </returns>
      public override bool RequestSession(IEditorView view, bool canCommitWithoutPopup)
      {
         // The lexical state at the caret chooses the item source. Default code gets language
         // items and snippets, comments get service items, and any other state leaves the session
         // empty, so false is returned.
         var editorLexicalStateId = GetEditorLexicalStateId(view);
         var session = new CompletionSessionCore
         {
            CanCommitWithoutPopup = canCommitWithoutPopup,
         };

         var currentNode = view.GetCurrentNode();
         if (editorLexicalStateId == (int) ValLexicalState.Default)
         {
            // In code, a request made while a completion session is already open returns false
            // without building items.
            if (view is null || !NoCompletionSessionIsCurrentlyOpen(view.SyntaxEditor))
            {
               return false;
            }

            var programContext = view.SyntaxEditor.Document.Language.GetService<IProgramContextFactory>()
               .CreateContext((IProgramDocument) view.SyntaxEditor.Document);

            var node = currentNode;
            // The reader, the syntax node under the caret, the caret offset and a program context
            // built from the document feed ValCompletionSession. Its items replace the session's
            // list, and snippets are appended after them.
            var valCompletionSession = new ValCompletionSession(view.GetReader(), node, view.SyntaxEditor.Caret.Offset, programContext);
            PopulateSession(valCompletionSession, session);

            FillWithSnippets(session, view.SyntaxEditor.Document.Language);
         }
         else if (editorLexicalStateId == (int) ValLexicalState.Comment)
         {
            //Comments
            session.Items.Clear();

            // Every registered IValCompletionService contributes. None is queried when no syntax
            // node is found at the caret, which leaves the list empty.
            var completionServices = ServiceLocator.Current.GetAllInstances<IValCompletionService>();
            var programContext = view.SyntaxEditor.Document.Language.GetService<IProgramContextFactory>()
               .CreateContext((IProgramDocument) view.SyntaxEditor.Document);

            if (currentNode is { })
            {
               foreach (var completionService in completionServices)
               {
                  var completionItems =
                     completionService.GetCompletionItemsFor(programContext, view.SyntaxEditor.Document, currentNode);
                  session.Items.AddRange(completionItems);
               }
            }
         }

         // An empty list opens nothing and reports false.
         if (session.Items.Count > 0)
         {
            OpenSession(view.SyntaxEditor, session);
            return true;
         }

         return false;
      }

      /// <summary>
      /// Reads the lexical state of the token at the caret. With no token there, the default state
      /// is assumed, so completion behaves as in code.
      /// </summary>
      private static int GetEditorLexicalStateId(IEditorView view) => view.SyntaxEditor.Document.CurrentSnapshot.GetReader(view.SyntaxEditor.Caret.Offset).Token?.LexicalStateId ?? (int) ValLexicalState.Default;

      /// <summary>
      /// Adds one item per snippet found anywhere under the language's snippet root, each with the
      /// template image and an HTML description. A language without a CodeSnippetProvider
      /// contributes none.
      /// </summary>
      private void FillWithSnippets(CompletionSession session, ISyntaxLanguage language)
      {
         var service = language?.GetService<CodeSnippetProvider>();
         if (service is null)
         {
            return;
         }

         var images = new CommonImageSourceProvider(CommonImage.Template);

         foreach (var snippet in GetSnippets(service.RootFolder))
         {
            session.Items.Add(new CompletionItem(snippet.Title, images, GetDescriptionProvider(snippet), snippet.Title, null, snippet));
         }
      }

      private static IEnumerable<ICodeSnippet> GetSnippets(ICodeSnippetFolder folder)
      {
         // Recursively flattens the folder tree: a folder's own snippets come first, then those of
         // each subfolder in order.
         return folder.Items.Concat(folder.Folders.SelectMany(GetSnippets));
      }

      /// <summary>
      /// Builds HTML with the escaped description in green and, on a new line when both exist, a
      /// gray shortcut label followed by the escaped shortcut. With neither present, the content is
      /// empty.
      /// </summary>
      private static IContentProvider GetDescriptionProvider(ICodeSnippetMetadata metadata)
      {
         var sb = new StringBuilder();
         if (!string.IsNullOrEmpty(metadata.Description))
         {
            sb.Append(HtmlFormatter.Instance.Color(HtmlContentProvider.Escape(metadata.Description), Colors.Green));
         }

         if (!string.IsNullOrEmpty(metadata.Shortcut))
         {
            if (sb.Length > 0)
            {
               sb.AppendLine();
            }

            sb.Append(HtmlFormatter.Instance.Color(SR.GetString(SRName.CodeSnippetManagerDescriptionShortcutKey), Colors.Gray))
               .Append(" ")
               .Append(HtmlContentProvider.Escape(metadata.Shortcut));
         }

         var contentProvider = new HtmlContentProvider(sb.ToString());
         return contentProvider;
      }

      private void PopulateSession(ValCompletionSession valCompletionSession, CompletionSession session)
      {
         session.Items.Clear();
         var valCompletionItems = valCompletionSession.CompletionItems;
         foreach (var completionItem in valCompletionItems)
         {
            session.Items.Add(completionItem as ICompletionItem);
         }
      }

      private void OpenSession(SyntaxEditor editor, CompletionSession session)
      {
         var snapshotReader = editor.Document.CurrentSnapshot.GetReader(editor.Caret.Offset);
         // TextRange.Deleted marks "no range"; it is replaced only when the caret sits in or right
         // after a word.
         var textRange = TextRange.Deleted;
         if (snapshotReader.Token is { })
         {
            // On whitespace or a line end the reader steps back to the previous token; otherwise
            // it moves to the start of the current token. Either way it lands on the token that
            // may hold the typed prefix.
            if (snapshotReader.IsCharacterLineTerminator || snapshotReader.IsCharacterWhitespace)
            {
               snapshotReader.GoToPreviousToken();
            }
            else if (!snapshotReader.IsAtTokenStart)
            {
               snapshotReader.GoToCurrentTokenStart();
            }

            if (snapshotReader.Token is {} && snapshotReader.Token.Id == ValTokenId.Word)
            {
               // The range runs from the word's start to the caret, e.g. with the caret after
               // "mov" it spans those three characters, which the session filters on.
               textRange = new TextRange(snapshotReader.Offset, editor.Caret.Offset);
            }
         }

         var allowed = GetAllowedExtraCharactersInIdentifier(editor);
         // The language's extra identifier characters are handed to the session as allowed
         // characters. A language that is not an ILanguageContentProvider adds none.
         session.AllowedCharacters = new CharClass(new string(allowed));

         session.MatchOptions = CompletionMatchOptions.IgnoreCase;
         if (!textRange.IsDeleted)
         {
            // Without a word range, the session opens at the caret with no prefix.
            session.Open(editor.ActiveView, textRange);
         }
         else
         {
            session.Open(editor.ActiveView);
         }
      }

      private static char[] GetAllowedExtraCharactersInIdentifier(SyntaxEditor editor)
      {
         if (editor is null)
         {
            throw new ArgumentNullException(nameof(editor));
         }

         return (editor.Document.Language as ILanguageContentProvider)?.AllowedExtraCharactersInIdentifier.ToArray() ?? new char[] { };
      }

      private void NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e)
      {
         var allowed = GetAllowedExtraCharactersInIdentifier(editor);

         // After ".", ":", a space following a call, a task-creation comma, or a change starting
         // on an end keyword, the parse is awaited so the node used by RequestSession reflects the
         // new text; 350 is the wait limit passed to the dispatcher. End keywords trigger only
         // this wait, not a session request.
         if (e.TypedText == "." ||
             e.TypedText == ":" ||
             IsAfterACall(e) ||
             IsAfterATaskCreate(e) ||
             IsAfterEndKeyword(e))
         {
             AmbientParseRequestDispatcherProvider.Dispatcher.WaitForParse(editor.ActiveView.CurrentSnapshot.Document.FileName, 350);
         }

         // "." and ":" are also caught by IsWordOrDotOrLibAccess, so they request a session just
         // like identifier characters, calls, task arguments and quoted keys.
         if (IsWordOrDotOrLibAccess(e, allowed) || IsAfterACall(e) || IsAfterATaskCreate(e) || IsPotentialKeyEntry(e))
         {
             RequestSession(editor.ActiveView, false);
         }
      }

      private bool IsPotentialKeyEntry(EditorSnapshotChangedEventArgs e)
      {
         // Applies only to a typed double quote or to a change whose type key is "AutoComplete".
         if (e.TypedText == "\"" || e.TextChange.Type.Key.Equals("AutoComplete"))
         {
            var reader = e.NewSnapshot.GetReader(e.ChangedSnapshotRange.StartOffset);
            // The three characters from the change start are read before moving. If they hold a
            // line break and the token before the change is a terminator, the check looks one
            // token further back.
            var previousText = reader.PeekText(3);
            if (reader.GoToPreviousToken())
            {

               if (previousText.Contains("\n"))
               {
                  if (reader.Token.Id == ValTokenId.Terminator)
                  {
                     // True only when the token found opens a bracket or parenthesis, e.g. a quote
                     // typed right after "[".
                     return (reader.GoToPreviousToken() && (reader.Token.Id == ValTokenId.OpenBracket || reader.Token.Id == ValTokenId.OpenParen));
                  }

                  return reader.Token.Id == ValTokenId.OpenBracket || reader.Token.Id == ValTokenId.OpenParen;
               }
               return reader.Token.Id == ValTokenId.OpenBracket || reader.Token.Id == ValTokenId.OpenParen;
            }
         }

         return false;
      }

      /// <summary>
      /// Decides whether a typed comma continues a task-creation line. The line's first
      /// non-whitespace token must be "tasks" or "task", and the change must start on a comma.
      /// </summary>
      private bool IsAfterATaskCreate(EditorSnapshotChangedEventArgs e)
      {
         var startOffset = e.ChangedSnapshotRange.StartOffset;
         var reader = e.ChangedSnapshotRange.Snapshot.GetReader(startOffset);
         var lineStart = reader.SnapshotLine.StartOffset;

         reader.GoToCurrentSnapshotLineStart();
         if (reader.GoToNextToken(t => t is {} && t.Id != ValTokenId.Whitespace) && reader.Token is { })
         {
            if (reader.Token.Id == ValTokenId.tasks || reader.Token.Id == ValTokenId.task)
            {
               reader.Offset = startOffset;

               if (reader.Token is { } && reader.Token.Id == ValTokenId.Comma)
               {
                  // The typed comma counts as 1. Walking back, each earlier comma at the same
                  // nesting adds one, and balanced bracket groups are skipped whole via their
                  // matching opener.
                  var openCount = 1;
                  while (reader.ReadTokenReverse() is { } && (reader.Token.Id != ValTokenId.tasks && reader.Token.Id != ValTokenId.task))
                  {
                     switch (reader.Token.Id)
                     {
                        case ValTokenId.OpenParen:
                        case ValTokenId.OpenBracket:
                        // An unmatched opener means the comma sits inside a nested expression, not
                        // between direct arguments.
                        case ValTokenId.OpenBrace:
                           //Stops at code around the task create statement.
                           return false;
                        case ValTokenId.CloseBrace:
                           reader.GoToPreviousMatchingTokenById(reader.Token.Id, ValTokenId.OpenBrace);
                           break;
                        case ValTokenId.CloseParen:
                           reader.GoToPreviousMatchingTokenById(reader.Token.Id, ValTokenId.OpenParen);
                           break;
                        case ValTokenId.CloseBracket:
                           reader.GoToPreviousMatchingTokenById(reader.Token.Id, ValTokenId.OpenBracket);
                           break;
                        case ValTokenId.Comma:
                           openCount++;
                           break;
                        default:
                           break;
                     }

                     // Leaving the line without reaching the keyword ends the check as false.
                     if (reader.Offset < lineStart)
                     {
                        return false;
                     }
                  }

                  // "tasks" qualifies on its second argument comma and "task" on its third. For
                  // example, in "tasks a, b," the walk from the final comma meets one earlier
                  // comma, so the count reaching tasks is 2.
                  switch (reader.Token.Id)
                  {
                     case ValTokenId.tasks:
                        return (openCount == 2);
                     case ValTokenId.task:
                        return (openCount == 3);
                  }
               }
            }
         }

         return false;
      }

      private static bool IsAfterACall(EditorSnapshotChangedEventArgs e)
      {
         // True only when a space was typed directly after a call token.
         if (e.TypedText == " ")
         {
            var reader = e.NewSnapshot.GetReader(e.ChangedSnapshotRange.StartOffset);
            return (reader.GoToPreviousToken() && reader.Token.Id == ValTokenId.Call);
         }

         return false;
      }

      /// <summary>
      /// Tests the token at the change start for an end keyword; this only decides whether to wait
      /// for a parse.
      /// </summary>
      private static bool IsAfterEndKeyword(EditorSnapshotChangedEventArgs e) => ValTokenId.IsEndKeyword(e.NewSnapshot.GetReader(e.ChangedSnapshotRange.StartOffset).Token.Id);

      private static bool NoCompletionSessionIsCurrentlyOpen(SyntaxEditor editor)
      {
         // Only completion sessions are counted; other IntelliPrompt session types do not block a
         // request.
         return !editor.IntelliPrompt.Sessions.Contains(IntelliPromptSessionTypes.Completion);
      }

      private static bool IsWordOrDotOrLibAccess(EditorSnapshotChangedEventArgs e, IEnumerable<char> allowedExtraCharactersInIdentifier)
      {
         // Letters and the language's extra identifier characters qualify, while a digit qualifies
         // only inside a word. For example, "2" typed after "x" counts, but a "2" typed as the
         // start of a word does not. Empty typed text never qualifies.
         return e.TypedText == "." ||
                e.TypedText == ":" ||
                (!string.IsNullOrEmpty(e.TypedText) && (allowedExtraCharactersInIdentifier.Contains(e.TypedText[0]) ||
                                                   char.IsLetter(e.TypedText[0]) ||
                                                   (!e.IsTypedWordStart && char.IsNumber(e.TypedText[0]))));
      }

      void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e)
      {
         NotifyDocumentTextChanged(editor, e);
      }

      /// <summary>
      /// The pre-change notification does nothing; only applied changes are handled.
      /// </summary>
      void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e)
      {

      }
   }
}
