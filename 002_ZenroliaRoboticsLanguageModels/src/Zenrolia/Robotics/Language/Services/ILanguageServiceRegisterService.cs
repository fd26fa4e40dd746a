/*
 * Registers services onto an Actipro syntax language instance.
 */
using ActiproSoftware.Text.Implementation;

namespace Zenrolia.Robotics.Language.Services {
  public interface ILanguageServiceRegisterService {
    void RegisterService(SyntaxLanguage language);
  }
}
