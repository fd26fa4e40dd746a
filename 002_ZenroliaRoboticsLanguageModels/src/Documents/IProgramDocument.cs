using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using Zenrolia.Robotics.Language.Models.Types;
using System;

namespace Zenrolia.Robotics.Language.Models.Documents
{
    /// <summary>
    /// Interface for a document for a Val program
    /// </summary>
    /// <remarks>We need this interface because:
    ///- We want easy access to the ValProgram from the document
    ///- We want easy access to the validation result from the document
    ///- We want easy access to the text and a specific line from the document
    /// </remarks>
    public interface IProgramDocument
    {
        /// <summary>
        /// The <see cref="Zenrolia.Robotics.Language.Models.Types.ValProgram"/> instance associated to this document
        /// </summary>
        ValProgram CurrentProgram { get; }

        /// <summary>
        /// Gets the result of the compilation of the current program
        /// </summary>
        IValParseData ValParseData { get; }

        /// <summary>
        /// Determines if the Program document has been modified since the last time it has been saved
        /// </summary>
        bool IsModified { get; set; }

        /// <summary>
        /// Tab size of the document
        /// </summary>
        int TabSize { get; }

        IZenroliaSyntaxLanguage SyntaxLanguage { get; }

        string CurrentCode { get; }

        /// <summary>
        /// Occurs when <see cref="IsModified"/> changes
        /// </summary>
        event EventHandler IsModifiedChanged;

        /// <summary>
        /// Exports the document content as RTF
        /// </summary>
        string ExportToRtf();
    }
}
