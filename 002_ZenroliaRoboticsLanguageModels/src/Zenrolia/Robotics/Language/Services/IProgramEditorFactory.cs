/*
 * Creates a program document for a program, bound to a given syntax language.
 */
using Zenrolia.Robotics.Language.Models.Documents;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Services {
  public interface IProgramEditorFactory {
    IProgramDocument Create(IZenroliaSyntaxLanguage language, ValProgram program);
  }
}
