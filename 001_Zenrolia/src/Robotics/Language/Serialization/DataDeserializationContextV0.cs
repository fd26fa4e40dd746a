namespace Zenrolia.Robotics.Language.Serialization
{
	using System;
	using System.Xml.Linq;
	using System.Xml.Schema;
	using Zenrolia.IO.Path;
	using Zenrolia.Robotics.Language.Types;
	using Zenrolia.Robotics.Properties;

	/// <summary>
	/// Database context that allow serialisation and deserialisation in version 0 (for applications for 5.50 and earlier).
	/// </summary>
	public sealed class DataDeserializationContextV0 : DataDeserializationContext
	{
		/// <summary>
		/// Current context
		/// </summary>
		private DataContextV0 context_;

		/// <summary>
		/// Current element
		/// </summary>
		private XElement current_;

		/// <summary>
		/// Initializes a new instance of the <see cref="DataDeserializationContextV0" /> class.
		/// </summary>
		/// <param name="x_types">Sequence of generic type.</param>
		/// <param name="x_controller">Controller related to current context.</param>
		/// <param name="x_application">Aplication related to current context.</param>
		/// <param name="x_path">Path to resolve node or file name.</param>
		public DataDeserializationContextV0(TypeCollection x_types, IController x_controller, VALApplication x_application, INodePath x_path) : base(DataFormat.DATA_V0, x_controller, x_application, x_path)
		{
			if (x_types == null)
			{
				throw new ArgumentNullException("x_types");
			}

			// Builds the V0 name maps; this throws if any required V0 type is missing from
			// x_types.
			this.context_ = new DataContextV0(x_types);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataDeserializationContextV0" /> class.
		/// </summary>
		/// <param name="x_types">Sequence of generic type.</param>
		/// <param name="x_controller">Controller related to current context.</param>
		/// <param name="x_application">Aplication related to current context.</param>
		/// <param name="x_root">Element that contain all description to desialize a node.</param>
		public DataDeserializationContextV0(TypeCollection x_types, IController x_controller, VALApplication x_application, XElement x_root) : base(DataFormat.DATA_V0, x_controller, x_application, null)
		{
			if (x_types == null)
			{
				throw new ArgumentNullException("x_types");
			}

			if (x_root == null)
			{
				throw new ArgumentNullException("x_root");
			}

			// Each root context rebuilds the name maps from the given types.
			this.context_ = new DataContextV0(x_types);
			this.current_ = x_root;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataDeserializationContextV0" /> class.
		/// This constructor are used by array element.
		/// </summary>
		/// <param name="x_context">Context of current deserialisation</param>
		/// <param name="x_element">Element that contain all description to desialize a node.</param>
		internal DataDeserializationContextV0(DataDeserializationContextV0 x_context, XElement x_element) : base(x_context)
		{
			if (x_element == null)
			{
				throw new ArgumentNullException("x_element");
			}

			// Array-element contexts reuse the parent's maps and type list instead of rebuilding
			// them.
			this.context_ = x_context.context;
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
		/// Gets the context of 5.50 and earlier format specifications
		/// </summary>
		/// <value>
		/// Value of context.
		/// </value>
		internal DataContextV0 context
		{
			get
			{
				return this.context_;
			}
		}

		/// <summary>
		/// Prepares the reading of a whole data file loaded from the path: the document is
		/// checked against the version 0 schema, and every error found is thrown at once.
		/// </summary>
		/// <param name="x_document">The loaded data file.</param>
		/// <exception cref="SerializationException">The document does not follow the schema.</exception>
		internal void InitV0(XDocument x_document)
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

			// Uses the V0 schema, loaded once and shared by every V0 context.
			x_xDatabase.Validate(DataContextV0.schemaSetDatabase, this.onValidation);
		}
	}
}
