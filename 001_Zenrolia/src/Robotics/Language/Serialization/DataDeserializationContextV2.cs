namespace Zenrolia.Robotics.Language.Serialization
{
	using System;
	using System.IO;
	using System.Xml.Linq;
	using System.Xml.Schema;
	using Zenrolia.IO.Path;
	using Zenrolia.Robotics.Language.Types;
	using Zenrolia.Robotics.Properties;

	/// <summary>
	/// Database context that allow serialisation and deserialisation in version 2.
	/// </summary>
	public sealed class DataDeserializationContextV2 : DataDeserializationContext
	{
		/// <summary>
		/// Current context
		/// </summary>
		private DataContextV2 context_;

		/// <summary>
		/// Current element
		/// </summary>
		private XElement current_;

		/// <summary>
		/// Initializes a new instance of the <see cref="DataDeserializationContextV2" /> class.
		/// </summary>
		/// <param name="x_types">Sequence of generic type.</param>
		/// <param name="x_controller">Controller related to current context.</param>
		/// <param name="x_application">Aplication related to current context.</param>
		/// <param name="x_path">Path to resolve node or file name.</param>
		public DataDeserializationContextV2(TypeCollection x_types, IController x_controller, VALApplication x_application, INodePath x_path) : base(DataFormat.DATA_V2, x_controller, x_application, x_path)
		{
			if (x_types == null)
			{
				throw new ArgumentNullException("x_types");
			}

			// The type list is filtered into a new collection, so types added later through this
			// context do not reach x_types.
			this.context_ = new DataContextV2(x_types);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataDeserializationContextV2" /> class.
		/// </summary>
		/// <param name="x_types">Sequence of generic type.</param>
		/// <param name="x_controller">Controller related to current context.</param>
		/// <param name="x_application">Aplication related to current context.</param>
		/// <param name="x_root">Element that contain all description to deserialize a node.</param>
		public DataDeserializationContextV2(TypeCollection x_types, IController x_controller, VALApplication x_application, XElement x_root) : base(DataFormat.DATA_V2, x_controller, x_application, null)
		{
			if (x_types == null)
			{
				throw new ArgumentNullException("x_types");
			}

			if (x_root == null)
			{
				throw new ArgumentNullException("x_root");
			}

			// Root-element contexts get their own DataContextV2 and so their own filtered type
			// list.
			this.context_ = new DataContextV2(x_types);
			this.current_ = x_root;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataDeserializationContextV2" /> class.
		/// This constructor are used by array element.
		/// </summary>
		/// <param name="x_context">Context of current deserialisation</param>
		/// <param name="x_element">Element that contain all description to deserialise a node.</param>
		internal DataDeserializationContextV2(DataDeserializationContextV2 x_context, XElement x_element) : base(x_context)
		{
			if (x_element == null)
			{
				throw new ArgumentNullException("x_element");
			}

			// Child contexts share the parent's DataContextV2, so unresolved types created while
			// reading an array element are visible to the parent.
			this.context_ = x_context.context_;
			this.current_ = x_element;
		}

		/// <summary>
		/// Gets the type collection.
		/// </summary>
		/// <value>
		/// Value of type collection.
		/// </value>
		public override TypeCollection types
		{
			get
			{
				return this.context_.types;
			}
		}

		/// <summary>
		/// Gets the current element.
		/// </summary>
		/// <value>
		/// Value of element.
		/// </value>
		internal XElement current
		{
			get
			{
				return this.current_;
			}
		}

		/// <summary>
		/// Prepares the reading of a whole data file loaded from the path: the document is
		/// checked against the version 2 schema, and every error found is thrown at once.
		/// </summary>
		/// <param name="x_document">The loaded data file.</param>
		/// <exception cref="SerializationException">The document does not follow the schema.</exception>
		internal void InitV2(XDocument x_document)
		{
			this.validate(x_document);
		}

		/// <summary>
		/// Executes on data validate before converting <see cref="XElement" /> to <see cref="XDocument" /> that use this schema set.
		/// </summary>
		/// <param name="x_xDatabase">Element containing information to validate.</param>
		protected override void validateProcess(XDocument x_xDatabase)
		{
			if (x_xDatabase == null)
			{
				throw new ArgumentNullException("x_xDatabase");
			}

			// Validation errors go to onValidation rather than being thrown, so validate can
			// report them all at once.
			x_xDatabase.Validate(DataContextV2.schemaSetDatabase, this.onValidation);
		}
	}
}
