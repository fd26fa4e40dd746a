using System;

using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Values
{
    /// <summary>
    /// An AIO rev. 1 I/O.
    /// </summary>
    [Serializable]
    public sealed class AioV1 : IoV1Value
    {
        /// <summary>
        /// Initializes a new instance of type AioV1.
        /// </summary>
        internal AioV1()
            : base(AioV1Type.Instance)
        {
        }

        /// <summary>
        /// Initializes a new instance of type AioV1.
        /// </summary>
        /// <param name="value">An AioV1 to copy.</param>
        internal AioV1(AioV1 value)
            : base(value)
        {
        }

        /// <summary>
        /// Clone copies through the copy constructor, which passes the source to the base class.
        /// </summary>
        public override Value Clone()
        {
            return new AioV1(this);
        }

        /// <summary>
        /// Sends the visitor to its AioV1 overload.
        /// </summary>
        public override void Accept(IIoV1ValueVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
