using Zenrolia.ComponentModel;
using Zenrolia.Robotics.Language.Serialization;
using System;
using System.ComponentModel;
using System.Globalization;

namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>
	/// Represents an identifier for a <see cref="SystemField"/>, it is formed with a concatenation of:
	/// <list type="bullet">
	/// <item>the <see cref="IIdentifier.Name"/> of the <see cref="IIdentifier"/> of the owning <see cref="SystemStruct"/>;</item>
	/// <item>a period (.), the unambiguous version of the member access operator;</item>
	/// <item>the name of the <see cref="SystemField"/>.</item>
	/// </list>
	/// </summary>
	[Serializable]
	public sealed class SystemFieldIdentifier : NotifyPropertyChangedObject, IIdentifier, IEquatable<SystemFieldIdentifier>
	{
		/// <summary>
		/// Underlying <see cref="SystemField"/>.
		/// </summary>
		private readonly SystemField m_field;

		/// <summary>
		/// Backing field for <see cref="Name"/>.
		/// </summary>
		private string m_name;

		#region Ctors

		/// <summary>
		/// Initializes a new instance of the <see cref="SystemFieldIdentifier"/> class.
		/// </summary>
		/// <param name="field">The underlying <see cref="SystemField"/>.</param>
		public SystemFieldIdentifier(SystemField field)
		{
			// The owning structure is not read here; it is resolved lazily on the first Name or
			// Application access, through Identifier.
			m_field = field ?? throw new ArgumentNullException(nameof(field));
		}

		/// <summary>
		/// Informs when a property value changes.
		/// </summary>
		/// <param name="sender">The source of the <see cref="PropertyChanged"/>, a <see cref="IIdentifier"/>.</param>
		/// <param name="e">A <see cref="PropertyChangedEventArgs"/> that contains the event data.</param>
		private void OnPropertyChangedOnIdentifier(object sender, PropertyChangedEventArgs e)
		{
			// Only a change of the owner's Name invalidates the cached dotted name; other owner
			// property changes are ignored.
			if (e.PropertyName == PropertyHelper.ExtractPropertyName(() => Name))
			{
				// Raising Name only when a cached value existed means no notification is sent
				// before Name has been read once.
				if (m_name != null)
				{
					m_name = null;
					PropertyHelper.RaisePropertyChanged(this, () => Name);
				}
			}
		}

		#endregion

		#region Name

		/// <summary>
		/// Identifier of the owning <see cref="SystemStruct"/>.
		/// </summary>
		private IIdentifier Identifier
		{
			get
			{
				// The owner's identifier is taken from m_field.structure on first use, so the
				// field must already belong to a structure by then.
				var identifier = m_identifier;
				if (identifier == null)
				{
					identifier = m_identifier = m_field.structure.Identifier;

					// The handler is attached once, together with caching, and is never detached
					// in the code shown.
					m_field.structure.Identifier.PropertyChanged += OnPropertyChangedOnIdentifier;
				}

				return m_identifier;
			}
		}
		
		/// <summary>
		/// Backing field for <see cref="Identifier"/>.
		/// </summary>
		private IIdentifier m_identifier;

		/// <inheritdoc />
		public string Name => m_name ?? (m_name = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", Identifier.Name, m_field.name));

		/// <inheritdoc />
		public VALApplication Application => Identifier.Application;

		#endregion

		#region Equality

		/// <inheritdoc />
		public override bool Equals(object obj)
		{
			// Other types become null and compare unequal; identifiers compare as Equals below.
			return Equals(obj as SystemFieldIdentifier);
		}

		/// <inheritdoc />
		public override int GetHashCode()
		{
			// The hash code uses the field alone, while Equals compares the owner's identifier and
			// the name.
			return m_field.GetHashCode();
		}

		/// <inheritdoc />
		public bool Equals(SystemFieldIdentifier other)
		{
			// Two identifiers are equal when their owners' identifiers are equal and their dotted
			// names match ordinally, including case.
			return ReferenceEquals(this, other)
				? true
				: (other != null && Equals(Identifier, other.Identifier) && string.Equals(Name, other.Name, StringComparison.Ordinal));
		}

		#endregion

		#region Visitor

		/// <inheritdoc />
		public void Accept(IIdentifierVisitor visitor)
		{
			if (visitor == null)
				throw new ArgumentNullException(nameof(visitor));

			visitor.Visit(this);
		}

		#endregion
	}
}
