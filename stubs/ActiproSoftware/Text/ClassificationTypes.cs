// Plain stand-in for the editor library's UI part (tagging and classification), written from 002's calls.
using ActiproSoftware.Text.Implementation;

namespace ActiproSoftware.Text
{
    /// <summary>
    /// The common classification types.
    /// </summary>
    public static class ClassificationTypes
    {
        /// <summary>Gets the classification type of warnings.</summary>
        public static IClassificationType Warning { get; } = new ClassificationType("Warning");
    }
}
