using System;

using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Values
{
    /// <summary>
    /// An SIO rev. 1 I/O.
    /// </summary>
    [Serializable]
    public sealed class SioV1 : IoV1Value
    {
        /// <summary>
        /// Initializes a new instance of type SioV1.
        /// </summary>
        internal SioV1()
            : base(SioV1Type.Instance)
        {
        }

        /// <summary>
        /// Initializes a new instance of type SioV1.
        /// </summary>
        /// <param name="value">An SioV1 to copy.</param>
        internal SioV1(SioV1 value)
            : base(value)
        {
        }

        /// <summary>
        /// Clone copies through the copy constructor, which passes the source to the base class.
        /// </summary>
        public override Value Clone()
        {
            return new SioV1(this);
        }

        /// <summary>
        /// Sends the visitor to its SioV1 overload.
        /// </summary>
        public override void Accept(IIoV1ValueVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
