namespace Zenrolia.Robotics.Language
{
	using Zenrolia.Collections;
	using Zenrolia.ComponentModel;
	using Zenrolia.Language;
	using Zenrolia.Robotics.Collections;
	using Zenrolia.Robotics.Language.Serialization;
	using Zenrolia.Robotics.Language.Types;
	using Zenrolia.Robotics.Language.Values;
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Linq;
	/// <summary>Represents the native structure type.</summary>
	[Serializable]
	public sealed class VALStructure : Value
	{
		private FieldCollection m_fields;
		private int m_nbFieldsModified;

		/// <summary>Initializes a new instance of the <see cref="VALStructure"/> class.</summary>
		/// <param name="x_declaration">The type declaration.</param>
		/// <exception cref="ArgumentNullException"><paramref name="x_declaration"/> is null.</exception>
		/// <remarks>
		/// Fields are constructed using the default value for their type.
		/// </remarks>
		internal VALStructure(StructType x_declaration)
			: base(x_declaration)
		{
			if (x_declaration == null)
				throw new ArgumentNullException("x_declaration");

			// Each declared field starts from its type's default value, in declaration order.
			var fields = from field in x_declaration.fields select typeCore.createField(field);

			initialize(x_declaration, fields);
		}

		/// <summary>Initializes a new instance of the <see cref="VALStructure"/> class.</summary>
		/// <param name="x_declaration">The type declaration.</param>
		/// <param name="x_values">The field initializers.</param>
		/// <exception cref="ArgumentNullException"><paramref name="x_declaration"/> or <paramref name="x_values"/> is null.</exception>
		/// <exception cref="ArgumentException">The field definitions does not match the structure definition.</exception>
		/// <remarks>
		/// Fields not exist within <paramref name="x_values"/> are constructed using
		/// the default value for their type.
		/// </remarks>
		internal VALStructure(StructType x_declaration, IDictionary<string, Collection> x_values)
			: base(x_declaration)
		{
			if (x_declaration == null)
				throw new ArgumentNullException("x_declaration");
			else if (x_values == null)
				throw new ArgumentNullException("x_values");

			// An ArgumentException from building any single field is rewrapped, so the caller sees
			// the structure type's name with the field error as the inner exception.
			try
			{
				var fields = resolveValues(x_declaration, x_values);
				initialize(x_declaration, fields);
			}
			catch (ArgumentException ex)
			{
				throw new ArgumentException("One or more fields are not compatible with the structure type '" + x_declaration.Name + "'.", ex);
			}
		}

		/// <summary>Initializes a new instance of the <see cref="VALStructure"/> class.</summary>
		/// <param name="x_value">The underlaying native value from which fields will be taken.</param>
		internal VALStructure(VALStructure x_value)
			: base(x_value.Type)
		{
			// Fields are cloned, so the copy shares no field instances with the source.
			var fields = from field in x_value.fields
						 select field.Clone();

			initialize((StructType)x_value.Type, fields);
		}

		/// <inheritdoc/>
		protected override void Dispose(bool x_disposing)
		{
			if (x_disposing)
			{

				// Handlers are detached before the fields are disposed, so disposal cannot raise
				// events back into this instance.
				var typeCore = (StructType)Type;

				typeCore.fields.itemChanged -= onItemChanged;
				typeCore.fields.CollectionChanged -= onCollectionChanged;

				// Detached before the loop so that no later collection change on m_fields adjusts
				// the modified count.
				m_fields.CollectionChanged -= resetNbFieldsModified;

				foreach (var field in m_fields)
				{
					// The content handler comes off before the collection is disposed.
					field.collection.PropertyChanged -= onFieldContentChanged;
					field.collection.Dispose();
					field.Dispose();
				}
			}
			base.Dispose(x_disposing);
		}

		/// <inheritdoc/>
		protected override void OnDestroyed()
		{
			foreach (var field in m_fields)
				field.collection.Destroy();

			base.OnDestroyed();
		}

		/// <summary>
		/// Builds the field list in two passes. Supplied values come first, in dictionary order,
		/// and declared fields without a supplied value follow with their defaults. A key the type
		/// does not declare still yields a field, typed from its own value. A declared name whose
		/// value is an UnresolvedCollection gets an unresolved field under that name.
		/// </summary>
		private static List<Field> resolveValues(StructType xType, IDictionary<string, Collection> x_values)
		{
			var fields = new List<Field>();

			foreach (var value in x_values)
			{
				if (!xType.fields.Contains(value.Key))
					fields.Add(xType.createField(new UnresolvedTypeField(value.Key, value.Value.type), value.Value));
				else
				{
					TypeField stuctTypeField = xType.fields[value.Key];
					if (value.Value is UnresolvedCollection)
					{
						var field = new UnresolvedTypeField(stuctTypeField.name, value.Value.type);
						fields.Add(field.createField(value.Value));
					}
					else
						fields.Add(stuctTypeField.createField(value.Value));
				}
			}
			// ContainsKey is checked on the supplied dictionary, so a declared field that was
			// supplied is never added twice.
			var defaultFields = from typeField in xType.fields
								where !x_values.ContainsKey(typeField.name)
								select xType.createField(typeField);

			fields.AddRange(defaultFields);

			return fields;
		}

		/// <inheritdoc/>
		protected override void Load(DataDeserializationContext x_context)
		{
		}

		/// <summary>
		/// Counts fields whose collection reports modified. IsModified is raised on the step to 1
		/// and cleared only on the step back to 0. Values above 1 leave it unchanged.
		/// </summary>
		private int nbFieldsModified
		{
			get
			{
				return m_nbFieldsModified;
			}
			set
			{
				m_nbFieldsModified = value;

				if (m_nbFieldsModified == 1)
					IsModified = true;
				else if (m_nbFieldsModified == 0)
					IsModified = false;

				// The value is stored and IsModified updated before this check, so a negative
				// count is already in place when the exception is thrown.
				if (m_nbFieldsModified < 0)
					throw new RoboticsException(ErrorCode.NEGATIVE_VALUE);
			}
		}

		/// <summary>
		/// Returns the collection of fields.
		/// </summary>
		public FieldCollection fields
		{
			get { return m_fields; }
		}

		private StructType typeCore
		{
			get { return (StructType)Type; }
		}

		private void initialize(StructType type, IEnumerable<Field> fields)
		{
			m_fields = new FieldCollection(this);

			foreach (var field in fields)
			{
				initializeField(field);
			}

			// Subscribed only after the initial fields are added, so populating the structure
			// neither changes the count nor sets IsModified.
			m_fields.CollectionChanged += resetNbFieldsModified;
			// The structure follows later edits to its type: field additions, removals, resets and
			// per-field changes.
			type.fields.itemChanged += onItemChanged;
			type.fields.CollectionChanged += onCollectionChanged;
		}

		private void initializeField(Field x_field)
		{
			x_field.collection.PropertyChanged += onFieldContentChanged;
			m_fields.Add(x_field);
		}

		private void removeField(TypeField x_field)
		{
			var field = m_fields[x_field.name];
			field.collection.PropertyChanged -= onFieldContentChanged;
			m_fields.Remove(field);
			field.collection.Dispose();
			field.Dispose();
		}

		/// <summary>
		/// Keeps nbFieldsModified in step with membership. Only added or removed fields that are
		/// already modified shift the count. Example: replacing one modified field with one
		/// unmodified field gives 0 - 1 = -1. Any membership change except a move marks the
		/// structure modified.
		/// </summary>
		private void resetNbFieldsModified(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					var addedCount = e.NewItems.Cast<Field>().Where(v => v.collection.modified).Count();
					nbFieldsModified += addedCount;
					IsModified = true;
					break;

				case NotifyCollectionChangedAction.Remove:
					var removedCount = e.OldItems.Cast<Field>().Where(v => v.collection.modified).Count();
					nbFieldsModified -= removedCount;
					IsModified = true;
					break;

				case NotifyCollectionChangedAction.Replace:

					var nbFieldModifiedAdded = e.NewItems.Cast<Field>().Where(v => v.collection.modified).Count();
					var nbFieldModifiedRemoved = e.OldItems.Cast<Field>().Where(v => v.collection.modified).Count();
					nbFieldsModified += nbFieldModifiedAdded - nbFieldModifiedRemoved;
					IsModified = true;
					break;

				case NotifyCollectionChangedAction.Reset:

					// A reset recounts from scratch instead of adjusting the count.
					nbFieldsModified = m_fields.Where(v => v.collection.modified).Count();
					IsModified = true;
					break;
				case NotifyCollectionChangedAction.Move:
					break;
				default:
					break;
			}
		}

		private void onFieldContentChanged(object sender, PropertyChangedEventArgs e)
		{
			var field = (Collection)sender;

			// Only a change of the modified property counts. Every other property change on a
			// field's collection is ignored.
			bool isNotInitializedEvent = e.PropertyName == PropertyHelper.ExtractPropertyName(() => field.modified);

			if (isNotInitializedEvent)
			{
				if (field.modified)
					nbFieldsModified += 1;
				else
					nbFieldsModified -= 1;
			}
		}

		private void onItemChanged(object sender, NotifyCollectionItemChangedEventArgs e)
		{
			var field = (TypeField)e.item;

			string propertyName = e.PropertyName;

			if (propertyName != null)
			{
				if (propertyName == "access")
				{
					// The structure's field is added when it becomes PUBLIC and
					// removed otherwise.
					if (field.access == Access.PUBLIC)
					{
						if (!fields.Contains(field.name))
							initializeField(typeCore.createField(field));
					}
					else if (fields.Contains(field.name))
						removeField(field);
				}
				else if (propertyName == "value")
				{
					IsModified = true;
				}

			}

		}

		private void onCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:

					var newItem = (TypeField)e.NewItems[0];

					// A field with this name already exists, for example one built from a supplied
					// value, so it is not created again.
					if (fields.Contains(newItem.name))
						return;

					initializeField(typeCore.createField(newItem));
					break;

				case NotifyCollectionChangedAction.Remove:

					var oldItem = (TypeField)e.OldItems[0];

					removeField(oldItem);

					break;

				case NotifyCollectionChangedAction.Reset:

					var typeFields = (TypeFieldCollection)sender;

					// Handlers are detached first, so the cleared fields can no longer change the
					// count.
					foreach (var field in m_fields)
						field.collection.PropertyChanged -= onFieldContentChanged;

					// Clearing raises a Reset, which recounts over an empty list and sets the
					// count to 0 before the fields are rebuilt from the type.
					m_fields.Clear();

					foreach (var typeField in typeFields)
						initializeField(typeCore.createField(typeField));
					break;

				case NotifyCollectionChangedAction.Move:
					break;

				default:
					break;
			}
		}


		/// <inheritdoc/>
		public override void Save(DataSerializationContext x_context)
		{
			if (x_context == null)
				throw new ArgumentNullException("context");

			// Saving is accepted only for program creation or validation. Any other reason throws.
			switch (x_context.reason)
			{
				case DataSerializationReason.PROGRAM_CREATION:
				case DataSerializationReason.PROGRAM_VALIDATION:

					switch (x_context.format)
					{
						case DataFormat.VAL3:
							throw new RoboticsException(ErrorCode.NOT_YET_IMPLEMENTED);

						case DataFormat.DATA_V2:

							var databinaryContext = (DataSerializationContextV2)x_context;

							// Each field is written under its own element named after the field.
							// The base save runs only after all fields are written.
							foreach (var field in fields)
							{
								var xelement = new System.Xml.Linq.XElement(DataNodeNames.dataNodeFieldValue, new System.Xml.Linq.XAttribute(DataAttributeNames.attributeFieldName, field.name));
								field.collection.save(new DataSerializationContextV2(databinaryContext, xelement, true));
							}
							break;

						default:
							throw new RoboticsException(ErrorCode.INVALID_PARAMETER);
					}
					break;

				default:
					throw new RoboticsException(ErrorCode.INVALID_PARAMETER);
			}
			base.Save(x_context);
		}

		/// <inheritdoc/>
		public override void Accept(IValueVisitor x_visitor)
		{
			x_visitor.Visit(this);
		}

		/// <inheritdoc/>
		public override Value Clone()
		{
			return new VALStructure(this);
		}
	}
}
