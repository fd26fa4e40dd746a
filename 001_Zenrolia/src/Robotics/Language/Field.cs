using System;
using System.ComponentModel;
using System.Diagnostics;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Language.Values;
using Zenrolia.Robotics.Collections;

namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Named member of a structure holding a value collection; its name follows the name of its
    /// TypeField.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("Name = {identifier.name}, Type = {typeField.type.name}, Count = {collection.count}")]
    public sealed class Field : INotifyPropertyChanged, ICloneable, ICollectionProvider, IDisposable
    {
        [NonSerialized]
        private PropertyChangedEventHandler m_propertyChanged;

        private TypeField m_typeField;
        private string m_name;
        private VALStructure m_struct;
        private Collection m_collection;
        private FieldIdentifier m_identifier;
        private bool m_disposed;

        public event PropertyChangedEventHandler PropertyChanged {
            add => m_propertyChanged += value;
            remove => m_propertyChanged -= value;
        }

        public string name {
            get {
                return m_name!;
            }
        }

        public TypeField typeField {
            get {
                return m_typeField!;
            }
        }

        public VALStructure? structure {
            get {
                return m_struct;
            }
            internal set {
                if (m_struct != value) {
                    // A field may be attached, detached, or reattached after detach, but never
                    // moved directly between two structures.
                    if (m_struct != null && value != null) {
                        throw new NotSupportedException("Field cannot be moved to a new structure");
                    }
                    m_struct = value;
                }
            }
        }

        public Collection collection {
            get {
                return m_collection!;
            }
        }

        public FieldIdentifier identifier {
            get {
                // Created on first access, separate from the identifier given to the collection in
                // the constructor.
                if (m_identifier is null) {
                    m_identifier = new FieldIdentifier(this);
                }

                return m_identifier;
            }
        }

        public Field(TypeField x_type, string x_name, Collection x_values)
        {
            if (x_type == null) {
                throw new ArgumentNullException("x_type");
            }
            if (x_name == null) {
                throw new ArgumentNullException("x_name");
            }
            // Values are checked against the type before anything is stored, so a failed check
            // leaves no event subscription behind.
            if (x_type.CheckValues(x_values) == false) {
                throw new ArgumentException("Values contained in collection are not compatible with type", "x_values");
            }

            m_typeField = x_type;
            m_name = x_name;
            m_collection = x_values;
            m_collection.identifier = new FieldIdentifier(this);
            m_typeField.PropertyChanged += OnTypeFieldPropertyChanged;
        }

        /// <summary>
        /// The copy shares the TypeField but gets a cloned collection and no structure.
        /// </summary>
        public Field(Field x_field) : this(x_field.m_typeField, x_field.name, x_field.collection.Clone())
        {
        }

        public bool isDisposed => m_disposed;

        ~Field()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool xDisposing)
        {
            if (!m_disposed)
            {
                if (xDisposing)
                {
                    // Only explicit disposal detaches from the TypeField; the finalizer just marks
                    // the field disposed.
                    m_typeField.PropertyChanged -= OnTypeFieldPropertyChanged;
                }

                m_disposed = true;
            }
        }

        private void OnTypeFieldPropertyChanged(object x_sender, PropertyChangedEventArgs x_e)
        {
            if (x_e.PropertyName == "name") {
                // Name changes must come as PropertyChanged2EventArgs; the cast throws for plain
                // args.
                OnTypeFieldNameChanged(x_sender, (PropertyChanged2EventArgs)x_e);
            }
        }

        private void OnTypeFieldNameChanged(object x_sender, EventArgs x_e)
        {
            string oldValue = name;

            m_name = m_typeField!.name;

            // Carries the old name so keyed collections can remove the entry under its former key.
            OnPropertyChanged(new PropertyChanged2EventArgs("name", oldValue));
        }

        private void OnPropertyChanged(PropertyChangedEventArgs x_e)
        {
            if(m_propertyChanged != null) {
                m_propertyChanged(this, x_e);
            }
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public Field Clone()
        {
            return new Field(this); 
        }
    }
}
