/*
 * Maps an AST node to the matching quick-info item. Each Visit overload resolves the node's symbol
 * against the program context. When the symbol is one of the kinds that overload handles, it
 * stores a new item in ValQuickInfoItem; otherwise the property keeps its previous value, which is
 * null on a fresh visitor. Within an overload the type tests run in order, and the first match
 * wins.
 */
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo
{
  internal sealed class ValQuickInfoItemVisitor : ValSyntaxVisitor
  {
    private readonly IProgramContext m_programContext;
    private readonly ITranslationService m_translationService;

    public ValQuickInfoItem ValQuickInfoItem { get; private set; }

    public ValQuickInfoItemVisitor(IProgramContext programContext, ITranslationService translationService)
    {
      m_programContext = programContext;
      m_translationService = translationService;
    }

    /// <summary>
    /// Only constants produce an item here; any other symbol resolved from a constant literal
    /// yields none.
    /// </summary>
    public override void Visit(ConstantLiteral node)
    {
      if (node.TryGetSymbol(m_programContext) is ValConstant valConstant)
      {
        ValQuickInfoItem = new ValQuickInfoConstant(valConstant);
      }
    }

    /// <summary>
    /// Member access handles fields, programs and functions. The field test comes first, so a
    /// symbol that is both a field and a function is shown as a field.
    /// </summary>
    public override void Visit(MemberAccess node)
    {
      var symbol = node.TryGetSymbol(m_programContext);

      if (symbol is IValField field)
      {
        ValQuickInfoItem = new ValQuickInfoField(field);
      }
      else if (symbol is ValProgram program)
      {
        ValQuickInfoItem = new ValQuickInfoProgram(program);
      }
      else if (symbol is IValFunction function)
      {
        ValQuickInfoItem = new ValQuickInfoFunction(function, m_translationService);
      }
    }

    /// <summary>
    /// An invocation can yield only a program item or a function item; fields and variables are not
    /// considered here.
    /// </summary>
    public override void Visit(ExpressionInvocation node)
    {
      var symbol = node.TryGetSymbol(m_programContext);

      if (symbol is ValProgram program)
      {
        ValQuickInfoItem = new ValQuickInfoProgram(program);
      }
      else if (symbol is IValFunction function)
      {
        ValQuickInfoItem = new ValQuickInfoFunction(function, m_translationService);
      }
    }

    public override void Visit(SimpleName node)
    {
      var symbol = node.TryGetSymbol(m_programContext);

      // Simple names cover the widest set: parameters, locals, libraries, programs, data and
      // functions, tested in that order.
      if (symbol is ValParameter parameter)
      {
        ValQuickInfoItem = new ValQuickInfoParameter(parameter, m_translationService);
      }
      else if (symbol is ValLocal local)
      {
        ValQuickInfoItem = new ValQuickInfoLocal(local, m_translationService);
      }
      else if (symbol is ValLibrary library)
      {
        ValQuickInfoItem = new ValQuickInfoLibrary(library, m_translationService);
      }
      else if (symbol is ValProgram program)
      {
        ValQuickInfoItem = new ValQuickInfoProgram(program);
      }
      else if (symbol is ValData valData)
      {
        ValQuickInfoItem = new ValQuickInfoData(valData, m_translationService);
      }
      else if (symbol is IValFunction function)
      {
        ValQuickInfoItem = new ValQuickInfoFunction(function, m_translationService);
      }
    }
  }
}
