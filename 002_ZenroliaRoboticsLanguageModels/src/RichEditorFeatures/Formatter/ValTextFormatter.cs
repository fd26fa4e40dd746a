/*
 * Formats VAL code within a snapshot range, but only for editor documents. Format first runs the
 * language's auto-corrector, if any, over the range. It then walks the range line by line to
 * collect the statements or routine bodies found there, and lets ValFormatterVisitor visit each
 * one. The walk and the visitor share a FormatterContext, whose TextChange collects the edits and
 * is applied once at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text;
using TextSnapshotOffset = ActiproSoftware.Text.TextSnapshotOffset;
using ActiproSoftware.Text.Parsing;
using Zenrolia.Robotics.Language.Models.Documents;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using Splat;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Formatter
{
    /// <summary>
    /// Manages the formatting of VAL code in the text editor.
    /// </summary>
    internal sealed class ValTextFormatter : ITextFormatter, IEnableLogger
   {
      /// <summary>
      /// Formats the specified ITextSnapshot.
      /// </summary>
      /// <param name="snapshotRange"></param>
      public void Format(TextSnapshotRange snapshotRange)
      {
         if (!(snapshotRange.Snapshot.Document is IEditorDocument editorDocument))
         {
            return;
         }

         editorDocument.Language.GetAutoCorrector()?.AutoCorrect(snapshotRange);

         #region Formatting
         FormatSelection(snapshotRange);
         #endregion Formatting
      }

      private void FormatSelection(TextSnapshotRange range)
      {
         var context = new FormatterContext(range);
         var visitor = new ValFormatterVisitor(context);

         try
         {
            // The statement walk is fully materialized before any visit, so visiting never
            // interleaves with the walk's moves of the shared reader.
            var statements = GetStatements(context, range).ToList().Cast<IValAstNode>();

            foreach (var valAstNode in statements)
            {
               valAstNode.Accept(visitor);
            }
         }
         catch (Exception e)
         {
            // Critical exceptions propagate. Others are logged and swallowed, and the edits
            // recorded before the failure are still applied below.
            if (e.IsCriticalException())
            {
               throw;
            }

            this.Log().Error(e, "Error during FormatSelection");
         }

         context.TextChange.Apply();
      }

      private static IEnumerable<IAstNode> GetStatements(IFormatterContext context, TextSnapshotRange range)
      {
         // Without a parsed syntax tree there is nothing to map offsets to, so no statements are
         // produced.
         if (context.ParseData?.Ast is null)
         {
            yield break;
         }

         // The loop skips a reader at the snapshot end, so the reader first moves to the start of
         // the last line so that line can be examined.
         if (context.Reader.IsAtSnapshotEnd)
         {
            context.Reader.GoToCurrentSnapshotLineStart();
         }

         var lastValidStatementEnd = -1;
         while (context.Reader.Offset <= range.EndOffset && !context.Reader.IsAtSnapshotEnd)
         {
            if (context.Reader.IsCharacterWhitespace && !context.Reader.IsCharacterLineTerminator)
            {
               context.Reader.GoToNextToken();
            }

            var start = new TextSnapshotOffset(context.Reader.Snapshot, context.Reader.Offset);
            // The reader offset is mapped onto the snapshot the syntax tree was parsed from; a
            // line whose offset no longer exists there is skipped.
            start = start.TranslateTo(context.ParseData.Snapshot.ToActipro(), TextOffsetTrackingMode.Negative);
            if (!start.IsDeleted)
            {
               var rootNode = context.ParseData.Ast.FindDescendantNode(start.Offset + 1);
               IAstNode statement;
               if (!(rootNode is null) && ((statement = (rootNode as RoutineBody) as IAstNode ?? rootNode as Statement ?? rootNode.GetParent<Statement>()) is {}))
               {
                  var readerOffsetEnd = context.Reader.Offset;
                  // A statement is yielded only when it starts at or after the end of the last
                  // one, so a multi-line statement is returned once rather than once per line. A
                  // statement with no end offset sets the limit to int.MaxValue, which blocks all
                  // later ones.
                  if (statement.StartOffset >= lastValidStatementEnd)
                  {
                     lastValidStatementEnd = statement.EndOffset ?? int.MaxValue;
                     yield return statement;
                  }

                  context.Reader.Offset = readerOffsetEnd;
               }
            }

            context.Reader.GoToNextSnapshotLineStart();
         }
      }
   }
}
