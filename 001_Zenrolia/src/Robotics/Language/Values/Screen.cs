using System;

using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Values
{
    /// <summary>
    /// A screen value.
    /// </summary>
    [Serializable]
    public class Screen : Value
    {
        /// <summary>
        /// Initializes a new instance of type Screen.
        /// </summary>
        internal Screen()
            : base(ScreenType.Instance)
        {
        }

        /// <summary>
        /// Initializes a new instance of type Screen.
        /// </summary>
        /// <param name="value">A Screen to copy.</param>
        internal Screen(Screen value)
            : base(value.Type)
        {
        }

        #region Value members

        /// <summary>
        /// A screen carries no data, so loading only checks the context argument.
        /// </summary>
        protected override void Load(DataDeserializationContext x_context)
        {
            if (x_context == null)
                throw new ArgumentNullException("x_context");
        }

        public override void Save(DataSerializationContext x_context)
        {
            base.Save(x_context);
        }

        /// <summary>
        /// The copy takes the source's type only, since a screen holds no other state.
        /// </summary>
        public override Value Clone()
        {
            return new Screen(this);
        }

        public override void Accept(IValueVisitor x_visitor)
        {
            x_visitor.Visit(this);
        }
        #endregion
    }
}
