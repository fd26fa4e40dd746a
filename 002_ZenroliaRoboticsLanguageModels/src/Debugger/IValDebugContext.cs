using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using Zenrolia.Robotics.Language.Models.Types;
using System.Windows;
using ActiproSoftware.Text.Parsing.LLParser;

namespace Zenrolia.Robotics.Language.Models.Debugger
{
    /// <summary>
    /// Context information used by the debugger in order to check the expression visibility
    /// </summary>
    public interface IValDebugContext
    {
        /// <summary>
        /// The current program id
        /// </summary>
        ValProgramId ProgramId { get; }

        /// <summary>
        /// The program context
        /// </summary>
        IProgramContext ProgramContext { get; }

        /// <summary>
        /// Current AST node on the syntax tree
        /// </summary>
        IValAstNode NodeContext { get; }

        /// <summary>
        /// The parse result
        /// </summary>
        ILLParseData ParseData { get; }

        /// <summary>
        /// The location of where the cursor was hovered on the UI
        /// </summary>
        Point Location { get; }
    }
}
