using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Zenrolia.ComponentModel;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Identifier of an imported item; its name takes the form "library:name" that
	/// ValueHelper.tryGetValue resolves, built lazily and cached.
	/// </summary>
	[Serializable]
	public sealed class ExternIdentifier : CollectionIdentifier, IEquatable<ExternIdentifier>
	{
		/// <summary>
		/// Weak so the identifier does not keep the library alive; Library, Name and Application
		/// dereference it without a null check.
		/// </summary>
		private readonly WeakReference m_refLibrary;
		private readonly CollectionIdentifier m_identifier;
		private string? m_name;

		public ExternIdentifier(VALLibrary library, CollectionIdentifier identifier)
			: base(null)
		{
			if (library is null)
				throw new ArgumentNullException("library");
			if (identifier is null)
				throw new ArgumentNullException("identifier");

			m_identifier = identifier;
			m_refLibrary = new WeakReference(library);
			library.PropertyChanged += OnLibraryPropertyChanged;
			m_identifier.PropertyChanged += OnIdentifierPropertyChanged;
		}

		public override string Name
		{
			get
			{
				// Cached until the library name or the wrapped name changes; for library "L" and
				// name "x" this gives "L:x".
				return m_name ?? (m_name = string.Format(CultureInfo.InvariantCulture, "{0}:{1}", Library.name, m_identifier.Name));
			}
		}

		private VALLibrary Library
		{
			get
			{
				return (VALLibrary?)m_refLibrary?.Target;
			}
		}

		public override VALApplication? Application
		{
			get
			{
				return Library.libraries.Application;
			}
		}

		public override GlobalData data
		{
			get
			{
				return m_identifier.data;
			}
		}

		private void OnLibraryPropertyChanged(object? sender, PropertyChangedEventArgs e)
		{
			VALLibrary library = (VALLibrary)sender;

			// The cache is cleared and the change raised only if a name was already computed;
			// before that no listener can hold an old value.
			if (e.PropertyName == PropertyHelper.ExtractPropertyName<string>(() => library.name) && m_name != null)
			{
				m_name = null;
				PropertyHelper.RaisePropertyChanged<string>(this, () => Name);
			}
		}

		private void OnIdentifierPropertyChanged(object? sender, PropertyChangedEventArgs e)
		{
			bool name = e.PropertyName == PropertyHelper.ExtractPropertyName<string>(() => m_identifier.Name);

			if (name && m_name != null)
			{
				m_name = null;
				PropertyHelper.RaisePropertyChanged<string>(this, () => Name);
			}
		}

		[SuppressMessage("ReSharper", "BaseObjectEqualsIsObjectEquals")]
		public override bool Equals(object? obj)
		{
			// Routes through base.Equals, which the suppression marks as not being object.Equals.
			return base.Equals(obj as ExternIdentifier);
		}

		public override int GetHashCode()
		{
			// Hashes only the wrapped identifier while equality compares Name and Application; two
			// equal instances built from different wrapped identifiers can hash differently.
			return m_identifier.GetHashCode();
		}

		// IEquatable<ExternIdentifier> members

		public bool Equals(ExternIdentifier? other)
		{
			bool result;

			if (ReferenceEquals(this, other))
				result = true;
			else if (other is null)
				result = false;
			else if (Name == other.Name)
				result = Equals(Application, other.Application);
			else
				result = false;

			return result;
		}

		// CollectionIdentifier members

		public override void Accept(IIdentifierVisitor visitor)
		{
			if (visitor is null)
				throw new ArgumentNullException("visitor");

			visitor.Visit(this);
		}
	}
}
