using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Value that wraps another value.
    /// </summary>
    public interface IExternValue
    {
        Value originalValue { get; }
    }
}
