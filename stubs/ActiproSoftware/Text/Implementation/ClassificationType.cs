// Plain stand-in for the editor library's UI part (tagging and classification), written from 002's calls.
namespace ActiproSoftware.Text.Implementation
{
    /// <summary>
    /// A classification type identified by its key.
    /// </summary>
    public class ClassificationType : IClassificationType
    {
        public ClassificationType(string key)
            : this(key, key)
        {
        }

        public ClassificationType(string key, string description)
        {
            Key = key;
            Description = description;
        }

        /// <inheritdoc />
        public string Key { get; }

        /// <inheritdoc />
        public string Description { get; }

        public override string ToString() => Key;
    }
}
