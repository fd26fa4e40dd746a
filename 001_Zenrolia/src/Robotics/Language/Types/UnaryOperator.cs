using System;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Represents the definition of an unary operator.
    /// </summary>
    public sealed class UnaryOperator
    {
        /// <summary>
        /// Gets the operator name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets the operator return type.
        /// </summary>
        public RoboticsType ReturnType { get; }

        /// <summary>
        /// Gets the expression type.
        /// </summary>
        public RoboticsType ExpressionType { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnaryOperator"/> class with the specified parameters.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="returnType">The return type.</param>
        /// <param name="expType">The input expression type.</param>
        public UnaryOperator(String name, RoboticsType returnType, RoboticsType expType)
        {
            this.Name = name;
            this.ReturnType = returnType;
            this.ExpressionType = expType;
        }
    }
}
