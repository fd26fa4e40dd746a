using System;

using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Values
{
    /// <summary>
    /// An AIO rev. 0 I/O.
    /// </summary>
    [Serializable]
    public sealed class AioV0 : IoV0Value
    {
        /// <summary>
        /// Initializes a new instance of type AioV0.
        /// </summary>
        internal AioV0()
            : base(AioV0Type.Instance)
        {
        }

        /// <summary>
        /// Initializes a new instance of type AioV0.
        /// </summary>
        /// <param name="value">An AioV0 to copy.</param>
        internal AioV0(AioV0 value)
            : base(value)
        {
        }

        /// <summary>
        /// Clone copies through the copy constructor, which passes the source to the base class.
        /// </summary>
        public override Value Clone()
        {
            return new AioV0(this);
        }

        /// <summary>
        /// An AIO rev. 0 value carries no data of its own (its link is the data name), so loading
        /// only checks that the format is known.
        /// </summary>
        protected override void Load(DataDeserializationContext context)
        {
            if (context == null) throw new ArgumentNullException(nameof(context));
            if (context.format != DataFormat.DATA_V0 && context.format != DataFormat.DATA_V2)
                throw new RoboticsException(context.format + " is not a supported format");
        }
    }
}
