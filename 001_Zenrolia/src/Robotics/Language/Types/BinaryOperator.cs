using System;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Represents the definition of an binary operator.
    /// </summary>
    public sealed class BinaryOperator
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
        /// Gets the left expression type.
        /// </summary>
        public RoboticsType LeftExpressionType { get; }

        /// <summary>
        /// Gets the right expression type.
        /// </summary>
        public RoboticsType RightExpressionType { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BinaryOperator"/> class with the specified parameters.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="returnType">The return type.</param>
        /// <param name="leftExpType">The left expression type.</param>
        /// <param name="rightExpType">The right expression type.</param>
        public BinaryOperator(String name, RoboticsType returnType, RoboticsType leftExpType, RoboticsType rightExpType)
        {
            this.Name = name;
            this.ReturnType = returnType;
            this.LeftExpressionType = leftExpType;
            this.RightExpressionType = rightExpType;
        }
    }
}
