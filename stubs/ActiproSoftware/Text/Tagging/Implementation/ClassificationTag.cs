// Plain stand-in for the editor library's UI part (tagging), written from 002's calls.
namespace ActiproSoftware.Text.Tagging.Implementation
{
    /// <summary>A tag that gives its range a classification type.</summary>
    public class ClassificationTag : IClassificationTag
    {
        public ClassificationTag(IClassificationType classificationType)
        {
            ClassificationType = classificationType;
        }

        /// <inheritdoc />
        public IClassificationType ClassificationType { get; }
    }
}
