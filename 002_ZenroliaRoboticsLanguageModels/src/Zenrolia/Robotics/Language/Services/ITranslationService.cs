/*
 * Turns a text key into translated text, optionally formatted with arguments.
 */
namespace Zenrolia.Robotics.Language.Services {
  public interface ITranslationService {
    string Translate(string key);

    string Translate(string key, params object[] args);
  }
}
