using System;

using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Values
{
    /// <summary>
    /// Shoulder value.
    /// </summary>
    [Serializable]
    public sealed class Shoulder : EnumValue
    {
        /// <summary>
        /// Enumerative value.
        /// </summary>
        public new ShoulderValue Value
        {
            get { return (ShoulderValue)base.Value; }
            set
            {
                // AcceptValue is called before the base value is replaced.
                AcceptValue(value);
                base.Value = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of type Shoulder.
        /// </summary>
        internal Shoulder()
            : base(ShoulderType.Instance, ShoulderValue.SSAME)
        {
        }

        /// <summary>
        /// Initializes a new instance of type Shoulder.
        /// </summary>
        internal Shoulder(Shoulder value)
            : base(value)
        {
        }

        #region Value members

        public override void Save(DataSerializationContext x_context)
        {
            base.Save(x_context);
        }

        public override Value Clone()
        {
            return new Shoulder(this);
        }

        public override void Accept(IValueVisitor x_visitor)
        {
            x_visitor.Visit(this);
        }
        #endregion
    }
}
