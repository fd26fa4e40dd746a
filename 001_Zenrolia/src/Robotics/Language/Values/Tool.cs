using Zenrolia.ComponentModel;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Xml.Linq;

namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>
	/// Represents the base tool type.
	/// </summary>
	/// <seealso cref="Zenrolia.Robotics.Language.Values.Father" />
	[DebuggerDisplay("X = {trsf.x}, Y = {trsf.y}, Z = {trsf.z}, RX = {trsf.rx}, RY = {trsf.ry}, RZ = {trsf.rz}")]
	public abstract class Tool : Father
	{
		/// <summary>
		/// Maps each time Num back to its field name so its change can be raised under that name.
		/// </summary>
		private Dictionary<Value, string> m_inverseValues;

		#region Load/Save

		/// <inheritdoc />
		protected override void Load(DataDeserializationContext x_context)
		{
			if (x_context == null)
				throw new ArgumentNullException(nameof(x_context));

			switch(x_context.format)
			{
				case DataFormat.DATA_V0:
				{
					var v0Context = (DataDeserializationContextV0)x_context;

					// V0 keeps the times in an "internal" child and the offset in a "trsf" child;
					// a missing child element is not handled here.
					var internalElement = v0Context.current.Element(DataContextV0.DATA_NAMESPACE + "internal");
					// 0 is the default when an entry is absent.
					otime = internalElement.GetValue("otime", 0d);
					ctime = internalElement.GetValue("ctime", 0d);

					var trsfElement = v0Context.current.Element(DataContextV0.DATA_NAMESPACE + "trsf");
					trsf.x = trsfElement.GetValue("x", 0d);
					trsf.y = trsfElement.GetValue("y", 0d);
					trsf.z = trsfElement.GetValue("z", 0d);
					trsf.rx = trsfElement.GetValue("rx", 0d);
					trsf.ry = trsfElement.GetValue("ry", 0d);
					trsf.rz = trsfElement.GetValue("rz", 0d);
				}
				break;

				case DataFormat.DATA_V2:
				{
					var v2Context = (DataDeserializationContextV2)x_context;

					// V2 stores times and offset flat on the current element, with 0 as the
					// default.
					otime = v2Context.current.GetValue("otime", 0d);
					ctime = v2Context.current.GetValue("ctime", 0d);
					trsf.x = v2Context.current.GetValue("x", 0d);
					trsf.y = v2Context.current.GetValue("y", 0d);
					trsf.z = v2Context.current.GetValue("z", 0d);
					trsf.rx = v2Context.current.GetValue("rx", 0d);
					trsf.ry = v2Context.current.GetValue("ry", 0d);
					trsf.rz = v2Context.current.GetValue("rz", 0d);
				}
				break;

				default:
					throw new RoboticsException("Unsupported version of serialized file format.");
			}

			// The base loads after this class's fields are set.
			base.Load(x_context);
		}

		/// <inheritdoc />
		public override void Save(DataSerializationContext context)
		{
			if (context == null)
				throw new ArgumentNullException(nameof(context));

			switch(context.reason)
			{
				case DataSerializationReason.GENERATION:
				case DataSerializationReason.SERIALIZATION:
				{
					switch(context.format)
					{
						case DataFormat.DATA_V0:
						{
							// V0 writes the offset into a new "trsf" child element.
							var v0Context = new DataSerializationContextV0((DataSerializationContextV0)context, new XElement(DataContextV0.DATA_NAMESPACE + "trsf"), true);

							v0Context.current.AddValue("x", trsf.x);
							v0Context.current.AddValue("y", trsf.y);
							v0Context.current.AddValue("z", trsf.z);
							v0Context.current.AddValue("rx", trsf.rx);
							v0Context.current.AddValue("ry", trsf.ry);
							v0Context.current.AddValue("rz", trsf.rz);
						}
						break;

						case DataFormat.DATA_V2:
						{
							var v2Context = (DataSerializationContextV2)context;

							// V2 passes 0 as the default value for each entry.
							v2Context.current.SetValue("x", trsf.x, 0d);
							v2Context.current.SetValue("y", trsf.y, 0d);
							v2Context.current.SetValue("z", trsf.z, 0d);
							v2Context.current.SetValue("rx", trsf.rx, 0d);
							v2Context.current.SetValue("ry", trsf.ry, 0d);
							v2Context.current.SetValue("rz", trsf.rz, 0d);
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
			// The base saves last, after the offset has been written.
			base.Save(context);
		}

		#endregion
		#region Ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="Tool"/> class.
		/// </summary>
		/// <param name="father">The father.</param>
		/// <param name="type">The type.</param>
		protected Tool(Tool father, ToolType type)
			: base(father, type)
		{
			Initialize();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Tool"/> class.
		/// </summary>
		/// <param name="father">The father.</param>
		/// <param name="value">The value.</param>
		protected Tool(Father father, Father value)
			: base(father, value)
		{
			Initialize();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Tool"/> class.
		/// </summary>
		/// <param name="value">The value.</param>
		protected Tool(Tool value)
			: base(value)
		{
			Initialize();
		}

		#endregion
		#region Internal

		/// <inheritdoc />
		protected override void Dispose(bool xDisposing)
		{
			if (xDisposing)
				Uninitialize();

			base.Dispose(xDisposing);
		}

		/// <summary>
		/// Informs when a property value changes.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A <see cref="PropertyChangedEventArgs"/> that contains the event data.</param>
		private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only the two time Nums are subscribed, so the cast holds.
			var value = (Num)sender;
			if (e.PropertyName == PropertyHelper.ExtractPropertyName(() => value.Value))
				PropertyHelper.RaisePropertyChanged(this, m_inverseValues[value]);
		}

		/// <summary>
		/// Initializes this value.
		/// </summary>
		private void Initialize()
		{
			// The fields must already exist, so this runs after the base constructor has built
			// them.
			m_inverseValues = new Dictionary<Value, string>()
			{
				{ fields["ctime"].value, "ctime" },
				{ fields["otime"].value, "otime" }
			};

			fields["ctime"].value.PropertyChanged += OnPropertyChanged;
			fields["otime"].value.PropertyChanged += OnPropertyChanged;
		}

		/// <summary>
		/// Uninitializes this value.
		/// </summary>
		private void Uninitialize()
		{
			fields["ctime"].value.PropertyChanged -= OnPropertyChanged;
			fields["otime"].value.PropertyChanged -= OnPropertyChanged;
		}

		/// <summary>
		/// Sets the specified internal value.
		/// </summary>
		/// <param name="x_internalValue">name of the field containing the internal value.</param>
		/// <param name="x_value">value to set.</param>
		private void SetInternalTime(string x_internalValue, double x_value)
		{
			var time = (Num)fields[x_internalValue].value;
			// Assigning only on a real change avoids a spurious notification and modified flag.
			if (time.Value != x_value)
				time.Value = x_value;
		}

		#endregion
		#region Trsf

		/// <summary>
		/// Offset of this <see cref="Tool" />.
		/// </summary>
		public Trsf trsf
		{
			get
			{
				return (Trsf)fields["trsf"].value;
			}
			set
			{
				// The setter copies the six components into the existing Trsf, keeping the same
				// instance and its subscribers.
				var currentTrsf = (Trsf)fields["trsf"].value;
				currentTrsf.x = value.x;
				currentTrsf.y = value.y;
				currentTrsf.z = value.z;
				currentTrsf.rx = value.rx;
				currentTrsf.ry = value.ry;
				currentTrsf.rz = value.rz;
			}
		}

		/// <summary>
		/// If this value contains an authentic value, returns it's father <see cref="Tool"/>, otherwise, returns this.
		/// </summary>
		public Tool Father
		{
			get
			{
				// An extern father is unwrapped to its original value.
				var externValue = base.Father as IExternValue;
				return externValue != null ? (Tool)externValue.originalValue : (Tool)base.Father;
			}
		}
		#endregion
		#region Internal times

		/// <summary>
		/// The time of validity of the precedent values of this <see cref="GeometricType"/>.
		/// </summary>
		public double otime
		{
			get
			{
				return ((Num)fields["otime"].value).Value;
			}
			set
			{
				SetInternalTime("otime", value);
			}
		}

		/// <summary>
		/// The last evaluation time of this <see cref="GeometricType"/>.
		/// </summary>
		public double ctime
		{
			get
			{
				return ((Num)fields["ctime"].value).Value;
			}
			set
			{
				SetInternalTime("ctime", value);
			}
		}

		#endregion
	}
}
