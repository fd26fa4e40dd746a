namespace Zenrolia.Robotics.Language.Models.Documents
{
    /// <summary>
    /// Enumeration of the different classification types
    /// </summary>
    public enum ClassificationType
    {
        Keyword,

        Function,

        /// <summary>
        /// Classification for comments
        /// </summary>
        Comments,

        CommentsDelimiter,

        Operator,

        Number,

        String,

        StringDelimiter,

        /// <summary>
        /// Default classification type
        /// </summary>
        Default,

        StandardDelimiter,

        Identifier,

        Constant
    }
}
