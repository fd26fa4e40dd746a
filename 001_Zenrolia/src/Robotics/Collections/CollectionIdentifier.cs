using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Zenrolia.ComponentModel;
using Zenrolia.Robotics.Collections;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Identifier of a collection: the name under which its values are known, the variable that
	/// holds it and the application it belongs to. Equal identifiers name the same collection.
	/// </summary>
	[Serializable]
	public abstract class CollectionIdentifier : NotifyPropertyChangedObject, IIdentifier, IEquatable<CollectionIdentifier>
	{
		/// <summary>
		/// The identified collection; null for identifiers that only forward another one.
		/// </summary>
		private readonly Collection m_collection;

		/// <summary>
		/// Initializes a new instance of the <see cref="CollectionIdentifier"/> class.
		/// </summary>
		/// <param name="x_collection">The identified collection, or null.</param>
		protected CollectionIdentifier(Collection x_collection)
		{
			m_collection = x_collection;
		}

		/// <summary>
		/// The identified collection.
		/// </summary>
		public Collection collection
		{
			get { return m_collection; }
		}

		/// <summary>
		/// The name of the collection.
		/// </summary>
		public abstract string Name { get; }

		/// <summary>
		/// The global variable that holds the collection, if any.
		/// </summary>
		public abstract GlobalData data { get; }

		/// <summary>
		/// The application the collection belongs to, if any.
		/// </summary>
		public abstract VALApplication Application { get; }

		/// <summary>
		/// Double dispatch through IIdentifierVisitor.
		/// </summary>
		public abstract void Accept(IIdentifierVisitor visitor);

		/// <summary>
		/// Two identifiers of the same kind are equal when they identify the same collection, or,
		/// when neither has one, when they have the same name in the same application.
		/// </summary>
		public bool Equals(CollectionIdentifier other)
		{
			if (ReferenceEquals(this, other))
				return true;
			if (other == null || other.GetType() != GetType())
				return false;
			if (m_collection != null || other.m_collection != null)
				return ReferenceEquals(m_collection, other.m_collection);
			return string.Equals(Name, other.Name, StringComparison.Ordinal) && Equals(Application, other.Application);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as CollectionIdentifier);
		}

		/// <summary>
		/// Follows the collection's identity, so the hash does not change when the name does.
		/// </summary>
		public override int GetHashCode()
		{
			return m_collection != null ? RuntimeHelpers.GetHashCode(m_collection) : (Name ?? string.Empty).GetHashCode();
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
