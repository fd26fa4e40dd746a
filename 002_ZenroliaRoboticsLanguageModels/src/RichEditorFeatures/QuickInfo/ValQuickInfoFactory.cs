/*
 * Creates the quick-info item for an AST node by running a fresh ValQuickInfoItemVisitor over it
 * with the stored program context and translation service.
 */
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo
{
  internal class ValQuickInfoFactory
  {
    private readonly IProgramContext m_programContext;
    private readonly ITranslationService m_translationService;

    public ValQuickInfoFactory(IProgramContext programContext, ITranslationService translationService)
    {
      m_programContext = programContext;
      m_translationService = translationService;
    }

    public ValQuickInfoItem Create(IValAstNode astNode)
    {
      var createVisitor = new ValQuickInfoItemVisitor(m_programContext, m_translationService);

      // A null node skips the visit, so Create returns null; it also returns null for a node whose
      // symbol the visitor does not recognise.
      astNode?.Accept(createVisitor);

      return createVisitor.ValQuickInfoItem;
    }
  }
}
