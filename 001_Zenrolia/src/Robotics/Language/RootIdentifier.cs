using System;
using System.ComponentModel;
using System.Linq;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Root identifier used to reference collections
	/// as well as enclosures.
	/// </summary>
	[Serializable]
	public class RootIdentifier : IIdentifier, INotifyPropertyChanged, IEquatable<RootIdentifier>
	{
		/// <summary>
		/// The name of the collection being referenced.
		/// </summary>
		private readonly string m_name;

		/// <summary>
		/// Creates a root identifier to the
		/// reference a root collection.
		/// </summary>
		/// <param name="x_name">
		/// The name of the collection.
		/// </param>
		public RootIdentifier(string x_name)
		{
			// A null name is rejected here so that the hash code and equality can use it without
			// checks; an empty name is accepted.
			if (x_name == null)
			{
				throw new ArgumentNullException(SR.RootIdentifier_CtorArgsNameNull);
			}

			m_name = x_name;
		}

		/// <summary>
		/// The name of the collection being referenced.
		/// </summary>
		public string Name
		{
			get { return m_name; }
		}

		/// <summary>
		/// Always returns null. This way we disallow implicitly
		/// mixing collections from different applications.
		/// </summary>
		public VALApplication Application
		{
			// Because this is always null, the Application check in Equals never separates two
			// root identifiers, and the name alone decides.
			get { return null; }
		}

		#region Notification of changed properties for observers

		/// <summary>
		/// This event is raised on any change to this identifier's properties (i.e. name and enclosing).
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the property changed handlers associated with this identifier.
		/// </summary>
		/// <param name="x_e">
		/// An <see cref="PropertyChangedEventArgs"/> that contains the property name as well as flags
		/// indicating whether the index has changed.
		/// </param>
		protected virtual void onPropertyChanged(PropertyChangedEventArgs x_e)
		{
			// The handler is copied into a local first, so a listener unsubscribing on another
			// thread between the check and the call cannot leave a null delegate to invoke.
			PropertyChangedEventHandler pred = PropertyChanged;
			if (pred != null)
			{
				pred(this, x_e);
			}
		}

		#endregion

		#region Equality comparisons and getting the hashcode

		/// <summary>
		/// Determines whether a given object is another identifier of this type that
		/// is equal to this one.
		/// </summary>
		/// <param name="x_obj">object to compare to</param>
		/// <returns>true if both identifiers are equal</returns>
		public override bool Equals(object x_obj)
		{
			return Equals(x_obj as RootIdentifier);
		}

		/// <summary>
		/// Gets the hash code for this identifier.
		/// </summary>
		/// <returns>hash code</returns>
		public override int GetHashCode()
		{
			// The hash uses only the name, matching the typed Equals, which compares names when
			// both Applications are null.
			return m_name.GetHashCode();
		}

		/// <summary>
		/// Determines whether a given instance of this class is another identifier of
		/// this type that is equal to this one.
		/// </summary>
		/// <param name="x_other">identifier to compare to</param>
		/// <returns>true if both identifiers are equal</returns>
		public bool Equals(RootIdentifier x_other)
		{
			// Name comparison is ordinal and case-sensitive, so "A" and "a" are different
			// identifiers.
			return ReferenceEquals(this, x_other) || ((x_other != null) && (Name == x_other.Name) && object.Equals(Application, x_other.Application));
		}

		#endregion

		/// <summary>
		/// Callback interface to accept a visitor.
		/// </summary>
		/// <param name="visitor">The visitor that wants to visit us.</param>
		public void Accept(IIdentifierVisitor visitor)
		{
			if (visitor == null)
			{
				throw new ArgumentNullException(SR.IIdentifier_Accept_Visitor);
			}

			visitor.Visit(this);
		}
	}
}
