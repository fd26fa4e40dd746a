using Zenrolia.ComponentModel;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
using System;
using System.ComponentModel;

namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>
	/// A general purpose tool, defined in the table of constants or stored in the current directory.
	/// </summary>
	/// <seealso cref="Value" />
	public class ToolV0 : Tool
	{
		/// <summary>
		/// Default value of <see cref="GripperName" /> property.
		/// </summary>
		public const string DefaultGripperName = "io:valve1[0]";

		#region Property backing fields
		/// <summary>
		/// Backing field for <see cref="GripperName" /> property.
		/// </summary>
		private string m_gripperName;

		/// <summary>
		/// Backing field for the cached dio value.
		/// </summary>
		private Value m_cachedDio;

		/// <summary>
		/// Current application.
		/// </summary>
		private VALApplication m_application;
		#endregion

		/// <summary>
		/// Gets or sets the name of <see cref="Dio"/> which represents gripper.
		/// </summary>
		public string GripperName
		{
			get
			{
				return m_gripperName;
			}

			set
			{
				// Ordinal reference-string inequality decides a reset; setting the same name does
				// nothing.
				bool hasResetGripper = (value != m_gripperName);
				if (hasResetGripper)
				{
					m_gripperName = value;
					var cachedDio = m_cachedDio;
					// Clearing the cache makes Gripper resolve the new name on its next read.
					m_cachedDio = null;

					PropertyHelper.RaisePropertyChanged(this, () => GripperName);
					// Gripper is raised only if it had been resolved, since no one could have read
					// a value before that.
					if (cachedDio != null)
						PropertyHelper.RaisePropertyChanged(this, () => Gripper);
				}
			}
		}
		
		/// <summary>
		/// Gets the gripper.
		/// </summary>
		/// <value>
		/// The gripper.
		/// </value>
		public DioV0 Gripper
		{
			get
			{
				var dio = m_cachedDio;
				if (dio == null)
				{
					// Without an application from Load, no lookup runs and the result is null.
					if (m_application != null)
					{
						var name = GripperName;
						// An empty name never triggers a lookup; a null name throws here.
						if (name.Length > 0)
						{
							Value value;
							// A failed lookup is not cached, so later reads retry it.
							if (ValueHelper.tryGetValue(null, ((ToolV0Type)Type).DioType, m_application, name, out value))
								m_cachedDio = value;
						}
					}
				}

				var externValue = m_cachedDio as ExternValue;
				// An extern value is unwrapped to its original; a result that is not a DioV0 gives
				// null.
				return externValue != null ? externValue.originalValue as DioV0 : m_cachedDio as DioV0;
			}
		}

		#region Ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="ToolV0" /> class.
		/// </summary>
		/// <param name="father">The father - is located into table of constants.</param>
		/// <exception cref="ArgumentNullException">Thrown when <paramref name="father"/> is null.</exception>
		internal ToolV0(ToolV0 father)
			: base(father, ToolV0Type.Instance)
		{
			// Set before Initialize, so the default name raises no change event.
			m_gripperName = DefaultGripperName;
			Initialize();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ToolV0" /> class.
		/// </summary>
		/// <param name="value">The value to copy.</param>
		/// <param name="father">The father.</param>
		/// <exception cref="ArgumentNullException">Thrown when <paramref name="value"/> is null.</exception>
		private ToolV0(ToolV0 father, ToolV0 value)
			: base(father, value)
		{
			m_gripperName = value.GripperName;
			Initialize();
		}
		#endregion

		#region Internal

		/// <inheritdoc />
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Uninitialize();

			base.Dispose(disposing);
		}

		/// <inheritdoc />
		protected override void Load(DataDeserializationContext context)
		{
			// The base first loads the times and offset, then the gripper path is read.
			base.Load(context);

			if (context == null)
				throw new ArgumentNullException(nameof(context));

			// Stored so Gripper can resolve the name later.
			m_application = context.application;

			switch(context.format)
			{
				case DataFormat.DATA_V0:
					{
						var v0Context = (DataDeserializationContextV0)context;

						var gripperElement = v0Context.current.Element(DataContextV0.DATA_NAMESPACE + "gripper_path");

						string root;
						ValueHelper.loadIdentifier(new DataDeserializationContextV0(v0Context, gripperElement), "root", "relative", "absolute", out root);

						// Going through the setter clears the cached gripper and raises
						// notifications.
						GripperName = root;
					}
					break;
				case DataFormat.DATA_V2:
					// The gripper name is the "path" attribute Save writes; a missing one keeps the
					// default name.
					GripperName = ((DataDeserializationContextV2)context).current.GetAttributeStringOrDefault("path", GripperName);
					break;
				default:
					throw new RoboticsException("Unsupported version of serialized file format.");
			}
		}

		/// <summary>
		/// Initializes this value.
		/// </summary>
		private void Initialize()
		{
			fields["dio"].value.PropertyChanged += OnPropertyChangedOnDio;
		}

		/// <summary>
		/// Uninitializes this value.
		/// </summary>
		private void Uninitialize()
		{
			fields["dio"].value.PropertyChanged -= OnPropertyChangedOnDio;
		}

		/// <summary>
		/// Called when <see cref="PropertyChangedEventArgs.PropertyName"/> property change on the encapsulated <see cref="Dio" />.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void OnPropertyChangedOnDio(object sender, PropertyChangedEventArgs e)
		{
			// Re-raises the DIO field's modified change as this tool's IsModified.
			if (e.PropertyName == PropertyHelper.ExtractPropertyName(() => IsModified))
				PropertyHelper.RaisePropertyChanged(this, () => IsModified);
		}
		#endregion

		#region Save

		/// <inheritdoc />
		public override void Save(DataSerializationContext context)
		{
			if (context == null)
				throw new ArgumentNullException(nameof(context));

			// The base writes the offset first, then the gripper and times follow.
			base.Save(context);

			switch(context.reason)
			{
				case DataSerializationReason.GENERATION:
				case DataSerializationReason.SERIALIZATION:
				{
					switch(context.format)
					{
						case DataFormat.DATA_V0:
						{
							// V0 writes the gripper into a new "gripper_path" child and the times into
							// an "internal" child, where Tool.Load reads them.
							var v0Context = new DataSerializationContextV0((DataSerializationContextV0)context, new System.Xml.Linq.XElement(DataContextV0.DATA_NAMESPACE + "gripper_path"), true);

							// Reading Gripper here may resolve and cache the DIO.
							ValueHelper.saveFather(v0Context, "root", "relative", "absolute", GripperName, Gripper);

							var internalContext = new DataSerializationContextV0((DataSerializationContextV0)context, new System.Xml.Linq.XElement(DataContextV0.DATA_NAMESPACE + "internal"), true);
							internalContext.current.AddValue("otime", otime);
							internalContext.current.AddValue("ctime", ctime);
						}
						break;

						case DataFormat.DATA_V2:
						{
							var v2Context = (DataSerializationContextV2)context;
							v2Context.current.AddValue("path", GripperName, true);
							v2Context.current.SetValue("otime", otime, 0d);
							v2Context.current.SetValue("ctime", ctime, 0d);
						}
						break;

						default:
							throw new RoboticsException("Unknown file format");
					}
				}
				break;

				default:
					throw new RoboticsException("Unknown serialization reason.");
			}
		}
		#endregion

		#region Visitor

		/// <summary>
		/// Clones this object into a new instance.
		/// </summary>
		/// <returns>
		/// Newly created instance.
		/// </returns>
		public override Value Clone()
		{
			// A clone has no father and copies the gripper name but not the application or cached
			// DIO, so Gripper stays null until Load runs.
			return new ToolV0(null, this);
		}

		/// <summary>
		/// Accepts the specified visitor.
		/// </summary>
		/// <param name="visitor">The visitor.</param>
		/// <exception cref="System.ArgumentNullException">visitor</exception>
		public override void accept(IFatherVisitor visitor)
		{
			// The cast selects the Tool overload of Visit.
			visitor.Visit((Tool)this);
		}

		#endregion
	}
}
