using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Debugger;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using System;
using System.Collections.Generic;

namespace Zenrolia.Robotics.Language.Models.Language
{
    /// <summary>
    /// Interface implemented by the <see cref="ActiproSoftware.Text.ILanguage"/> for the Val language
    /// </summary>
    public interface IZenroliaSyntaxLanguage: ILanguageContentProvider
    {
        /// <summary>
        /// Parses the code and returns the result of the compile.
        /// IMPORTANT: This method should not NOT throw an exception.
        /// </summary>
        /// <param name="code">The code to analyze in a <see cref="System.String"/></param>
        /// <returns>An instance that contains all the result of the compile. Represents the Abstract Syntax Tree.</returns>
        IValParseData ParseCode(string code);

        /// <summary>
        /// Raises the <see cref="Zenrolia.Robotics.Language.Models.Language.IZenroliaSyntaxLanguage.FunctionsUpdated"/> event.
        /// </summary>
        void UpdateFunctions();

        /// <summary>
        /// Registers the <see cref="IValCodeSnippetFolder"/> of this laguage.
        /// <note type="citations">Should only be called once.</note>
        /// </summary>
        /// <param name="folders">The <see cref="IValCodeSnippetFolder"/>.</param>
        void RegisterCodeSnippets(IEnumerable<IValCodeSnippetFolder> folders);

        void RegisterDebugger(Debugger.IValDebugger debugger);

        T GetService<T>();

        /// <summary>
        /// Occurs when the functions inside the provider are updated.
        /// </summary>
        event EventHandler FunctionsUpdated;
    }
}
