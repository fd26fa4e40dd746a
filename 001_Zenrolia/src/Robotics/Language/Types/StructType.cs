/*
 * Describes a record type made of named fields. It builds its field collection on first use, sums
 * the field weights into a cached weight, and drops that cache whenever the collection changes.
 * Saved values are read from V2 XML one field element at a time. Each element is checked against
 * the declared field, and anything that does not match is kept as an unresolved value with a
 * logged error rather than thrown away. Equality and hashing use only the type name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;

using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Values;

using BaseCollections = Zenrolia.Collections;
using RoboticsCollections = Zenrolia.Robotics.Collections;
using System.Xml.Linq;
using System.Linq;

namespace Zenrolia.Robotics.Language.Types
{
	[Serializable]
	public class StructType : RoboticsType, INotifyPropertyChanged
	{
		#region Documentation Data Members

		/// <summary>
		/// Creates the field collection on first read, so callers always get a non-null collection
		/// that is already wired to the weight-reset handler.
		/// </summary>
		public BaseCollections.ObservableKeyedCollection<string, TypeField> fields 
		{
			get
			{
				while (m_fields == null)
				{ 
					m_fields = this.createFields();
				}	      
				return m_fields;
			}
		}

		#endregion

		#region Data Members

		/// Subfield definition
		private TypeFieldCollection m_fields;

		/// Weight of this type in memory.
		private Nullable<int> m_weight;

		/// Store the VALApplication containing this type
		private WeakReference m_refOwner;

		#endregion

		#region Public properties

		/// %Collection of subfield types.
		public BaseCollections.ObservableKeyedCollection<string, TypeField> fieldsCore 
		{
			// Returns the backing field as it stands, so it stays null until fields or Weight has
			// been read once.
			get { return m_fields; }
		}

		/// Estimated memory weight.
		public override int Weight
		{
			get { 
				if( !m_weight.HasValue )
				{
					// Sums the weights of the field types and caches the total until the
					// collection changes; for example, fields weighing 4 and 8 give 12.
					m_weight = fields.Sum( (@field) => @field.type.Weight );
				}
				return m_weight.Value;
			}
		}

		public VALApplication OwnerApplication
		{
			get
			{
				// Null when the type was built without an owner, and also once the weakly held
				// application has been collected.
				if ( m_refOwner != null ) return (VALApplication)m_refOwner.Target;
				else return null;
			}
		}

		#endregion

		#region Constructors

		public StructType( VALApplication ownerApplication, string name )
			: base( name, false )
		{
			// Held weakly, so this type does not keep its owning application alive.
			m_refOwner = new WeakReference( ownerApplication );
		}

		public StructType( string name )
			: base( name, false )
		{
		}

		#endregion

		#region Public and internal functions

		public override Value CreateValue()
		{
			return new VALStructure( this );
		}


		public override Value CreateValue( DataDeserializationContext x_context )
		{
			// Turns the saved field data into a name-to-collection map that becomes the new
			// structure's initial values.
			var values = deserialize( x_context );
			return new VALStructure( this, values );
		}

		public override void Accept( ITypeVisitor x_visitor )
		{
			x_visitor.Visit( this );
		}

		/// <summary>
		/// Handle revision management and version migration.
		/// It will deserialize a structure.
		/// </summary>
		/// <param name="x_context">Reading context.</param>
		/// <returns>Dictionnary&lt;string, Collection&gt; containing one entry per field.</returns>
		private Dictionary<string, RoboticsCollections.Collection> deserialize( DataDeserializationContext x_context )
		{
			if ( x_context == null ) throw new ArgumentNullException( "x_context" );

			var res = new Dictionary<string, RoboticsCollections.Collection>();
			switch ( x_context.format )
			{
				// V1 input reads nothing, so the structure is created with an empty value map.
				case DataFormat.DATA_V1:
					break;
				case DataFormat.DATA_V2:
					var ctx = (DataDeserializationContextV2)x_context;
					var owner = this;
					// Walks every serialized field element, in document order, under the
					// serialization namespace.
					foreach ( var i in ctx.current.Elements( XmlChunk.XMLNS_SERIALIZE + "field" ) )
					{
						var fieldname = i.ReadAttribute( "name" );
						var fieldtype = i.ReadAttribute( "type" );

						// A field name appearing twice in the XML makes Dictionary.Add throw an
						// ArgumentException, because every branch below adds under that name.
						if ( owner.fields.Contains( fieldname ) )
						{
							var field = owner.fields[ fieldname ];
							var fieldreftype = field.type;
							// Without an xsi:type marker the kind is told by the content: the
							// array writer puts a "dimension" attribute, the hashtable writer none.
							var dataref = i.ReadAttribute( XmlChunk.XMLNS_XSI + "type" ) ?? ( i.Attribute( "dimension" ) != null ? "array" : "hashtable" );
							// On a type-name mismatch, the declared field is replaced by an
							// unresolved one that carries the saved type, looked up or created in
							// the context.
							if ( fieldreftype.Name != fieldtype )
							{
								var message = TranslationManager.Translate( "Field {0} has type {1} instead of {2} in structure {3}.", (string)fieldname, (string)fieldtype, fieldreftype.Name, Name );
								Zenrolia.Logger.LoggerHelper.log( Zenrolia.Logger.SeverityType.ERROR, message );
								field = new UnresolvedTypeField( fieldname, resolveType( x_context, fieldtype ) );
							}

							// Values are read normally only when the kind ("array" or "hashtable")
							// agrees with the kind of field; every other combination falls through
							// to the unresolved branch.
							if ( dataref == "array" && field is ArrayTypeField )
							{
								res.Add( field.name, field.type.CreateArray( new DataDeserializationContextV2( ctx, i ) ) );
							}
							else if ( dataref == "hashtable" && field is HashtableTypeField )
							{
								res.Add( field.name, field.type.CreateHashtable( new DataDeserializationContextV2( ctx, i ) ) );
							}
							else
							{
								var message = TranslationManager.Translate( "Field {0} has data {1} not matching {2} in structure {3}.", (string)fieldname, (string)dataref, field.ToString(), Name );
								Zenrolia.Logger.LoggerHelper.log( Zenrolia.Logger.SeverityType.ERROR, message );
								// The fallback keeps the current field type, which is the saved
								// type resolved above when the type names differed.
								field = new UnresolvedTypeField( fieldname, field.type );
								res.Add( field.name, field.type.CreateUnresolved( new DataDeserializationContextV2( ctx, i ) ) );
							}
						}
						else
						{
							var message = TranslationManager.Translate( "Field {0} does not exist in structure {1}.", (string)fieldname, Name );
							Zenrolia.Logger.LoggerHelper.log( Zenrolia.Logger.SeverityType.ERROR, message );
							// An unknown field is still read, as an unresolved value, so its saved
							// data is carried along instead of dropped.
							var field = new UnresolvedTypeField( fieldname, resolveType( x_context, fieldtype ) );
							res.Add( fieldname, field.type.CreateUnresolved( new DataDeserializationContextV2( ctx, i ) ) );
						}

					}
					break;
				default:
					throw new RoboticsException( "Unknown serialization format" );
			}
			return res;
		}

		/// <summary>
		/// Search type named x_name in x_context.
		/// </summary>
		/// <param name="x_context">Searching context.</param>
		/// <param name="x_name">Type name.</param>
		/// <returns>Type if present in context, UnresolvedType otherwise.</returns>
		static private RoboticsType resolveType( DataDeserializationContext x_context, string x_name )
		{
			// Prefers the application's type table and uses the context's own table only when no
			// application is set.
			var types = x_context.application != null ? x_context.application.types : x_context.types;
			RoboticsType res;
			if ( types.Contains( x_name ) )
			{
				res = types[x_name];
			}
			else
			{
				// The placeholder is added to the table, so later lookups of the same name return
				// this same instance.
				res = new UnresolvedType( x_name );
				types.Add( res );
			}
			return res;
		}

		/// <summary>
		/// Create a field for the type.
		/// </summary>
		/// <param name = "x_field">Field descrption.</param>
		/// <returns>Newly created field.</returns>
		public virtual Field createField( TypeField x_field )
		{
			// Delegates to the field description; subclasses may override to build fields
			// differently.
			return x_field.createField();
		}


		/// <summary>
		/// Create a field for the type on a already existing collection.
		/// </summary>
		/// <param name = "x_field">Field descrption.</param>
		/// <param name = "x_values">Already existing collection.</param>
		/// <returns>Newly created field holding existing value.</returns>
		public virtual Field createField( TypeField x_field, RoboticsCollections.Collection x_values )
		{
			return x_field.createField( x_values );
		}

		private void fields_CollectionChanged( object sender, NotifyCollectionChangedEventArgs e )
		{
			// Clears the cached weight before subclasses are notified, so an override that reads
			// Weight gets a freshly computed value.
			resetWeight();
			onFieldCollectionChanged( e );
		}

		private void resetWeight()
		{
			// Raises Weight only if a value had been computed, passing the old value with the
			// event.
			if ( m_weight.HasValue )
			{
				var oldWeight = m_weight.Value;
				m_weight = null;
				onPropertyChanged( new PropertyChanged2EventArgs( "Weight", oldWeight ) );
			}
		}

		protected virtual TypeFieldCollection createFields()
		{
			var fields = new TypeFieldCollection( this );
			// This subscription is what keeps the cached weight in step with added or removed
			// fields.
			fields.CollectionChanged += fields_CollectionChanged;
			return fields;
		}

		/// <summary>
		/// Hook for subclasses; it does nothing here.
		/// </summary>
		protected virtual void onFieldCollectionChanged( NotifyCollectionChangedEventArgs x_e )
		{
		}

		#endregion


		#region Class operations

		/// <summary>
		/// Are their types the same ?.
		/// </summary>
		/// <param name="type1">First type.</param>
		/// <param name="type2">Second type.</param>
		/// <returns>True if both types are equal. False otherwise.</returns>
		static public bool operator ==( StructType type1, StructType type2 )
		{
			// Casting to object avoids calling this operator again recursively; two nulls are
			// equal, and one null is unequal.
			if ( ( object ) type1 == null )
				return null == ( object ) type2;
			else
				return type1.Equals( type2 );
		}

		/// <summary>
		/// Are their types differents ?.
		/// </summary>
		/// <param name="type1">First type.</param>
		/// <param name="type2">Second type.</param>
		/// <returns>True if both types are differents. False otherwise.</returns>
		static public bool operator !=( StructType type1, StructType type2 )
		{
			return (
			           ( ( object ) type1 == null )
			           ? ( ( object ) type2 != null )
			           : ( ! type1.Equals( type2 ) ) );
		}

		#endregion

		#region Public and internal operations

		/// <summary>
		/// Determines whether the specified System.Object is equal to the current type.
		/// </summary>
		/// <param name="obj">The object to compare with the current type.</param>
		/// <returns>true if the specified object is equal to the current type; otherwise, false.</returns>
		public override bool Equals( object obj )
		{
			// obj is typed as object, so this comparison checks only whether the two are the same
			// instance.
			if ( this == obj ) return true;
			var that = obj as StructType;
			if( that == null ) return false;
			// Two distinct instances with the same name are equal, whatever their fields.
			return ( this.Name == that.Name );
		}


		/// <summary>
		/// Serves as a hash function for a particular type. GetHashCode is suitable for use in hashing algorithms and data structures like a hash table.
		/// </summary>
		/// <returns>A hash code for the current type.</returns>
		public override int GetHashCode()
		{
			// Hashes the name, which matches Equals, so equal types share a hash code.
			return Name.GetHashCode();
		}
		#endregion       


		#region PropertyChangeHandling

		/// <summary>
		/// Handlers are left out of serialization, so subscribers are not saved along with the
		/// type.
		/// </summary>
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void onPropertyChanged( PropertyChangedEventArgs x_e )
		{
			if ( PropertyChanged != null )
			{
				PropertyChanged( this, x_e );
			}
		}

		#endregion
	}
}
