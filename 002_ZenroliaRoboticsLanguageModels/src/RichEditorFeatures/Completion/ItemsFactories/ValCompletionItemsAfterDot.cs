/*
 * Produces field completions after a dot. It takes the expression left of the dot, which is either
 * a member access's target or an expression statement's expression. It then asks that expression
 * for its fields, given the program context and language, and wraps each field as a field item. It
 * implements the interface directly rather than through the ordered base, so items keep the order
 * GetFields returns.
 */
using System.Collections.Generic;
using System.Linq;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.ItemsFactories
{

   internal sealed class ValCompletionItemsAfterDot : IValCompletionItems
   {
      private readonly IProgramContext                  m_programContext;
      private readonly IValAstNode                      m_astNode;
      private readonly IZenroliaSyntaxLanguage           m_language;

      public ValCompletionItemsAfterDot(IProgramContext programContext, IValAstNode astNode, IZenroliaSyntaxLanguage language)
      {
         m_programContext = programContext;
         m_astNode = astNode;
         m_language = language;
      }

      public IEnumerable<IValCompletionItem> ToCompletionItemEnumerable()
      {
         var result = new List<IValCompletionItem>();

         var expressionBefore = GetExpressionBeforeDot();
         result.AddRange(GetCompletionItemsForThisExpression(expressionBefore));

         return result;
      }

      private Expression GetExpressionBeforeDot()
      {
         var memberAccess = m_astNode as MemberAccess;
         if (memberAccess == null)
         {
            // A node that is neither a member access nor an expression statement gives null. Null
            // leads to an empty result.
            return (m_astNode as ExpressionStatement)?.Expression;
         }

         return memberAccess.Target;
      }


      private IEnumerable<IValCompletionItem> GetCompletionItemsForThisExpression(Expression expression)
      {
         var fields = Enumerable.Empty<IValCompletionItem>();
         // No fields are offered when no expression was found or when the expression is a
         // StructLiteral. The result is then an empty sequence.
         if (expression != null &&
             !(expression is StructLiteral))
         {
            fields = expression.GetFields(m_programContext, m_language)
               .Select(o => new ValCompletionField(o));
         }

         return fields;
      }
   }
}
