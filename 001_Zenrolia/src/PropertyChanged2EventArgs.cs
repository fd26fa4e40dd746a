using System.Diagnostics.CodeAnalysis;

namespace Zenrolia
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Defines an extention to <see cref="PropertyChangedEventArgs"/> with the old value of the property.
    /// </summary>
    [Serializable]
    public class PropertyChanged2EventArgs : PropertyChangedEventArgs
    {
        #region Fields

        /// <summary>
        /// Keeps the old value alongside the property name so handlers can compare it with the
        /// current value; it may be null.
        /// </summary>
        private readonly object m_oldValue;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the old value of the property.
        /// </summary>
        [SuppressMessage("Naming", "CA1720:Identifier contains type name", MessageId = "object")]
        public object oldValue
        {
            get
            {
                return m_oldValue;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyChanged2EventArgs"/> class.
        /// </summary>
        /// <param name="x_propertyName">The name of the property.</param>
        /// <param name="x_oldValue">The value of the property.</param>
        public PropertyChanged2EventArgs(string x_propertyName, object? x_oldValue)
            : base(x_propertyName)
        {
            // The stored value is kept as given, so a mutable object can still change after the
            // event is raised.
            m_oldValue = x_oldValue;
        }

        #endregion
    }
}
