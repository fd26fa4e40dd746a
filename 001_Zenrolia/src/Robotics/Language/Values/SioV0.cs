using System;

using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Values
{
    /// <summary>
    /// An SIO rev. 0 I/O.
    /// </summary>
    [Serializable]
    public sealed class SioV0 : IoV0Value
    {
        /// <summary>
        /// Initializes a new instance of type SioV0.
        /// </summary>
        internal SioV0()
            : base(SioV0Type.Instance)
        {
        }

        /// <summary>
        /// Initializes a new instance of type SioV0.
        /// </summary>
        /// <param name="value">An SioV0 to copy.</param>
        internal SioV0(SioV0 value)
            : base(value)
        {
        }

        /// <summary>
        /// Clone copies through the copy constructor, which passes the source to the base class.
        /// </summary>
        public override Value Clone()
        {
            return new SioV0(this);
        }

        /// <summary>
        /// An SIO rev. 0 value reads nothing from the data context, so loading leaves it as
        /// constructed.
        /// </summary>
        protected override void Load(DataDeserializationContext context)
        {
        }
    }
}
