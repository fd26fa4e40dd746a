using ActiproSoftware.Text;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Language.Grammars;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Formatter
{
    /// <summary>
    /// The data sent through the formatter for one range: a reader of the range's snapshot, the change that collects
    /// the edits (in that snapshot's offsets), the document's tab size and parse data, and the formatter options the
    /// document's language holds (as an <see cref="IFormatterOptions"/> service; the default options otherwise).
    /// </summary>
    internal sealed class FormatterContext : IFormatterContext
    {
        public FormatterContext(TextSnapshotRange range)
        {
            var document = range.Snapshot.Document as ICodeDocument;
            Reader = range.Snapshot.GetReader(range.StartOffset);
            TextChange = range.Snapshot.CreateTextChange(TextChangeTypes.AutoFormat);
            TabSize = range.Snapshot.Document.TabSize;
            ParseData = document?.ParseData as IValParseData;
            Options = document?.Language?.GetService<IFormatterOptions>() ?? new FormatterOptions();
        }

        /// <inheritdoc />
        public ITextSnapshotReader Reader { get; }

        /// <inheritdoc />
        public ITextChange TextChange { get; }

        /// <inheritdoc />
        public IFormatterOptions Options { get; }

        /// <inheritdoc />
        public int TabSize { get; }

        /// <inheritdoc />
        public IValParseData ParseData { get; }
    }
}
