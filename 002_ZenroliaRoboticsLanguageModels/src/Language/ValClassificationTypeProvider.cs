using System.Collections.Generic;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;

namespace Zenrolia.Robotics.Language.Models.Language
{
    /// <summary>
    /// The classification types that <see cref="ValLexer"/> gives the VAL tokens. Their highlighting styles (WPF brushes)
    /// are registered by the host that shows an editor.
    /// </summary>
    public class ValClassificationTypeProvider : IValClassificationTypeProvider
    {
        public IClassificationType Comment { get; } = new ClassificationType("Comment");

        public IClassificationType Constant { get; } = new ClassificationType("Constant");

        public IClassificationType Delimiter { get; } = new ClassificationType("Delimiter");

        public IClassificationType Function { get; } = new ClassificationType("Function");

        public IClassificationType Identifier { get; } = new ClassificationType("Identifier");

        public IClassificationType Keyword { get; } = new ClassificationType("Keyword");

        public IClassificationType Number { get; } = new ClassificationType("Number");

        public IClassificationType Operator { get; } = new ClassificationType("Operator");

        public IClassificationType String { get; } = new ClassificationType("String");

        /// <summary>Returns all the classification types of the language.</summary>
        public IEnumerable<IClassificationType> RegisterAll()
        {
            return new[] { Comment, Constant, Delimiter, Function, Identifier, Keyword, Number, Operator, String };
        }
    }
}
