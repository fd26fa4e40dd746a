using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Zenrolia.ComponentModel;

namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Identifier of a structure field, named "structure.field" as ValueHelper.tryGetValue resolves
    /// it, and refreshed when either part is renamed.
    /// </summary>
    [Serializable]
    public sealed class FieldIdentifier : CollectionIdentifier, IEquatable<FieldIdentifier>
    {
        private readonly Field m_field;
        private string m_name;
        private ValueIdentifier m_identifier;

        private ValueIdentifier? identifier {
            get {
                if (m_identifier is null) {
                    // Resolved on first use, so the field must belong to a structure by then; it
                    // then stays bound to that structure's identifier even if the field is
                    // detached.
                    m_identifier = (ValueIdentifier)m_field.structure.Identifier;
                    m_field.structure.Identifier.PropertyChanged += OnStructureIdentifierPropertyChanged;
                }

                return m_identifier;
            }
        }

        public override string? Name {
            get {
                // For structure "s" and field "f" this yields "s.f"; cached until a rename
                // clears it.
                return m_name ?? (m_name = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", identifier.Name, m_field.name));
            }
        }

        public override GlobalData? data {
            get {
                return identifier.data;
            }
        }

        public override VALApplication? Application {
            get {
                // Unlike Name and data, this tolerates a field with no structure and returns null.
                if (m_field.structure?.Identifier is null) {
                    return null;
                }

                return m_field.structure.Identifier.Application;
            }
        }

        public Field field {
            get {
                return m_field;
            }
        }

        /// <summary>
        /// base receives field.collection before the null check, so a null field throws
        /// NullReferenceException rather than ArgumentNullException.
        /// </summary>
        public FieldIdentifier(Field field) : base(field.collection)
        {
            if (field is null)
                throw new ArgumentNullException("field");

            m_field = field;
            m_field.PropertyChanged += OnFieldPropertyChanged;
        }

        private void OnFieldPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            Field field = (Field)sender;

            // Clears the cache only if a name was already built, then tells listeners Name
            // changed.
            if (e.PropertyName == PropertyHelper.ExtractPropertyName<string>(() => field.name) && m_name != null)
            {
                m_name = null;
                PropertyHelper.RaisePropertyChanged<string>(this, () => Name);
            }
        }

        private void OnStructureIdentifierPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            IIdentifier structure = (IIdentifier)sender;

            if (e.PropertyName == PropertyHelper.ExtractPropertyName<string>(() => structure.Name) && m_name != null)
            {
                m_name = null;
                PropertyHelper.RaisePropertyChanged<string>(this, () => Name);
            }
        }

        [SuppressMessage("ReSharper", "BaseObjectEqualsIsObjectEquals")]
        public override bool Equals(object? obj)
        {
            return Equals(obj as FieldIdentifier);
        }

        public override int GetHashCode()
        {
            // Hashes the full name, which equal identifiers always share.
            return StringComparer.Ordinal.GetHashCode(Name ?? string.Empty);
        }

        // IEquatable<FieldIdentifier> members

        public bool Equals(FieldIdentifier? other)
        {
            bool result;

            if (ReferenceEquals(this, other))
                result = true;
            else if (other is null)
                result = false;
            else if (identifier!.Equals(other.identifier))
                result = string.Equals(Name, other.Name, StringComparison.Ordinal);
            else
                result = false;

            return result;
        }

        // CollectionIdentifier members

        public override void Accept(IIdentifierVisitor visitor)
        {
            if (visitor == null) {
                throw new ArgumentNullException("visitor");
            }

            visitor.Visit(this);
        }
    }
}
