/*
 * Holds the debug context for a program: its id, its program context, a syntax node, parse data
 * and a point location. All are set once in the constructor and read through get-only properties.
 */
using System.Windows;

using ActiproSoftware.Text.Parsing.LLParser;

using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.Debugger
{
    internal class ValDebugContext : IValDebugContext
    {
        public ValDebugContext(ValProgramId programId, IProgramContext programContext, IValAstNode valAstNode, ILLParseData parseData, Point location)
        {
            // Only the program id and program context are required. A null node or null parse data
            // is stored as given, so readers have to allow for it.
            if (programId == null) throw new System.ArgumentNullException(nameof(programId));
            if (programContext == null) throw new System.ArgumentNullException(nameof(programContext));

            ProgramId = programId;
            ProgramContext = programContext;
            NodeContext = valAstNode;
            Location = location;
            ParseData = parseData;
        }

        /// <inheritdoc />
        public ValProgramId ProgramId { get; }

        /// <inheritdoc />
        public IProgramContext ProgramContext { get; }

        /// <inheritdoc />
        public IValAstNode NodeContext { get; }

        /// <inheritdoc />
        public ILLParseData ParseData { get; }

        /// <inheritdoc />
        public Point Location { get; }
    }
}
