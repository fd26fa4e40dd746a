using Zenrolia.Collections;
using Zenrolia.ComponentModel;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>
	/// Represents a struct, found in <c>types *</c> construct of the table of constants.
	/// </summary>
	/// <seealso cref="Value" />
	[Serializable]
	[DebuggerDisplay("Name = {Identifier.Name}, Type = {type.Name}, FieldsCount = {fields.Count}")]
	public abstract class SystemStruct : Value
	{
		/// <summary>
		/// Fields of this structure.
		/// </summary>
		private SystemFieldCollection m_fields;

		/// <summary>
		/// Backing field for <see cref="fields"/>.
		/// </summary>
		private ReadOnlyObservableKeyedCollection<string, SystemField> m_roFields;

		/// <summary>
		/// Number of modified <see cref="fields"/>.
		/// </summary>
		private int m_nbFieldsModified;

		#region Ctor


		/// <summary>
		/// Default constructor, set fields to their default values.
		/// </summary>
		/// <param name="type">The type.</param>
		protected SystemStruct(SystemStructType type) : base(type)
		{
			// Passing an empty dictionary makes every field take its type's default value.
			OnDefaultInitializing();
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="structure">The structure.</param>
		protected SystemStruct(SystemStruct structure) : base(structure.Type)
		{
			// The source's field values are cloned, so the copy never shares Value instances with
			// the source.
			OnCopyInitializing(structure);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SystemStruct"/> class.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="values">The values.</param>
		protected SystemStruct(SystemStructType type, IDictionary<string, Value> values) : base(type)
		{
			InitializeFromDictionary(values);
		}

		#endregion

		#region Internal

		/// <inheritdoc />
		protected override void Dispose(bool xDisposing)
		{
			if (xDisposing)
			{
				// Detaches the handlers added during initialization so field values do not keep
				// this structure alive.
				foreach (var field in m_fields)
					field.value.PropertyChanged -= OnFieldValuePropertyChanged;
			}

			base.Dispose(xDisposing);
		}

		/// <summary>
		/// Informs when a property value changes.
		/// </summary>
		/// <param name="sender">The source of the <see cref="INotifyPropertyChanged.PropertyChanged" /> event, must be a <see cref="Value" /> type.</param>
		/// <param name="e">A <see cref="PropertyChangedEventArgs" /> that contains the event data.</param>
		private void OnFieldValuePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only Value senders are expected; every subscription made here is on a field value.
			var fieldValue = (Value)sender;

			// The counter assumes each field raises IsModified only when its value really flips; a
			// repeated notification would skew the count.
			if (e.PropertyName == PropertyHelper.ExtractPropertyName(() => fieldValue.IsModified))
			{
				if (fieldValue.IsModified)
					++m_nbFieldsModified;
				else
					--m_nbFieldsModified;

				// A negative count means an unmatched false notification was received, so it is
				// treated as an error instead of being clamped.
				if (m_nbFieldsModified < 0)
					throw new RoboticsException("The number of fields flagged as modified can not be negative.");

				// The structure counts as modified while at least one field is; example: two
				// fields set to modified and then one cleared leaves a count of 1, so it stays
				// modified.
				if (m_nbFieldsModified > 0)
					IsModified = true;
				else
					IsModified = false;
			}
		}

		/// <summary>
		/// Called when default initializing.
		/// Construct and initialize with the default value.
		/// </summary>
		private void OnDefaultInitializing()
		{
			var defaultValue = new Dictionary<string, Value>();
			InitializeFromDictionary(defaultValue);
		}

		/// <summary>
		/// Called when copy initializing.
		/// This constructor copy the <paramref name="structure" /> value.
		/// </summary>
		/// <param name="structure">The source structure.</param>
		private void OnCopyInitializing(SystemStruct structure)
		{
			// ToDictionary throws on duplicate field names.
			var structProperties = structure.fields.ToDictionary(field => field.name, field => field.value);
			InitializeFromDictionary(structProperties);
		}

		/// <summary>
		/// Constructs this structure with a available values for each fields.
		/// </summary>
		/// <param name="values">A <see cref="IDictionary{TKey, TValue}"/> from values.</param>
		private void InitializeFromDictionary(IDictionary<string, Value> values)
		{
			// Both collections are rebuilt, so calling this again discards earlier fields without
			// detaching their handlers.
			m_fields = new SystemFieldCollection(this);
			m_roFields = new ReadOnlyObservableKeyedCollection<string, SystemField>(m_fields);

			// Fields are added in the order declared by the type; entries in values that are not
			// in the type are ignored.
			foreach (var field in ((SystemStructType)Type).Fields)
			{
				// If the structure is initialized from a dictionary, and the dictionary contains the current field,
				// we copy the value, otherwise, we instantiate the field value with the type.

				Value value;
				if (values.ContainsKey(field.Name))
				{
					// The source value is cloned so the new structure owns its own instance.
					var fieldValue = values[field.Name].Clone();
					// Types are compared by reference; a value of any other type is rejected
					// rather than converted.
					if (fieldValue.Type == field.Type)
						value = fieldValue;
					else
						throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, @"Not allowed to copy field {0}.{1}:{2} as {3}.", Type.Name, field.Name, fieldValue.Type.Name, field.Type.Name));
				}
				else
					value = field.Type.CreateValue();

				// We create a new entry for the field
				var systemField = new SystemField(field.Name, value);

				// And we monitor the modification on the field value
				systemField.value.PropertyChanged += OnFieldValuePropertyChanged;

				// We add the new field
				m_fields.Add(systemField);
			}
		}

		/// <summary>
		/// Recursively changes the IsModified state of the specified structure and all its child to false.
		/// </summary>
		/// <param name="value">The value to change its IsModified state and all its childs.</param>
		private void ClearIsModified(Value value)
		{
			// Nested structures are cleared depth first; each field's own IsModified change also
			// updates this structure's counter through its handler.
			value.IsModified = false;

			var structure = value as SystemStruct;
			if (structure != null)
			{
				foreach (var field in structure.fields)
					ClearIsModified(field.value);
			}
		}
		
		#endregion

		#region FieldCollection

		/// <summary>
		/// Addition of a collection in which keys are values of <see cref="SystemField.name"/> property.
		/// </summary>
		[Serializable]
		private class SystemFieldCollection : ObservableKeyedCollection<string, SystemField>
		{
			/// <summary>
			/// The containing <see cref="SystemStruct"/>.
			/// </summary>
			private readonly SystemStruct m_struct;

			/// <summary>
			/// Initializes a new instance of the <see cref="SystemFieldCollection"/> class.
			/// </summary>
			/// <param name="structure">The containing structure.</param>
			/// <exception cref="ArgumentNullException">Thrown when <paramref name="structure" /> is null.</exception>
			public SystemFieldCollection(SystemStruct structure)
			{
				if (structure == null)
					throw new ArgumentNullException(nameof(structure));

				m_struct = structure;
			}

			/// <summary>
			/// Derived classes can override this method to extract the key from an item.
			/// </summary>
			/// <param name="field">The item from which to extract the key.</param>
			/// <returns>
			/// The key for the specified item.
			/// </returns>
			protected override string GetKeyForItem(SystemField field)
			{
				// Field names are the keys, so two fields with the same name cannot coexist.
				return field.name;
			}

			/// <summary>
			/// Inserts an element into the collection at the specified index.
			/// </summary>
			/// <param name="index">The zero-based index at which <paramref name="item"/> should be inserted.</param>
			/// <param name="item">The object to insert.</param>
			/// <exception cref="InvalidOperationException" />
			/// <exception cref="ArgumentNullException"><paramref name="item"/> is null reference.</exception>
			/// <exception cref="ArgumentOutOfRangeException">The <paramref name="index"/> is less than 0.- or -<paramref name="index"/> is greater than <see cref="P:System.ComponentModel.BindingList`1.Count"/>.</exception>
			protected override void InsertItem(int index, SystemField item)
			{
				base.InsertItem(index, item);
				// The owner is set after the base insert, so a failed insert leaves the item
				// unowned.
				item.structure = m_struct;
			}

			/// <summary>
			/// Removes the element at the specified index of the collection.
			/// </summary>
			/// <param name="index">The zero-based index of the element to remove.</param>
			/// <exception cref="InvalidOperationException" />
			protected override void RemoveItem(int index)
			{
				// Ownership is cleared before removal, while the item can still be reached by
				// index.
				this[index].structure = null;
				base.RemoveItem(index);
			}

			/// <summary>
			/// Replaces the element at the specified index.
			/// </summary>
			/// <param name="index">The zero-based index of the element to replace.</param>
			/// <param name="item">The new value for the element at the specified index.</param>
			/// <exception cref="InvalidOperationException" />
			/// <exception cref="ArgumentNullException"><paramref name="item"/> is null reference.</exception>
			/// <exception cref="ArgumentOutOfRangeException">The <paramref name="index"/> is less than 0.- or -<paramref name="index"/> is greater than <see cref="P:System.ComponentModel.BindingList`1.Count"/>.</exception>
			protected override void SetItem(int index, SystemField item)
			{
				var oldItem = this[index];

				// The replaced field is released before the new one is attached, so only the field
				// in the collection points to this structure.
				oldItem.structure = null;
				base.SetItem(index, item);
				item.structure = m_struct;
			}

			/// <summary>
			/// Removes all elements from the collection.
			/// </summary>
			/// <exception cref="InvalidOperationException" />
			protected override void ClearItems()
			{
				// Ownership must be cleared before the base call empties the collection.
				foreach (var field in this)
					field.structure = null;

				base.ClearItems();
			}
		}
		#endregion

		#region Abstracts

		/// <summary>
		/// Fields of this struct.
		/// </summary>
		public ReadOnlyObservableKeyedCollection<string, SystemField> fields => m_roFields;

		/// <inheritdoc />
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "It is a public API and we should publish it's a known issue.")]
		internal override bool StopModified
		{
			get
			{
				return base.StopModified;
			}

			set
			{
				// The flag is pushed to every field, recursively through nested structures.
				base.StopModified = value;
				foreach (var @field in this.fields)
					@field.value.StopModified = value;
			}
		}

		#endregion

		/// <summary>
		/// Serializes this value in the specified context.
		/// </summary>
		/// <param name="context">The serialization context.</param>
		public override void Save(DataSerializationContext context)
		{
			if (context == null)
				throw new ArgumentNullException(nameof(context));

			// Only generation clears the modified flags; plain serialization leaves them
			// unchanged.
			if (context.reason == DataSerializationReason.GENERATION)
				ClearIsModified(this);
		}

		/// <summary>
		/// Applies the specified visitor to the current value as IValueVisitor.
		/// </summary>
		/// <param name="visitor">The visitor to apply to this value.</param>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "This visitor has already been validated, we can ensures that the parameter will not be null. ")]
		public override void Accept(IValueVisitor visitor)
		{
			// Dispatches to the Value overload of Visit; ISystemStructVisitor callers use the
			// abstract overload.
			visitor.Visit(this);
		}

		/// <summary>
		/// Accepts the specified visitor.
		/// </summary>
		/// <param name="visitor">The visitor.</param>
		/// <exception cref="ArgumentNullException">thrown if <paramref name="visitor"/> is null.</exception>
		public abstract void Accept(ISystemStructVisitor visitor);
	}
}
