/*
 * Immutable description of a binary operator: its name, the types of its left and right operands,
 * and the type of its result, all set once in the constructor.
 */
namespace Zenrolia.Robotics.Language.Models.Types
{
    /// <summary>
    /// Represents a binary operator like in: a + b.
    /// </summary>
    public class ValBinaryOperator
    {
        public ValBinaryOperator(string name, IValType returnType, IValType leftExpressionType, IValType rightExpressionType)
        {
            Name = name;
            ReturnType = returnType;
            LeftExpressionType = leftExpressionType;
            RightExpressionType = rightExpressionType;
        }

        public string Name { get; }

        public IValType ReturnType { get; }

        public IValType LeftExpressionType { get; }

        public IValType RightExpressionType { get; }
    }
}
