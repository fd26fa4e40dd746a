/*
 * Builds a display name for one element of a collection variable by joining the collection's name
 * and a key, for example "Tab" and key 3 give "Tab[3]"; with no key it is just the collection's
 * name. The name is computed lazily and cached until the key or the collection's name changes. The
 * constructor subscribes to the collection's PropertyChanged events and passes its Name and
 * Application changes on to this object's own listeners. Equality uses the computed name and the
 * application, and visitors are dispatched through Accept.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;


namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Value identifier.
    /// A value identifier can be associated with a predefined key to represent a specific value of a data. The keys for
    /// this  purpose are the names of an array, record or dynamic enumerated type (see section 2.3.3). A value identifier
    /// can also be associated with the logical name of a peripheral in the case of data corresponding to the equipment
    /// table (section 5.1) of a peripheral. Value identifiers allow for the automatic completion of expressions containing
    /// values (e.g. an array element) when the variable does not correspond to a polyarticular joint value, in which case
    /// it would be the same as an collection identifier.
    /// </summary>
    [Serializable, DebuggerDisplay("Name = {Name}")]
    public class ValueIdentifier : IIdentifier, INotifyPropertyChanged, IEquatable<ValueIdentifier>
    {
        #region [---- IIdentifier ----]


        /// <summary>
        /// Property changed event.
        /// </summary>
        ///
        public event PropertyChangedEventHandler PropertyChanged;


        #endregion  [---- IIdentifier ----]


        #region [---- METHODS ----]



        /// <summary>
        /// On property changed.
        /// </summary>
        ///
        /// <param name="e">
        /// The Event to process.
        /// </param>
        ///
        protected virtual void onPropertyChanged(PropertyChangedEventArgs e)
        {

            // Invoke
            this.PropertyChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Raises the property changed notification for the given property, discarding the cached full name when
        /// the name is affected.
        /// </summary>
        ///
        /// <param name="propertyName">
        /// Name of the property.
        /// </param>
        ///
        private void OnPropertyChanging(string propertyName)
        {

            // Discard full name
            if (propertyName == nameof(Name))
            {
                // Clearing the cache forces Name to be rebuilt from the current collection name
                // and key the next time it is read.
                if (m_fullName != null)
                    m_fullName = null;
            }

            // Notification
            onPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }
        #endregion [---- METHODS ----]


        /// <summary>
        /// Initializes a new instance of the ValueIdentifier class.
        /// </summary>
        ///
        /// <exception cref="ArgumentNullException">
        /// Thrown when one or more required arguments are null.
        /// </exception>
        ///
        /// <param name="identifier">
        /// The identifier.
        /// </param>
        /// <param name="key">    
        /// The key.
        /// </param>
        ///
        public ValueIdentifier(CollectionIdentifier identifier, Key key)
        {

            // Remember
            m_key = key;

            // Validate
            m_identifier = identifier ?? throw new ArgumentNullException(nameof(identifier));

            // Connect to record property changes
            m_identifier.PropertyChanged += HandlePropertyChanging;
        }

        /// <summary>
        /// Runs for every property change on the collection once the constructor has subscribed it;
        /// all properties other than the two below are ignored.
        /// </summary>
        private void HandlePropertyChanging(object sender, PropertyChangedEventArgs e)
        {

            // Validate
            switch (e.PropertyName)
            {
                // Property affecting the full name
                case nameof(CollectionIdentifier.Name):
                // An Application change is passed on under its own name, so only a Name change
                // clears the cached full name.
                case nameof(CollectionIdentifier.Application):
                    // The collection's property name is raised again on this object.
                    OnPropertyChanging(e.PropertyName);
                    break;
            }
        }


        #region [---- PROPERTIES ----]

        /// <summary>
        /// The m identifier.
        /// </summary>
        private readonly CollectionIdentifier m_identifier;

        /// <summary>
        /// The m key.
        /// </summary>
        private Key m_key;

        /// <summary>
        /// The m full name.
        /// </summary>
        private string m_fullName;


        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        ///
        /// <value>
        /// The key.
        /// </value>
        ///
        public Key key
        {
            // A null key means the name is just the collection's name.
            get => m_key;
            // An assignment that compares equal under != does nothing and raises no notifications.
            set
            {

                // Validate
                if (m_key != value)
                {

                    // Replace
                    m_key = value;

                    // Discard full name
                    m_fullName = null;

                    // Notification
                    OnPropertyChanging(nameof(key));
                    // Name is raised after key, and the cache is already cleared, so a listener
                    // reading Name here gets the rebuilt text with the new key.
                    OnPropertyChanging(nameof(Name));
                }
            }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        ///
        /// <value>
        /// The name.
        /// </value>
        ///
        public string Name => m_fullName
                              ??= (m_key != null
                                       ? string.Format(CultureInfo.InvariantCulture, "{0}[{1}]", m_identifier.Name, m_key)
                                       : m_identifier.Name);


        /// <summary>
        /// Gets the base identifier.
        /// </summary>
        ///
        /// <value>
        /// The base identifier.
        /// </value>
        ///
        public CollectionIdentifier baseIdentifier => m_identifier;


        /// <summary>
        /// Gets the Application.
        /// </summary>
        ///
        /// <value>
        /// The Application.
        /// </value>
        ///
        public VALApplication Application => m_identifier.Application;


        /// <summary>
        /// Gets the data.
        /// </summary>
        ///
        /// <value>
        /// The data.
        /// </value>
        ///
        public GlobalData data => m_identifier.data;


        #endregion [---- PROPERTIES ----]

        #region [---- UTILITIES ----]



        /// <summary>
        /// An object of any other type becomes null through as, so this returns false for it.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as ValueIdentifier);
        }

        /// <summary>
        /// The hash depends only on the collection identifier, so all values of one collection
        /// share a hash code whatever their key.
        /// </summary>
        public override int GetHashCode()
        {
            return m_identifier.GetHashCode();
        }

        /// <summary>
        /// Two instances are equal when their computed names and applications match, even if they
        /// are different objects.
        /// </summary>
        public bool Equals(ValueIdentifier other)
        {
            // Comparing an instance with itself returns true without building the name.
            if (ReferenceEquals(this, other))
                return true;

            // Reading Name on both sides may build and cache it; a null other returns false before
            // any name is read.
            return other != null &&
                   Name == other.Name &&
                   Equals(Application, other.Application);
        }

        /// <summary>
        /// A null visitor throws at once instead of failing later inside Visit.
        /// </summary>
        public void Accept(IIdentifierVisitor visitor)
        {

            // Check
            if (visitor == null)
                throw new ArgumentNullException(nameof(visitor));

            // Forward
            visitor.Visit(this);
        }


        #endregion
    }
}
