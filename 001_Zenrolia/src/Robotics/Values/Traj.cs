/*
 * Traj is a language value with no data beyond its TrajType type. Loading reads nothing from the
 * context, cloning builds a new Traj, and visitors are sent to their Traj overload.
 */
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Values;
using Zenrolia.Robotics.Types;
using System;

namespace Zenrolia.Robotics.Values
{
    [Serializable]
    public class Traj : Zenrolia.Robotics.Language.Values.Value
    {
        internal Traj()
            : base(TrajType.Instance)
        {
        }

        /// <summary>
        /// The copy takes only the source's type, since Traj holds no other state.
        /// </summary>
        internal Traj(Traj traj)
            : base(traj.Type)
        {
        }

        protected override void Load(DataDeserializationContext context)
        {
            // Only a null context is rejected; nothing is read from it.
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
        }

        public override Zenrolia.Robotics.Language.Values.Value Clone()
        {
            return new Traj(this);
        }

        public override void Accept(IValueVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
