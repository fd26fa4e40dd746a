using System;
using System.ComponentModel;

using Zenrolia.ComponentModel;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Represents an identifier for a referenced collection.
	/// As it is common that a collection is being referenced
	/// This class staves off the necessary recreation every time
	/// such a reference is resolved.
	/// </summary>
	[Serializable]
	public sealed class ProxyBaseIdentifier : CollectionIdentifier
	{
		/// <summary>
		/// The actual identifier being wrapped.
		/// </summary>
		private CollectionIdentifier m_identifier;

		/// <summary>
		/// Creates a proxy identifier for the given collection.
		/// </summary>
		/// <param name="x_collection">The collection being referenced.</param>
		internal ProxyBaseIdentifier(Collections.Collection x_collection)
			: base(x_collection)
		{
			if (x_collection == null)
			{
				throw new ArgumentNullException(SR.ProxyIdentifier_Ctor_CollectionPointerIsNull);
			}
		}

		/// <summary>
		/// The identifier for the referenced collection.
		/// </summary>
		public CollectionIdentifier realIdentifier
		{
			get { return m_identifier; }
			set
			{
				// Detaching first and reattaching at the end keeps exactly one subscription even
				// when the same identifier is assigned again; skipping the detach would make every
				// repeated assignment forward each change one more time.
				if (m_identifier != null)
				{
					m_identifier.PropertyChanged -= this.onPropertyChanged;
				}

				// Name and Application are re-announced only when a different identifier is set,
				// since an identical one cannot change them.
				if( m_identifier != value )
				{
					m_identifier = value;

					this.RaisePropertyChanged(() => realIdentifier);

					this.RaisePropertyChanged(() => Name);
					this.RaisePropertyChanged(() => Application);
				}

				// Data is announced on every assignment, including reassigning the current
				// identifier, so listeners can re-read it after the wrapped data was swapped in
				// place.
				this.RaisePropertyChanged(() => data);

				// A null value leaves the proxy detached; Name then reads empty and data and
				// Application read null.
				if (m_identifier != null)
				{
					m_identifier.PropertyChanged += this.onPropertyChanged;
				}
			}
		}

		/// <summary>
		/// Represents the name of the referenced
		/// collection.
		/// </summary>
		public override string Name
		{
			get
			{
				// With no real identifier the name is the empty string rather than null, so
				// callers can use it without a null check.
				if (m_identifier != null)
				{
					return m_identifier.Name;
				}
				else
				{
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// Represents the data that backs
		/// this collection.
		/// </summary>
		public override GlobalData data
		{
			get
			{
				return m_identifier?.data;
			}
		}

		/// <summary>
		/// The application that this identifier is being compiled against.
		/// </summary>
		public override VALApplication Application
		{
			get
			{
				return m_identifier?.Application;
			}
		}

		/// <summary>
		/// Event handler that raises the property changed event handler for this class.
		/// </summary>
		/// <param name="sender">
		/// The sender for the property that changed on the real identifier.
		/// </param>
		/// <param name="e">
		/// The eventargs containing the property name that changed.
		/// </param>
		/// <remarks>
		/// This handler mimics the <c>PropertyChanged</c> event that is being raised
		/// by the real identifier.
		/// </remarks>
		private void onPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only Name, Application and data are forwarded, each under this proxy's own property
			// name; any other property change on the real identifier is dropped.
			if (e.PropertyName == PropertyHelper.ExtractPropertyName<string>(() => m_identifier.Name))
            {
                this.RaisePropertyChanged(() => Name);
            }
			else if (e.PropertyName == PropertyHelper.ExtractPropertyName<VALApplication>(() => m_identifier.Application))
            {
                this.RaisePropertyChanged(() => Application);
            }
			else if (e.PropertyName == PropertyHelper.ExtractPropertyName(()=>m_identifier.data))
            {
                this.RaisePropertyChanged(() => data);
            }
		}

		/// <summary>
		/// Determines whether a given object is another identifier of this
		/// type that is equal to this one.
		/// </summary>
		/// <param name="obj">object to compare to</param>
		/// <returns>true if both identifiers are equal</returns>
		public override bool Equals(object obj)
		{
			return base.Equals(obj as ProxyBaseIdentifier);
		}

		/// <summary>
		/// Gets the hash code for this identifier.
		/// </summary>
		/// <returns>hash code</returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Determines whether a given instance of this class is another identifier of
		/// this type that is equal to this one.
		/// </summary>
		/// <param name="other">identifier to compare to</param>
		/// <returns>true if both identifiers are equal</returns>
		public bool Equals(ProxyBaseIdentifier other)
		{
			// With a real identifier set, two proxies are equal when their real identifiers are
			// equal, whatever collection each proxy was built for. Without one, the base
			// comparison decides.
			return ReferenceEquals(this, other) || ((other != null) && ((realIdentifier != null) ? realIdentifier.Equals(other.realIdentifier) : base.Equals(other)));
		}

		/// <summary>
		/// Callback interface to accept a visitor.
		/// </summary>
		/// <param name="visitor">The visitor that wants to visit us.</param>
		public override void Accept(IIdentifierVisitor visitor)
		{
			// A null visitor is rejected with an exception rather than being ignored.
			if (visitor == null)
			{
				throw new ArgumentNullException(SR.IIdentifier_Accept_Visitor);
			}

			visitor.Visit(this);
		}
	}
}
