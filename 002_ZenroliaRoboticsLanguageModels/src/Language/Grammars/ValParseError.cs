using ActiproSoftware.Text;

namespace Zenrolia.Robotics.Language.Models.Language.Grammars
{
    /// <summary>
    /// Object containing a parse error information.
    /// </summary>
    public sealed class ValParseError
    {
        private readonly TextRange m_positionRangeToTextRange;

        /// <summary>
        /// Gets or sets the error description.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; }

        /// <summary>
        /// Gets the start offset of the textrange you encountered the error
        /// </summary>
        /// <value>
        /// The offset.
        /// </value>
        public int StartOffset => m_positionRangeToTextRange.StartOffset;

        /// <summary>
        /// Gets the end offset of the textrange you encountered the error
        /// </summary>
        public int EndOffset => m_positionRangeToTextRange.EndOffset;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValParseError"/> class.
        /// </summary>
        /// <param name="positionRangeToTextRange">The position range to textrange.</param>
        /// <param name="description">The description.</param>
        public ValParseError(TextRange positionRangeToTextRange, string description)
        {
            m_positionRangeToTextRange = positionRangeToTextRange;
            Description = description;
        }
    }
}
