/*
 * Creates the editor document for a program in a given language; Create is virtual, so a derived
 * factory can return a different IProgramDocument.
 */
using Zenrolia.Robotics.Language.Models.Documents;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Services
{
    /// <summary>
    /// A program document factory
    /// </summary>
    public class ProgramEditorFactory : IProgramEditorFactory
    {
        /// <summary>
        /// Creates the program document.
        /// </summary>
        /// <returns></returns>
        public virtual IProgramDocument Create(IZenroliaSyntaxLanguage language, ValProgram program)
        {
            return new ProgramDocument(language, program);
        }
    }
}
