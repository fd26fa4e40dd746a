/*
 * Wraps a string value exactly as given, which may be null.
 */
namespace Zenrolia.Robotics.Language.Models.Types
{
    public sealed class ValString : IValValue
    {
        public ValString(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
