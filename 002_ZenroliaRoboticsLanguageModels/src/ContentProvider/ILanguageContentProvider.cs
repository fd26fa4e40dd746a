namespace Zenrolia.Robotics.Language.Models.ContentProvider
{
    /// <summary>
    /// A content provider for a Val Language (All the keywords of the language, all the functions, ect...)
    /// </summary>
    public interface ILanguageContentProvider
    {
        System.Collections.Generic.IEnumerable<Types.ValInstruction> Instructions { get; }
        System.Collections.Generic.IEnumerable<Types.ValFunction> Functions { get; }
        System.Collections.Generic.IEnumerable<Types.ValLibraryFunction> FunctionsForLibrary { get; }
        System.Collections.Generic.IEnumerable<string> BooleanOperator { get; }
        System.Collections.Generic.IEnumerable<string> Keywords { get; }
        System.Collections.Generic.IEnumerable<Types.ValConstant> Constants { get; }
        System.Collections.Generic.IEnumerable<char> AllowedExtraCharactersInIdentifier { get; }
    }
}
