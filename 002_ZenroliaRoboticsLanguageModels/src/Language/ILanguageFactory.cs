using Zenrolia.Robotics.Language.Models.ContentProvider;

namespace Zenrolia.Robotics.Language.Models.Language
{
    /// <summary>
    /// Factory to create <see cref="ActiproSoftware.Text.ILanguage "/>
    /// </summary>
    public interface ILanguageFactory
    {
        /// <summary>
        /// Creates a <see cref="IZenroliaSyntaxLanguage "/> with the given <see cref="IClassificationTypeValueProvider"/>.
        /// The case when we can't find a specific provider, we will use a default one.
        /// </summary>
        /// <param name="classificationTypeValueProvider">The class that contains all the functions, constants ect...</param>
        /// <returns>The <see cref="IZenroliaSyntaxLanguage"/> instance.</returns>
        IZenroliaSyntaxLanguage Create(IClassificationTypeValueProvider classificationTypeValueProvider);
    }
}
