using System.Diagnostics;

namespace Zenrolia.Diagnostics
{
    /// <summary>
    /// The language trace source, as the language classes name it.
    /// </summary>
    internal static class LanguageTrace
    {
        public static TraceSource languageSource => Serviceability.languageSource;
    }
}
