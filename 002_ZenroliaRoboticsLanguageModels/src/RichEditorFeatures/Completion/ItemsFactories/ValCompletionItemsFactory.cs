/*
 * Picks which completion source answers a request, using the text around the cursor and the AST
 * node at it. Create tests conditions in a fixed order and returns on the first one that holds:
 * outside a routine body, a token id of 0 before the cursor, after a dot, after a colon, after a
 * call or on a task-create program argument, at line start, after one of a fixed set of tokens, on
 * an expression statement, and finally a default. Each source gets the shared program context, and
 * most also get the translation service from the language. Moving a check changes which source
 * wins when several conditions hold.
 */
using System;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.ItemsFactories
{
   internal sealed class ValCompletionItemsFactory
   {
      private readonly IProgramContext m_programContext;
      private readonly IZenroliaSyntaxLanguage m_language;

      public ValCompletionItemsFactory(IProgramContext programContext, IZenroliaSyntaxLanguage language)
      {
         m_programContext = programContext;
         m_language = language;
      }

      public IValCompletionItems Create(ITextInformation textInformation, IValAstNode astNode)
      {
         var result = (IValCompletionItems)new ValCompletionItemsEmpty();

         // A null node, or one that is neither a RoutineBody nor inside one, gets the out-of-body
         // source. This runs before any text is examined, so every later step can rely on a
         // non-null node.
         if (IsOutOfBody(astNode))
         {
            return new ValCompletionItemsOutOfBody();
         }
         var translatorService = m_language.GetService<ITranslationService>();
         // This call runs before every token test below, so its effect on the text information
         // shapes all of them.
         textInformation.SkipPreviousKeywordOrIdentifierIfAny();
         // A previous token with id 0 returns no items. When there is no previous token, the id is
         // null rather than 0, and the checks continue.
         if(textInformation.SnapshotReader.PeekTokenReverse()?.Id == 0)
         {
            return result;
         }

         // The dot test comes before the colon test, so a position matching both gets field
         // completions.
         if (textInformation.IsCursorAfterDot())
         {
            return new ValCompletionItemsAfterDot(m_programContext, astNode, m_language);
         }

         if (textInformation.IsCursorAfterColon())
         {
            var invoc = astNode?.GetParent() as ExpressionInvocation;
            // The dedicated invocation source is used only when the parent is an
            // ExpressionInvocation whose Target span contains the node's start offset. A node
            // without a StartOffset skips this case.
            if(invoc?.Target != null && astNode.StartOffset.HasValue && invoc.Target.Contains(astNode.StartOffset.Value))
            {
               return new ValCompletionItemsAfterColonInsideLibraryAccessInsideLibraryProgramInvocation(m_programContext, astNode, translatorService);
            }
            
            // Otherwise only member-access or expression-statement nodes get library items. These
            // are the two shapes the library-access source can read an alias from.
            if(astNode is MemberAccess || astNode is ExpressionStatement)
            {
               return new ValCompletionItemsAfterColonInsideLibraryAccess(m_programContext, astNode, translatorService);
            }

            // A colon in any other context offers nothing, rather than falling through to the
            // later checks.
            return new ValCompletionItemsEmpty();
         }

         // Programs and libraries are offered after a call, or when the cursor is on the program
         // argument of a task-create statement.
         if (textInformation.IsCursorAfterCall() || IsCursorOnLastParameterOfTaskCreateOrTaskCreateSync(astNode, textInformation.CursorOffset))
         {
            return new ValCompletionItemsProgramsAndLibs(m_programContext, translatorService);
         }

         if (textInformation.IsCursorAtLineStart())
         {
            return new ValCompletionItemsLineStart(m_programContext, translatorService);
         }

         // Checked after the line-start test, so a cursor at line start never reaches this token
         // list.
         if (IsCursorBeforeExpression(textInformation))
         {
            return new ValCompletionItemsBeforeExpression(m_programContext, translatorService);
         }

         // An expression statement not caught above is treated as finished, so operators and
         // keywords are offered next.
         if (astNode is ExpressionStatement)
         {
            return new ValCompletionItemsAfterExpression(m_programContext);
         }

         // Any remaining position falls back to the same source as the token-list case.
         return new ValCompletionItemsBeforeExpression(m_programContext, translatorService);
      }

      /// <summary>
      /// The TaskCreateStatement check runs first, so a node that is or lies inside both kinds is
      /// judged by the non-sync rule.
      /// </summary>
      private bool IsCursorOnLastParameterOfTaskCreateOrTaskCreateSync(IValAstNode astNode, int cursorOffset)
      {
         var result = false;
         if (astNode.IsOrIsInside<TaskCreateStatement>())
         {
            result = IsCursorOnLastParameterOfTaskCreate(astNode, cursorOffset);
         }
         else if (astNode.IsOrIsInside<TaskCreateSyncStatement>())
         {
            result = IsCursorOnLastParameterOfTaskCreateSync(astNode, cursorOffset);
         }

         return result;
      }

      /// <summary>
      /// If the program argument has a Target, the result is whether that Target contains the
      /// cursor. Without one, the result is whether the cursor lies strictly past the end of
      /// Overrun: with Overrun ending at 40, cursor 41 gives true and cursor 40 gives false. With
      /// neither, the result is false.
      /// </summary>
      private static bool IsCursorOnLastParameterOfTaskCreateSync(ActiproSoftware.Text.Parsing.IAstNode astNode, int cursorOffset)
      {
         var taskCreate = astNode.GetSelfAndParent<TaskCreateSyncStatement>();
         var program = taskCreate.Program;
         if (program?.Target != null)
         {
            return program.Target.Contains(cursorOffset);
         }
         if (taskCreate.Overrun != null)
         {
            return taskCreate.Overrun.EndOffset < cursorOffset;
         }
         return false;
      }

      /// <summary>
      /// Follows the same rule as the sync version, but the fallback uses Priority instead of
      /// Overrun. It returns false when no TaskCreateStatement is found from the node upward.
      /// </summary>
      private static bool IsCursorOnLastParameterOfTaskCreate(ActiproSoftware.Text.Parsing.IAstNode astNode, int cursorOffset)
      {
         var taskCreate = astNode.GetSelfAndParent<TaskCreateStatement>();
         if (taskCreate == null)
         {
            return false;
         }
         var program = taskCreate.Program;
         if (program?.Target != null)
         {
            return program.Target.Contains(cursorOffset);
         }
         // The comparison is strict: Priority ending at 25 with the cursor at 25 is false, while
         // the cursor at 26 is true.
         if (taskCreate.Priority != null)
         {
            return taskCreate.Priority.EndOffset < cursorOffset;
         }
         return false;
      }

      /// <summary>
      /// True when the token before the cursor matches any id in this fixed list. The ids are
      /// compared as ValTokenIdStruct values, and the checks stop at the first match.
      /// </summary>
      private static bool IsCursorBeforeExpression(ITextInformation textInformation)
      {
         return textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(29)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(48)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(44)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(42)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(45)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(32)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(47)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(43)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(53)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(52)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(46)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(41)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(40)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(39)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(38)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(34)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(36)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(50)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(51)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(49)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(2)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(3)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(18)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(19)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(20)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(14)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(16)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(17)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(5)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(6)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(9)) ||
             textInformation.IsCursorAfterThisTokenId(new ValTokenIdStruct(11));
      }

      private static bool IsOutOfBody(IValAstNode astNode)
      {
         // A RoutineBody node itself counts as inside the body, so only nodes with no RoutineBody
         // at or above them are out of body.
         return astNode == null || 
            (!(astNode is RoutineBody) && astNode.GetParent<RoutineBody>() == null);
      }
   }
}
