namespace Zenrolia.Robotics.Language.Values
{
    using System;

    using Zenrolia.Robotics.Language.Serialization;
    using Zenrolia.Robotics.Language.Types;

    /// <summary>
    ///     Represents the base class for all V0 input-output values.
    /// </summary>
    [Serializable]
    public abstract class IoV0Value : Value
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="T:IoV0Value" /> class.
        /// </summary>
        /// <param name="type">The type.</param>
        protected IoV0Value (IoV0Type type)
            : base (type)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="T:IoV0Value" /> class.
        /// </summary>
        /// <param name="value">The value.</param>
        protected IoV0Value (IoV0Value value)
            : base (value.Type)
        {
        }

        /// <summary>
        ///     Called when a visitor must visit this object.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void Accept (IValueVisitor visitor) => visitor.Visit (this);
    }
}
