using System.Collections.Generic;

namespace Zenrolia.Robotics.Language.Models.ContentProvider
{
    /// <summary>
    /// Provides all the keyword, functions, constants and operators for a Val version
    /// </summary>
    public interface IClassificationTypeValueProvider
    {
        LanguageVersion Version { get; }
        IEnumerable<string> GetKeywords();
        IEnumerable<Types.ValConstant> GetConstants();
        IEnumerable<Types.ValFunction> GetFunctions();
        IEnumerable<Types.ValLibraryFunction> GetLibraryFunctions();
    }
}
