using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Security.Permissions;
using System.Xml.Linq;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>
	/// Describes the root interface that allows to build hierachical structures.
	/// </summary>
	[Serializable]
	[DebuggerDisplay(@"Name = {Identifier.Name}, Type = {type.name}, FieldsCount = {fields.Count}, Father = {Father.Identifier.Name}")]
	public abstract class Child: SystemStruct
	{
		#region Properties

		/// <summary>
		/// The live parent link. m_fatherId holds a father name read from XML while no father
		/// object is attached yet.
		/// </summary>
		private Father m_father;
		private string m_fatherId;

		/// <summary>
		/// Gets or sets the father of the child.
		/// </summary>
		[SuppressMessage(@"Microsoft.Design", @"CA1062:Validate arguments of public methods", Justification = @"Follow property check")]
		public Father Father
		{
			get
			{
				return m_father;
			}

			internal set
			{
				// Nothing happens only when the father object and the reported id both already
				// match. A child with a pending loaded id and no father therefore still goes
				// through setFather when assigned null, which clears the id and raises the event.
				if ((Father == value) && (FatherId == (value != null ? value.Identifier.Name : string.Empty)))
				{
					return;
				}

				// Raises FatherChangedEventArgs, unlike the constructors, which pass false.
				setFather(value, true);
			}
		}

		/// <summary>
		/// Gets the Id of the father of the child.
		/// </summary>
		/// <value>The Id of the father or <see cref="string.Empty"/> if no father.</value>
		internal string FatherId
		{
			get
			{
				var fatherId = m_fatherId;

				// An attached father's current name wins over the stored id, so a renamed father
				// is saved under its new name. The stored id only matters while no father is
				// attached.
				if (Father != null)
				{
					fatherId = Father.Identifier.Name;
				}

				return fatherId;
			}
		}
		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="Child"/> class.
		/// </summary>
		/// <param name="father">The father.</param>
		/// <param name="type">The system structure type.</param>
		protected Child(Father father, GeometricType type)
			: base(type)
		{
			// No property-changed event is raised while the object is being constructed.
			setFather(father, false);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Child"/> class.
		/// </summary>
		/// <param name="father">The father.</param>
		/// <param name="value">The value.</param>
		protected Child(Father father, Child value)
			: base(value)
		{
			setFather(father, false);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Child"/> class.
		/// </summary>
		/// <param name="value">The value.</param>
		protected Child(Child value)
			: base(value)
		{
			// A copy made without a father starts detached and with no pending father id.
			m_fatherId = string.Empty;
		}

		#endregion

		#region Overridden methods

		/// <summary>
		/// Dispose of the object.
		/// </summary>
		/// <param name="disposing"><see langword="true"/> to releases both managed and unmanaged resources; <see langword="false"/> to releases only unmanaged resources.</param>
		/// <seealso cref="Dispose(bool)"/>
		/// <seealso cref="Destroy"/>
		/// <seealso cref="DestroyCore"/>
		/// <seealso cref="OnDestroying"/>
		/// <seealso cref="OnDestroyed"/>
		[SuppressMessage(@"Microsoft.Design", @"CA1063:ImplementIDisposableCorrectly", Justification = @"Base type not designed for deriving")]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				removeFather();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Accepts the specified visitor.
		/// </summary>
		/// <param name="visitor">The visitor.</param>
		public abstract void Accept(IChildVisitor visitor);

		/// <summary>
		/// Determines whether [is a relation available] [the specified father].
		/// </summary>
		/// <param name="father">The father.</param>
		/// <returns><see langword="true"/> if a relation is available; otherwise, <see langword="false"/>.</returns>
		public bool AcceptFather(Father father)
		{
			// Checks without changing any state: the type pairing, the absence of a cycle and
			// library visibility. A null father passes the type and cycle checks.
			var value = true;

			if (father != null)
			{
				value = ((GeometricType)Type).AcceptFather(father.Type as GeometricType);
			}

			// The cycle walk is told not to throw, so a cycle gives false here instead of
			// RecursiveRelationException.
			value &= !containsChild(father, this, false);

			var identifier = Identifier as ValueIdentifier;
			if (identifier != null)
			{
				value &= containsData(father, identifier.baseIdentifier);
			}
			else
			{
				// A child whose identifier is not a ValueIdentifier can never accept a father,
				// whatever the other checks said.
				value = false;
			}

			return value;
		}

		/// <summary>
		/// Contains the data.
		/// </summary>
		/// <param name="f">The f.</param>
		/// <param name="c">The c.</param>
		/// <returns></returns>
		private static bool containsData(Father f, CollectionIdentifier c)
		{
			// A null or root father, or one in the same application, always passes. Otherwise the
			// father's data must be contained in a library of the child's application whose
			// application is the father's; with no such library the result is false.
			if (f != null && !(f.Identifier is RootIdentifier))
			{
				var fi = (ValueIdentifier)f.Identifier;
				if (fi.Application != c.Application)
				{
					var l = c.Application.libraries.FirstOrDefault(a => a.application == fi.Application);
					return l != null ? l.ContainsData(fi.data.name) : false;
				}
			}

			return true;
		}

		/// <summary>
		/// Loads the object data.
		/// </summary>
		/// <param name="context">The deserialization context that contains source and other contextual information.</param>
		/// <exception cref="ArgumentNullException"><paramref name="context"/> is <see langword="null"/>.</exception>
		/// <exception cref="NotSupportedException"><paramref name="context"/> reason is not supported.</exception>
		/// <exception cref="RoboticsException">Operation failed or <paramref name="context"/> format is invalid.</exception>
		protected override void Load(DataDeserializationContext context)
		{
			if (context == null)
			{
				throw new ArgumentNullException(Zenrolia.Robotics.UserMessages.GetMessage(56492));
			}

			// Cleared first, so a missing element or attribute loads as "no father".
			m_fatherId = string.Empty;

			switch (context.format)
			{
				case DataFormat.DATA_V0:
					{
						var contextv0 = (DataDeserializationContextV0)context;

						// In DATA_V0 the father is stored as a sibling element of the current one,
						// named by the context for this type. With no parent element there is
						// nothing to read.
						var fatherContext = contextv0.current.Parent == null ? null : contextv0.current.Parent.Element(contextv0.context.getFatherName((GeometricType)Type));
						if (fatherContext != null)
						{
							ValueHelper.loadIdentifier(new DataDeserializationContextV0(contextv0, fatherContext), lx.com(24244), lx.com(24242), lx.com(24233), out m_fatherId);
						}
					}

					break;

				case DataFormat.DATA_V2:
					{
						// In DATA_V2 the father name is an attribute of the current element.
						var attribute = ((DataDeserializationContextV2)context).current.Attribute(UserMessages.GetMessage(51027));
						if (attribute != null)
						{
							m_fatherId = attribute.Value;
						}
					}

					break;

				default:
					throw new RoboticsException(Zenrolia.Robotics.UserMessages.GetMessage(43210));
			}
		}

		/// <summary>
		/// set the father
		/// </summary>
		/// <param name="father">The father.</param>
		/// <param name="xEvent">Set to <see langword="true"/> if event must be raised.</param>
		/// <exception cref="NotSupportedException">Type of value is not supported.</exception>
		private void setFather(Father father, bool xEvent)
		{
			// Captured before anything changes, so the event reports the previous father and id.
			var xOldFather = m_father;
			var xOldFatherId = FatherId;

			// Both checks run before removeFather, so a rejected father leaves the existing link
			// untouched.
			if ((father != null) && !((GeometricType)Type).AcceptFather(father.Type as GeometricType))
			{
				throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, UserMessages.GetMessage(59628), Environment.NewLine, Type.Name, father.Type.Name));
			}

			// Walks up from the new father. Finding this child means the father is this child or
			// one of its descendants, and RecursiveRelationException is thrown.
			containsChild(father, this, true);

			removeFather();

			m_father = father;

			if (m_father != null)
			{
				// Both sides are kept in step: the father lists this child, and this child listens
				// for the father being renamed.
				m_father.ChildrenCore.Add(this);
				m_father.Identifier.PropertyChanged += fatherIdentifierChanged;
			}

			// Once a real link exists, a loaded pending id no longer applies.
			m_fatherId = string.Empty;

			if (xEvent)
			{
				OnPropertyChanged(new FatherChangedEventArgs(xOldFather, xOldFatherId));
			}
		}

		/// <summary>
		/// Removes the father.
		/// </summary>
		private void removeFather()
		{
			if (m_father != null)
			{
				// Unsubscribing stops the old father's identifier from calling back into a
				// detached child.
				m_father.ChildrenCore.Remove(this);
				m_father.Identifier.PropertyChanged -= fatherIdentifierChanged;
				m_father = null;
			}
		}

		/// <summary>
		/// Fathers the identifier changed.
		/// </summary>
		/// <param name="sender">The source.</param>
		/// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void fatherIdentifierChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only a change of the father's name, as its identifier raises it, marks the child
			// modified. Saving writes the father's name, so the saved data is now out of date.
			if (e.PropertyName == nameof(IIdentifier.Name))
			{
				IsModified = true;
			}
		}

		/// <summary>
		/// Determines whether the [is father] [the specified f].
		/// </summary>
		/// <param name="f">The f.</param>
		/// <param name="c">The c.</param>
		/// <param name="throwException">Set to <see langword="true"/> to raise an exception.</param>
		/// <returns><see langword="true"/> if [is father] [the specified f]; otherwise, <see langword="false"/>.</returns>
		/// <exception cref="RecursiveRelationException">Specified child is already a child of f.</exception>
		private static bool containsChild(Child f, Child c, bool throwException)
		{
			if (f == null)
			{
				return false;
			}

			// Reference equality; the walk goes up the father chain, one call per level.
			if (f == c)
			{
				if (throwException)
				{
					throw new RecursiveRelationException();
				}

				return true;
			}

			// Terminates because setFather refuses any link that would close a cycle.
			return containsChild(f.Father, c, throwException);
		}

		/// <summary>
		/// Saves the object to the specified data serialization context.
		/// </summary>
		/// <param name="context">The data serialization context.</param>
		/// <exception cref="ArgumentNullException"><paramref name="context"/> is <see langword="null"/>.</exception>
		/// <exception cref="NotSupportedException"> <paramref name="context"/> reason is not supported.</exception>
		/// <exception cref="RoboticsException"> <paramref name="context"/> format is not supported.</exception>
		public override void Save(DataSerializationContext context)
		{
			if (context == null)
			{
				throw new ArgumentNullException(Zenrolia.Robotics.UserMessages.GetMessage(39666));
			}

			switch (context.reason)
			{
				case DataSerializationReason.SAVE:
				case DataSerializationReason.TRANSFORM:
					switch (context.format)
					{
						// DATA_V0 writes nothing for the father at this point.
						case DataFormat.DATA_V0:
							break;

						case DataFormat.DATA_V2:
							// Writes the attached father's current name, or the pending loaded id
							// when no father is attached.
							((DataSerializationContextV2)context).current.AddAttribute(UserMessages.GetMessage(51027), FatherId, true);
							break;

						default:
							throw new RoboticsException(Zenrolia.Robotics.UserMessages.GetMessage(44677));
					}

					break;

				default:
					throw new RoboticsException(Zenrolia.Robotics.UserMessages.GetMessage(19996));
			}

			// The father attribute is written before the base fields are saved.
			base.Save(context);
		}

		/// <summary>
		/// Accepts the specified visitor.
		/// </summary>
		/// <param name="visitor">The visitor.</param>
		/// <exception cref="ArgumentNullException"><paramref name="visitor"/> is <see langword="null"/>.</exception>
		public override void Accept(IValueVisitor visitor)
		{
			visitor.Visit(this);
		}

		/// <summary>
		/// Accepts the specified visitor.
		/// </summary>
		/// <param name="visitor">The visitor.</param>
		/// <exception cref="ArgumentNullException"><paramref name="visitor" /> is <see langword="null" />.</exception>
		public override void Accept(ISystemStructVisitor visitor)
		{
			visitor.Visit(this);
		}

		/// <summary>
		/// Actions to perform when the value has been destroyed.
		/// </summary>
		protected override void OnDestroyed()
		{
			// Only removes this child from the father's list; m_father and the rename subscription
			// are released by Dispose.
			if (Father != null)
			{
				Father.ChildrenCore.Remove(this);
			}

			base.OnDestroyed();
		}

		#endregion
	}
}
