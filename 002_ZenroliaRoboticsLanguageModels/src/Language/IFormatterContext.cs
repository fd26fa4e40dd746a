using ActiproSoftware.Text;
using ActiproSoftware.Text.Parsing;
using Zenrolia.Robotics.Language.Models.Documents;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Formatter;

namespace Zenrolia.Robotics.Language.Models.Language
{
    /// <summary>
    /// The data sent through the formatter
    /// </summary>
    public interface IFormatterContext
    {
        /// <summary>
        /// The reader. This is <see cref="ValLanguage.CreateTokenReader(ITextSnapshot snapshot, ParserExecutionContext executionContext)"/>
        /// </summary>
        ITextSnapshotReader Reader { get; }

        /// <summary>
        /// The text change that changed the document.
        /// </summary>
        ITextChange TextChange { get; }

        /// <summary>
        /// The formatter options
        /// </summary>
        IFormatterOptions Options { get; }
        int TabSize { get; }
        IValParseData ParseData { get; }
    }
}
