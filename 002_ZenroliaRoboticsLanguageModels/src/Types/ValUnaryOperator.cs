/*
 * Immutable description of a unary operator: its name, the operand type it applies to and the type
 * it returns, all set once in the constructor.
 */
namespace Zenrolia.Robotics.Language.Models.Types
{
    /// <summary>
    /// Represents a unary operator like in: !a.
    /// </summary>
    public class ValUnaryOperator
    {
        public ValUnaryOperator(string name, IValType returnType, IValType expressionType)
        {
            Name = name;
            ReturnType = returnType;
            ExpressionType = expressionType;
        }

        public string Name { get; }

        public IValType ReturnType { get; }

        public IValType ExpressionType { get; }
    }
}
