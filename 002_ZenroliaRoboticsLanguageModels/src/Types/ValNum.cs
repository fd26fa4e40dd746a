/*
 * Wraps a numeric value as an immutable double.
 */
namespace Zenrolia.Robotics.Language.Models.Types
{
    public sealed class ValNum : IValValue
    {
        public ValNum(double value)
        {
            Value = value;
        }

        public double Value { get; }
    }
}
