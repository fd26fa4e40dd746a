namespace Zenrolia.Robotics.Language.Serialization
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Xml.Linq;
	using System.Xml.Schema;
	using Zenrolia.Robotics.Language.Types;
	using Zenrolia.Robotics.Properties;

	/// <summary>
	/// Provide information to deserialize data with version 0 (5.50 and earlier).
	/// </summary>
	public class DataContextV0
	{
		/// <summary>
		/// The namespace for database and all element.
		/// </summary>
		public static readonly XNamespace DATA_NAMESPACE = Resources.DNT_versionNamespace6;

		/// <summary>
		/// The root element.
		/// </summary>
		public static readonly XName DATA_ROOT = DATA_NAMESPACE + Resources.DNT_databaseContext6;

		/// <summary>
		/// Element that holds the joint values of a SCARA joint.
		/// </summary>
		public const string STRUCT_NAME = "scara";

		/// <summary>
		/// All name node to search.
		/// </summary>
		internal struct NodeNames
		{
			/// <summary>
			/// Node underneath with deserialize all element.
			/// </summary>
			internal readonly XName sectionName;

			/// <summary>
			/// Node that contain data of current robotic type.
			/// </summary>
			internal readonly XName dataName;

			/// <summary>
			/// Node that contain frame element, only set for <see cref="GeometricType" />.
			/// </summary>
			internal readonly XName fatherName;

			/// <summary>
			/// Node that contain value element.
			/// </summary>
			internal readonly XName valueName;

			/// <summary>
			/// Initializes a new instance of the <see cref="NodeNames"/> struct.
			/// </summary>
			/// <param name="x_ns">The namespace.</param>
			/// <param name="x_section">The section name.</param>
			/// <param name="x_data">The data.</param>
			/// <param name="x_value">The value.</param>
			/// <param name="x_frame">The frame.</param>
			/// <exception cref="System.ArgumentNullException">Parameter null: x_section or x_data</exception>
			public NodeNames(XNamespace x_ns, string x_section, string x_data, string x_value, string x_frame)
			{
				if (x_section == null)
				{
					throw new ArgumentNullException("x_section");
				}

				if (x_data == null)
				{
					throw new ArgumentNullException("x_data");
				}

				sectionName = x_ns + x_section;
				dataName = x_ns + x_data;
				// Only types with a value child get a value name; otherwise it stays null and
				// getValueName returns null.
				this.valueName = (x_value == null) ? null : x_ns + x_value;
				// Only frame, tool and point types get a frame name; the rest return null from
				// getFatherName.
				this.fatherName = (x_frame == null) ? null : x_ns + x_frame;
			}
		}

		/// <summary>
		/// The type list
		/// </summary>
		private TypeCollection types_;

		/// <summary>
		/// The schema set database
		/// </summary>
		private static XmlSchemaSet schemaSet_;

		/// <summary>
		/// The collection name node to search per type.
		/// </summary>
		private Dictionary<RoboticsType, NodeNames> namesPerType_ = new Dictionary<RoboticsType, NodeNames>();

		/// <summary>
		/// The collection type to search per name node.
		/// </summary>
		private Dictionary<string, RoboticsType> typesPerName_ = new Dictionary<string, RoboticsType>();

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
		/// Gets the database schema.
		/// </summary>
		/// <value>
		/// The schema set.
		/// </value>
		internal static XmlSchemaSet schemaSetDatabase
		{
			get
			{
				// Loaded lazily without locking; two threads on first use can each build a set,
				// and one of them is kept.
				if (schemaSet_ == null)
				{
					schemaSet_ = new XmlSchemaSet();
					schemaSet_.Add(XmlSchema.Read(new StringReader(Resources.DNT_schemaDatabaseV0), null));
				}

				return schemaSet_;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataContextV0"/> class.
		/// </summary>
		/// <param name="x_types">Sequence of type.</param>
		/// <exception cref="System.ArgumentNullException">Parameter null: x_types</exception>
		public DataContextV0(TypeCollection x_types)
		{
			if (x_types == null)
			{
				throw new ArgumentNullException("x_types");
			}

			// Internal types are left out, so they can never be looked up here and are not exposed
			// through types.
			this.types_ = new TypeCollection(x_types.Where(delegate (RoboticsType r) { return r.IsInternal == false; }).ToList());

			// The indexer result is cast to each concrete class; a missing type or one of another
			// class makes construction fail.
			var aio = (AioV0Type)this.types_[Resources.DNT_dataAio];
			var anthroConfig = (AnthroConfigType)this.types_[Resources.DNT_dataAnthroConfig];
			var anthroJoint = (AnthroJointType)this.types_[Resources.DNT_dataAnthroJoint];
			var anthroPoint = (AnthroPointType)this.types_[Resources.DNT_dataAnthroPoint];
			var boolean = (BooleanType)this.types_[Resources.DNT_dataBoolean];
			var dio = (DioV0Type)this.types_[Resources.DNT_dataDio];
			var frame = (FrameType)this.types_[Resources.DNT_dataFrame];
			var mdesc = (MDescV0Type)this.types_[Resources.DNT_dataMdesc];
			var num = (NumType)this.types_[Resources.DNT_dataNum];
			var sio = (SioV0Type)this.types_[Resources.DNT_dataSio];
			var str = (StringType)this.types_[Resources.DNT_dataStr];
			var tool = (ToolType)this.types_[Resources.DNT_dataTool];
			var trsf = (TrsfType)this.types_[Resources.DNT_dataTrsf];

			// Both maps are filled in pairs: namesPerType_ for writing and typesPerName_ for
			// reading by element local name. Dictionary.Add throws if two entries share a type or
			// a name.
			this.namesPerType_.Add(aio, new NodeNames(DATA_NAMESPACE, Resources.DNT_dataAioSect, Resources.DNT_dataAio, null, null));
			this.typesPerName_.Add(Resources.DNT_dataAio, aio);

			this.namesPerType_.Add(dio, new NodeNames(DATA_NAMESPACE, Resources.DNT_dataDioSect, Resources.DNT_dataDio, null, null));
			this.typesPerName_.Add(Resources.DNT_dataDio, dio);

			this.namesPerType_.Add(sio, new NodeNames(DATA_NAMESPACE, Resources.DNT_dataSioSect, Resources.DNT_dataSio, null, null));
			this.typesPerName_.Add(Resources.DNT_dataSio, sio);

			this.namesPerType_.Add(boolean, new NodeNames(DATA_NAMESPACE, Resources.DNT_dataBoolSec, Resources.DNT_dataBoolean, Resources.DNT_dataBoolValue, null));
			this.typesPerName_.Add(Resources.DNT_dataBoolean, boolean);

			this.namesPerType_.Add(num, new NodeNames(DATA_NAMESPACE, Resources.DNT_dataNumSect, Resources.DNT_dataNum, Resources.DNT_dataNumValue, null));
			this.typesPerName_.Add(Resources.DNT_dataNum, num);

			this.namesPerType_.Add(str, new NodeNames(DATA_NAMESPACE, Resources.DNT_dataStrSect, Resources.DNT_dataStr, Resources.DNT_dataStrValue, null));
			this.typesPerName_.Add(Resources.DNT_dataStr, str);

			// Here the data element name differs from the type name, so typesPerName_ is keyed by
			// the node name, not the type name.
			this.namesPerType_.Add(anthroConfig, new NodeNames(DATA_NAMESPACE, Resources.DNT_dataConfig, Resources.DNT_dataAnthroConfigNode, Resources.DNT_dataConfigId, null));
			this.typesPerName_.Add(Resources.DNT_dataAnthroConfigNode, anthroConfig);

			this.namesPerType_.Add(anthroPoint, new NodeNames(DATA_NAMESPACE, Resources.DNT_dataAnthroPntSect, Resources.DNT_dataAnthroPointNode, Resources.DNT_dataAnthroPntV1, Resources.DNT_dataAnthroPntFrame));
			this.typesPerName_.Add(Resources.DNT_dataAnthroPointNode, anthroPoint);

			this.namesPerType_.Add(anthroJoint, new NodeNames(DATA_NAMESPACE, Resources.DNT_dataAnthroJnt, Resources.DNT_dataAnthroJointNode, Resources.DNT_dataAnthroJntV1, null));
			this.typesPerName_.Add(Resources.DNT_dataAnthroJointNode, anthroJoint);

			this.namesPerType_.Add(frame, new NodeNames(DATA_NAMESPACE, Resources.DNT_dataFrameSect, Resources.DNT_dataFrame, Resources.DNT_dataFrmValue, Resources.DNT_dataFrmFrame));
			this.typesPerName_.Add(Resources.DNT_dataFrame, frame);

			this.namesPerType_.Add(mdesc, new NodeNames(DATA_NAMESPACE, Resources.DNT_dataMdescSect, Resources.DNT_dataMdesc, Resources.DNT_dataMdescValue, null));
			this.typesPerName_.Add(Resources.DNT_dataMdesc, mdesc);

			this.namesPerType_.Add(tool, new NodeNames(DATA_NAMESPACE, Resources.DNT_dataToolSect, Resources.DNT_dataTool, Resources.DNT_dataToolValue, Resources.DNT_dataToolFrame));
			this.typesPerName_.Add(Resources.DNT_dataTool, tool);

			this.namesPerType_.Add(trsf, new NodeNames(DATA_NAMESPACE, Resources.DNT_dataTrsfSect, Resources.DNT_dataTrsf, Resources.DNT_dataTrsfValue, null));
			this.typesPerName_.Add(Resources.DNT_dataTrsf, trsf);

			// The SCARA types are optional; only the config type's presence is tested, and the
			// joint and point types must then exist too.
			if (this.types_.Contains(Resources.DNT_dataScaraConfig))
			{
				var scaraConfig = (ScaraConfigType)this.types_[Resources.DNT_dataScaraConfig];
				var scaraJoint = (ScaraJointType)this.types_[Resources.DNT_dataScaraJoint];
				var scaraPoint = (ScaraPointType)this.types_[Resources.DNT_dataScaraPoint];

				this.namesPerType_.Add(scaraConfig, new NodeNames(DATA_NAMESPACE, Resources.DNT_dataScaraConfigSect, Resources.DNT_dataScaraConfig, Resources.DNT_dataScaraConfigId, null));
				this.typesPerName_.Add(Resources.DNT_dataScaraConfig, scaraConfig);

				this.namesPerType_.Add(scaraPoint, new NodeNames(DATA_NAMESPACE, Resources.DNT_dataScaraPntSect, Resources.DNT_dataScaraPoint, Resources.DNT_dataScaraPntV1, Resources.DNT_dataScaraPntFrm));
				this.typesPerName_.Add(Resources.DNT_dataScaraPoint, scaraPoint);

				this.namesPerType_.Add(scaraJoint, new NodeNames(DATA_NAMESPACE, Resources.DNT_dataScaraJnt, Resources.DNT_dataScaraJoint, Resources.DNT_dataScaraJntV1, null));
				this.typesPerName_.Add(Resources.DNT_dataScaraJoint, scaraJoint);
			}
		}

		/// <summary>
		/// Gets the name of the data node.
		/// </summary>
		/// <param name="x_type">The type.</param>
		/// <returns>Value of data node.</returns>
		/// <exception cref="System.ArgumentNullException">Parameter null: x_type</exception>
		/// <exception cref="System.ArgumentException">Type not supported: + x_type</exception>
		public XName getDataName(RoboticsType x_type)
		{
			if (x_type == null)
			{
				throw new ArgumentNullException("x_type");
			}

			// Types not mapped in the constructor, such as unresolved types, are rejected with the
			// VAL0301 message.
			if (this.namesPerType_.ContainsKey(x_type) == false)
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} {1}", Resources.VAL0301, x_type.Name), "x_type");
			}

			return this.namesPerType_[x_type].dataName;
		}

		/// <summary>
		/// Gets the value node name.
		/// </summary>
		/// <param name="x_type">The type.</param>
		/// <returns>Value of value node.</returns>
		/// <exception cref="System.ArgumentNullException">Parameter null: x_type</exception>
		/// <exception cref="System.ArgumentException">Type not supported: + x_type</exception>
		public XName getValueName(RoboticsType x_type)
		{
			if (x_type == null)
			{
				throw new ArgumentNullException("x_type");
			}

			if (this.namesPerType_.ContainsKey(x_type) == false)
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} {1}", Resources.VAL0301, x_type.Name), "x_type");
			}

			return this.namesPerType_[x_type].valueName;
		}

		/// <summary>
		/// Gets the name of the father node.
		/// </summary>
		/// <param name="x_type">The type.</param>
		/// <returns>Value of father element.</returns>
		/// <exception cref="System.ArgumentNullException">Parameter null: x_type</exception>
		/// <exception cref="System.ArgumentException">Type not supported: + x_type</exception>
		public XName getFatherName(GeometricType x_type)
		{
			if (x_type == null)
			{
				throw new ArgumentNullException("x_type");
			}

			if (this.namesPerType_.ContainsKey(x_type) == false)
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} {1}", Resources.VAL0301, x_type.Name), "x_type");
			}

			return this.namesPerType_[x_type].fatherName;
		}

		/// <summary>
		/// Gets the name of the search node.
		/// </summary>
		/// <param name="x_type">The type.</param>
		/// <returns>Value of search element.</returns>
		/// <exception cref="System.ArgumentNullException">Parameter null: x_type</exception>
		/// <exception cref="System.ArgumentException">Type not supported:</exception>
		public XName getSectionName(RoboticsType x_type)
		{
			if (x_type == null)
			{
				throw new ArgumentNullException("x_type");
			}

			if (this.namesPerType_.ContainsKey(x_type) == false)
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0} {1}", Resources.VAL0301, x_type.Name), "x_type");
			}

			return this.namesPerType_[x_type].sectionName;
		}

		/// <summary>
		/// Gets the type from element name.
		/// </summary>
		/// <param name="x_name">The name element.</param>
		/// <returns>Value of type</returns>
		public RoboticsType getTypeFromName(XName x_name)
		{
			if (x_name == null)
			{
				throw new ArgumentNullException("x_name");
			}

			// Only the local name is used, so an element in any namespace matches; unknown names
			// throw KeyNotFoundException.
			return this.typesPerName_[x_name.LocalName];
		}
	}
}
