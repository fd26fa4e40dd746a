using System.Collections.Generic;
using System.Linq;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.ItemsFactories
{
   /// <summary>
   /// The items where an expression starts: what holds a value (locals, parameters, global data, library aliases),
   /// the functions and the constants.
   /// </summary>
   internal class ValCompletionItemsBeforeExpression : ValCompletionOrderedItems
   {
      protected readonly IProgramContext m_programContext;
      protected readonly ITranslationService m_translationService;

      public ValCompletionItemsBeforeExpression(IProgramContext programContext, ITranslationService translationService)
      {
         m_programContext = programContext;
         m_translationService = translationService;
      }

      protected override IEnumerable<IValCompletionItem> ToCompletionItemEnumerableInternal()
      {
         return GetVariablesAndFunctions().Concat(m_programContext.Constants.Select(o => new ValCompletionConstant(o)));
      }

      /// <summary>
      /// Gets the locals, parameters, global data, library aliases and functions (one item for the overloads of a name).
      /// </summary>
      protected IEnumerable<IValCompletionItem> GetVariablesAndFunctions()
      {
         var result = new List<IValCompletionItem>();
         result.AddRange(m_programContext.Locals.Select(o => new ValCompletionLocal(o, m_translationService)));
         result.AddRange(m_programContext.Parameters.Select(o => new ValCompletionParameter(o, m_translationService)));
         result.AddRange(m_programContext.Data.Select(o => new ValCompletionData(o, m_translationService)));
         result.AddRange(m_programContext.Libraries.Select(o => new ValCompletionLibrary(o, m_translationService)));
         result.AddRange(m_programContext.Functions.GroupBy(o => o.Name).Select(o => new ValCompletionFunction(o.Cast<IValFunction>().ToList(), m_translationService)));
         return result;
      }
   }
}
