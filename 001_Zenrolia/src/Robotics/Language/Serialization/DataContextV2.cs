namespace Zenrolia.Robotics.Language.Serialization
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Xml.Linq;
	using System.Xml.Schema;
	using Zenrolia.Robotics.Language.Types;
	using Zenrolia.Robotics.Properties;

	/// <summary>
	/// Provide information to serialize and deserialize data with version 2.
	/// </summary>
	internal class DataContextV2
	{
		/// <summary>
		/// The namespace for database and all element.
		/// </summary>
		public static readonly XNamespace DATA_V2_NAMESPACE = Resources.DNT_versionNamespace500;

		/// <summary>
		/// The namespace for val3 data list.
		/// </summary>
		public static readonly XNamespace DATA_NAMESPACE = Resources.DNT_val3VersionNamespace;

		/// <summary>
		/// The root element.
		/// </summary>
		public static readonly XName DATA_ROOT = DATA_V2_NAMESPACE + Resources.DNT_databaseContext500;

		/// <summary>
		/// The data node element.
		/// </summary>
		public static readonly XName DATA_NODE = DATA_V2_NAMESPACE + Resources.DNT_databaseNode500;

		/// <summary>
		/// The element under the root that holds the data, the data node.
		/// </summary>
		public static readonly XName DATA = DATA_NODE;

		/// <summary>
		/// The namespace of the data elements, the val3 data list namespace.
		/// </summary>
		public static readonly XNamespace XNAMESPACE = DATA_NAMESPACE;

		/// <summary>
		/// The URI of <see cref="XNAMESPACE"/>, declared on the root element.
		/// </summary>
		public static readonly string VERSION = DATA_NAMESPACE.NamespaceName;

		/// <summary>
		/// The prefix declared on the root element for <see cref="XNAMESPACE"/>.
		/// </summary>
		public const string NAMESPACE = "val3";

		/// <summary>
		/// The local name of one data element.
		/// </summary>
		public const string NAMESPACE_DATA = "data";

		/// <summary>
		/// Name of array element.
		/// </summary>
		public const string NODE_ARRAY = "array";

		/// <summary>
		/// Name of collection element.
		/// </summary>
		public const string NODE_COLLECTION = "collection";

		/// <summary>
		/// The type list
		/// </summary>
		private TypeCollection types_;

		/// <summary>
		/// The schema set database
		/// </summary>
		private static XmlSchemaSet schemaSet_;

		/// <summary>
		/// Gets the collection types.
		/// </summary>
		/// <value>
		/// Return the internal type field.
		/// </value>
		public TypeCollection types
		{
			get
			{
				return this.types_;
			}
		}

		/// <summary>
		/// Gets the database schema that contains information to validate data contained into database per version.
		/// </summary>
		/// <value>
		/// The schema set.
		/// </value>
		internal static XmlSchemaSet schemaSetDatabase
		{
			get
			{
				if (schemaSet_ == null)
				{
					schemaSet_ = new XmlSchemaSet();
					// Both schemas share one set, which lets the database schema refer to the
					// data-list types.
					schemaSet_.Add(XmlSchema.Read(new StringReader(Resources.DNT_val3SchemaVersion3), null));
					schemaSet_.Add(XmlSchema.Read(new StringReader(Resources.DNT_schemaDatabaseV2), null));
				}

				return schemaSet_;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataContextV2"/> class.
		/// </summary>
		/// <param name="x_types">Sequence of type.</param>
		/// <exception cref="System.ArgumentNullException">Parameter null: x_types</exception>
		public DataContextV2(TypeCollection x_types)
		{
			if (x_types == null)
			{
				throw new ArgumentNullException("x_types");
			}

			// Same filtering as V0, but no name maps are built, so any type set without internal
			// entries is accepted.
			this.types_ = new TypeCollection(x_types.Where(delegate (RoboticsType r) { return r.IsInternal == false; }).ToList());
		}
	}
}
