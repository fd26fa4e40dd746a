/*
 * Returns each key untranslated, only filling in arguments with string.Format, so "Value '{0}'"
 * with 7 gives "Value '7'".
 */
namespace Zenrolia.Robotics.Language.Services
{
    class TranslationServiceFake : ITranslationService
    {
        public string Translate(string fullKey)
        {
            return fullKey;
        }

        public string Translate(string key, params object[] args)
        {
            return string.Format(key, args);
        }
    }
}
