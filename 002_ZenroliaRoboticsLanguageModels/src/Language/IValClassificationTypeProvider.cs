using System.CodeDom.Compiler;
using ActiproSoftware.Text;

namespace Zenrolia.Robotics.Language.Models.Language {
  [GeneratedCodeAttribute("LanguageDesigner", "17.2.661.0")]
  public interface IValClassificationTypeProvider {

    #region Properties

    IClassificationType Comment { get; }

    IClassificationType Constant { get; }

    IClassificationType Delimiter { get; }

    IClassificationType Function { get; }

    IClassificationType Identifier { get; }

    IClassificationType Keyword { get; }

    IClassificationType Number { get; }

    IClassificationType Operator { get; }

    IClassificationType String { get; }

    #endregion
  }
}
