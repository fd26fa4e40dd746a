/*
 * Formats a variable as HTML text for quick info. FormatVariable picks a type formatter that
 * matches the variable's kind, then combines that formatter's type description, the variable's
 * bold name and any collection suffix the formatter supplies.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;
using System.Windows;
using System.Windows.Media;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators
{
  internal class ValVariableFormatter
  {
    private readonly ITranslationService m_translationService;
    private readonly HtmlFormatter m_htmlFormatter;

    public ValVariableFormatter(ITranslationService translationService, HtmlFormatter htmlFormatter)
    {
      m_translationService = translationService;
      m_htmlFormatter = htmlFormatter;
    }

    public string FormatVariable(IValVariable valLocal)
    {
      var variableFomatter = GetVariableFomatter(valLocal, m_translationService);

      // The output order is the blue type text, one space, the bold name, and then the collection
      // description with no separator before it.
      return $"{m_htmlFormatter.Color(variableFomatter.GetTypeDescription(), Colors.Blue)}" + $" {m_htmlFormatter.Weight(valLocal.Name, FontWeights.Bold)}" + $"{variableFomatter.GetCollectionDescription()}";
    }

    private IValTypeFormatter GetVariableFomatter(IValVariable valVariable, ITranslationService translationService)
    {
      // Arrays are tested before hashtables, so a variable that matches both gets the array
      // formatter. Any other variable falls back to a formatter built from its Type alone.
      if (valVariable is IValVariableArray)
      {
        return new ValVariableArrayTypeFormatter((IValVariableArray) valVariable);
      }
      else if (valVariable is IValHashtable)
      {
        return new ValHashtableWithKeysTypeFormatter((IValHashtable) valVariable, translationService);
      }

      return new ValTypeFormatter(valVariable.Type);
    }
  }
}
