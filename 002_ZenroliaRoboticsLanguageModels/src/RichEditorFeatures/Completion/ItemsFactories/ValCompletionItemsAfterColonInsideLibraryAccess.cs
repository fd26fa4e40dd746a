/*
 * Builds completion items for the position after a colon that follows a library alias. It reads
 * the alias from the AST node: the target of a member access, or the expression of an expression
 * statement. It then finds the library whose Name equals that alias, lists that library's public
 * data, and adds function items from the program context's FunctionsForLibrary. The ordered base
 * class sorts the whole list by name before it is shown.
 */
using System.Collections.Generic;
using System.Linq;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.ItemsFactories
{
   internal class ValCompletionItemsAfterColonInsideLibraryAccess : ValCompletionOrderedItems
   {
      private readonly IValAstNode m_astNode;
      private readonly IProgramContext m_programContext;
      private readonly ITranslationService m_translationService;

      public ValCompletionItemsAfterColonInsideLibraryAccess(IProgramContext programContext, IValAstNode astNode, ITranslationService translationService)
      {
         m_programContext = programContext;
         m_astNode = astNode;
         m_translationService = translationService;
      }

      protected override IEnumerable<IValCompletionItem> ToCompletionItemEnumerableInternal()
      {
         var result = new List<IValCompletionItem>();
         var libraryForThisAlias = GetLibraryForCurrentAstNode();
         // With no matching library, data items are skipped but function items are still added
         // below.
         if (libraryForThisAlias != null)
         {
            result.AddRange(GetPublicLibraryDatas(libraryForThisAlias).Select(data => new ValCompletionData(data, m_translationService)));
         }

         // Grouping by Name merges functions that share a name into one item holding all of them.
         // Two overloads named f therefore give a single completion entry.
         result.AddRange(m_programContext.FunctionsForLibrary.GroupBy(o => o.Name).Select(libFunction => new ValCompletionFunction(libFunction.Cast<IValFunction>().ToList(), m_translationService)));
         return result;
      }

      protected ValLibrary GetLibraryForCurrentAstNode()
      {
         var libraryAccess = GetLibraryAccessForCurrentAstNode(m_astNode);
         if (libraryAccess == null)
         {
            return null;
         }

         var l_libraryAlias = libraryAccess.Identifier;
         // The comparison uses object.Equals, so a library matches only on an equal name. A null
         // alias or no match returns null.
         return m_programContext.Libraries.FirstOrDefault(o => Equals(o.Name, l_libraryAlias));
      }

      private static SimpleName GetLibraryAccessForCurrentAstNode(IValAstNode node)
      {
         var memberAccess = node as MemberAccess;
         if (memberAccess == null)
         {
            // When the node is not a member access, an expression statement whose expression is a
            // SimpleName supplies the alias. Any other node, or any other expression, yields null.
            return (node as ExpressionStatement)?.Expression as SimpleName;
         }

         return memberAccess.Target as SimpleName;
      }

      private IEnumerable<ValData> GetPublicLibraryDatas(ValLibrary libraryForThisAlias)
      {
         // Only data marked Public is offered. Data with any other accessibility is left out of
         // the list.
         return libraryForThisAlias.Datas.Where(o => o.Accessibility == Accessibility.Public);
      }
   }
}
