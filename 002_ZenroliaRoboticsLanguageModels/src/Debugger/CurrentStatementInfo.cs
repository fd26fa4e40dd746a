/*
 * Value pair of an optional current program line and an optional next program line.
 */
using ActiproSoftware.Text.Parsing;

using Zenrolia.Robotics.Language.Models.Documents;

namespace Zenrolia.Robotics.Language.Models.Debugger
{
    /// <summary>
    /// Represents information about a current statement.
    /// </summary>
    public struct CurrentStatementInfo 
    {
        /// <summary>
        /// Sets only the current line; NextLine stays null.
        /// </summary>
        public CurrentStatementInfo(ValProgramLine? currentStatementOffset)
            : this(currentStatementOffset, null)
        {
        }

        public CurrentStatementInfo(ValProgramLine? currentStatementOffset, ValProgramLine? nextStatementOffset)
        {
            // Clearing the whole struct first assigns every field before the properties are set,
            // as struct constructors require.
            this = default;
            CurrentLine = currentStatementOffset;
            NextLine = nextStatementOffset;
        }

        /// <summary>
        /// Gets the current statement offset.
        /// </summary>
        public ValProgramLine? CurrentLine { get; }

        /// <summary>
        /// Gets the next statement offset.
        /// </summary>
        public ValProgramLine? NextLine { get; }
    }
}
