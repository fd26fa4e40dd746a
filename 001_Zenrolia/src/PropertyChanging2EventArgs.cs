using System.Diagnostics.CodeAnalysis;

namespace Zenrolia
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Defines an extention to <see cref="PropertyChangingEventArgs"/> with the new value of the property.
    /// </summary>
    [Serializable]
    public class PropertyChanging2EventArgs : PropertyChangingEventArgs
    {
        #region Fields

        /// <summary>
        /// Keeps the value about to be assigned so handlers can inspect it before the change; it
        /// may be null.
        /// </summary>
        private readonly object m_newValue;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the new value of the property.
        /// </summary>
        [SuppressMessage("Naming", "CA1720:Identifier contains type name", MessageId = "object")]
        public object newValue
        {
            get
            {
                return m_newValue;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyChanging2EventArgs"/> class.
        /// </summary>
        /// <param name="x_propertyName">The name of the property.</param>
        /// <param name="x_newValue">The value of the property.</param>
        public PropertyChanging2EventArgs(string x_propertyName, object? x_newValue)
            : base(x_propertyName)
        {
            // The stored value is kept as given, so a mutable object can still change after the
            // event is raised.
            m_newValue = x_newValue;
        }

        #endregion
    }
}
