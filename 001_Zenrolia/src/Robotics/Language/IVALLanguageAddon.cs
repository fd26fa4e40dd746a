using System.Collections.Generic;

namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Functions and keywords added to the language.
    /// </summary>
    public interface IVALLanguageAddon
    {
        string name { get; }
        IDictionary<string, VALFunction> functions { get; }
        /// <summary>
        /// These keywords add to the reserved names.
        /// </summary>
        IList<string> keywords { get; }
    }
}
