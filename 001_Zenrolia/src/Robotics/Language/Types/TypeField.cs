using System;
using System.ComponentModel;

using Zenrolia.Robotics.Collections;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Describes one field of a <see cref="StructType"/>: its name, type and access. Renames raise
    /// "name" with the old name, so keyed collections and the fields built from it can follow.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("Name = {name}, Type = {type.Name}")]
    public abstract class TypeField : INotifyPropertyChanged
    {
        #region public

        /// <summary>
        /// Gets or sets the field name.
        /// </summary>
        public string name
        {
            get { return m_name; }
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                if (m_name != value)
                {
                    var oldName = m_name;
                    m_name = value;
                    onPropertyChanged(new PropertyChanged2EventArgs("name", oldName));
                }
            }
        }

        /// <summary>
        /// Gets the type of the values held by the field.
        /// </summary>
        public RoboticsType type { get { return m_type; } }

        /// <summary>
        /// Gets or sets the field access.
        /// </summary>
        public Access access
        {
            get { return m_access; }
            set
            {
                if (m_access != value)
                {
                    var oldAccess = m_access;
                    m_access = value;
                    onPropertyChanged(new PropertyChanged2EventArgs("access", oldAccess));
                }
            }
        }

        /// <summary>
        /// Gets the struct type that owns this field; set by the <see cref="TypeFieldCollection"/>.
        /// </summary>
        /// <exception cref="NotSupportedException">The field already belongs to another struct type.</exception>
        public StructType structType
        {
            get { return m_structType; }
            internal set
            {
                if (m_structType != null && value != null && !ReferenceEquals(m_structType, value))
                    throw new NotSupportedException("Can't assign structType more than once");
                m_structType = value;
            }
        }

        /// <summary>
        /// Occurs when name or access changes.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Creates a field holding the default values of this field description.
        /// </summary>
        /// <returns>A new <see cref="Field"/>.</returns>
        public Field createField()
        {
            return createField(createCollection());
        }

        /// <summary>
        /// Creates a field holding the specified values.
        /// </summary>
        /// <param name="x_values">The values of the new field.</param>
        /// <returns>A new <see cref="Field"/>.</returns>
        public Field createField(Collection x_values)
        {
            return new Field(this, name, x_values);
        }

        /// <summary>
        /// Indicates whether the specified values can be held by this field.
        /// </summary>
        /// <param name="x_values">The values to check.</param>
        /// <returns>true when the values are of the field type.</returns>
        public virtual bool CheckValues(Collection x_values)
        {
            return x_values != null && Equals(x_values.type, type);
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1}{2}", type.Name, name, ToStringSuffix());
        }

        #endregion

        #region protected

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeField"/> class.
        /// </summary>
        /// <param name="x_name">The field name.</param>
        /// <param name="x_type">The field type.</param>
        /// <param name="x_access">The field access.</param>
        protected TypeField(string x_name, RoboticsType x_type, Access x_access)
        {
            if (x_name == null) throw new ArgumentNullException("x_name");
            if (x_type == null) throw new ArgumentNullException("x_type");
            m_name = x_name;
            m_type = x_type;
            m_access = x_access;
        }

        /// <summary>
        /// Creates the default values of this field.
        /// </summary>
        protected abstract Collection createCollection();

        /// <summary>
        /// Gives the collection part of <see cref="ToString"/>, such as "[2,3]".
        /// </summary>
        protected abstract string ToStringSuffix();

        /// <summary>
        /// Raises <see cref="PropertyChanged"/>.
        /// </summary>
        protected virtual void onPropertyChanged(PropertyChangedEventArgs x_e)
        {
            PropertyChanged?.Invoke(this, x_e);
        }

        #endregion

        #region private

        private string m_name;
        private readonly RoboticsType m_type;
        private Access m_access;
        [NonSerialized]
        private StructType m_structType;

        #endregion
    }

    /// <summary>
    /// A struct field holding an array of values.
    /// </summary>
    [Serializable]
    public sealed class ArrayTypeField : TypeField
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayTypeField"/> class.
        /// </summary>
        /// <param name="x_name">The field name.</param>
        /// <param name="x_type">The field type.</param>
        /// <param name="x_access">The field access.</param>
        /// <param name="x_dimensions">The array dimensions.</param>
        public ArrayTypeField(string x_name, RoboticsType x_type, Access x_access, int[] x_dimensions)
            : base(x_name, x_type, x_access)
        {
            if (x_dimensions == null) throw new ArgumentNullException("x_dimensions");
            m_dimensions = (int[])x_dimensions.Clone();
        }

        /// <summary>
        /// Gets a copy of the array dimensions.
        /// </summary>
        public int[] dimensions { get { return (int[])m_dimensions.Clone(); } }

        /// <inheritdoc/>
        protected override Collection createCollection() { return type.CreateArray(m_dimensions); }

        /// <inheritdoc/>
        protected override string ToStringSuffix() { return "[" + string.Join(",", m_dimensions) + "]"; }

        private readonly int[] m_dimensions;
    }

    /// <summary>
    /// A struct field holding a hashtable of values.
    /// </summary>
    [Serializable]
    public sealed class HashtableTypeField : TypeField
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HashtableTypeField"/> class.
        /// </summary>
        /// <param name="x_name">The field name.</param>
        /// <param name="x_type">The field type.</param>
        /// <param name="x_access">The field access.</param>
        public HashtableTypeField(string x_name, RoboticsType x_type, Access x_access)
            : base(x_name, x_type, x_access)
        {
        }

        /// <inheritdoc/>
        protected override Collection createCollection() { return type.CreateHashtable(); }

        /// <inheritdoc/>
        protected override string ToStringSuffix() { return "[]"; }
    }

    /// <summary>
    /// A struct field whose stored data does not match its declaration; it only carries values that
    /// were read, so it has no default values.
    /// </summary>
    [Serializable]
    public sealed class UnresolvedTypeField : TypeField
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnresolvedTypeField"/> class.
        /// </summary>
        /// <param name="x_name">The field name.</param>
        /// <param name="x_type">The field type.</param>
        public UnresolvedTypeField(string x_name, RoboticsType x_type)
            : base(x_name, x_type, Access.PRIVATE)
        {
        }

        /// <inheritdoc/>
        /// <exception cref="NotSupportedException">An unresolved field holds only the values it was read with.</exception>
        protected override Collection createCollection()
        {
            throw new NotSupportedException(string.Format("Field {0} is unresolved and has no default values.", name));
        }

        /// <inheritdoc/>
        protected override string ToStringSuffix() { return "?"; }
    }
}
