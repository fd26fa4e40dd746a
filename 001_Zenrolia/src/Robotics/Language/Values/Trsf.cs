using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Xml.Linq;
using Zenrolia.ComponentModel;
using Zenrolia.Robotics.Arms;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
namespace Zenrolia.Robotics.Language.Values
{
	[DebuggerDisplay("X = {x}, Y = {y}, Z = {z}, RX = {rx}, RY = {ry}, RZ = {rz}")]
	[Serializable]
	public sealed class Trsf : SystemStruct
	{
		/// <summary>
		/// Reverse lookup from each field's Num instance to its field name, so a change event
		/// raised by a component can be reported under that component's name. Keyed by reference,
		/// so it must be rebuilt whenever the field values are replaced.
		/// </summary>
		private Dictionary<Value, string> m_values;
		public double x
		{
			get
			{
				return this["x"].Value;
			}
			set
			{
				// Assigning only when the value differs keeps an identical write from raising a
				// change notification. The same guard is used by every component setter below.
				if (this["x"].Value != value)
				{
					this["x"].Value = value;
				}
			}
		}
		public double y
		{
			get
			{
				return this["y"].Value;
			}
			set
			{
				if (this["y"].Value != value)
				{
					this["y"].Value = value;
				}
			}
		}
		public double z
		{
			get
			{
				return this["z"].Value;
			}
			set
			{
				if (this["z"].Value != value)
				{
					this["z"].Value = value;
				}
			}
		}
		public double rx
		{
			get
			{
				return this["rx"].Value;
			}
			set
			{
				if (this["rx"].Value != value)
				{
					this["rx"].Value = value;
				}
			}
		}
		public double ry
		{
			get
			{
				return this["ry"].Value;
			}
			set
			{
				if (this["ry"].Value != value)
				{
					this["ry"].Value = value;
				}
			}
		}
		public double rz
		{
			get
			{
				return this["rz"].Value;
			}
			set
			{
				if (this["rz"].Value != value)
				{
					this["rz"].Value = value;
				}
			}
		}
		/// <summary>
		/// Casts the field's value to Num, so each of the six named fields must hold a Num or every
		/// component accessor throws InvalidCastException.
		/// </summary>
		private Num this[string fieldName]
		{
			get
			{
				return (Num)this.fields[fieldName].value;
			}
		}
		public Trsf() : base(TrsfType.Instance)
		{
			this.InitValues();
		}
		public Trsf(TrsfValue value) : base(TrsfType.Instance, Trsf.GetFieldsValues(value))
		{
			this.InitValues();
		}
		public Trsf(Trsf value) : base(value)
		{
			this.InitValues();
		}
		/// <summary>
		/// Must run after the base constructor has filled the fields. Subscribing here is what
		/// turns a change inside any Num into a change notification on this Trsf.
		/// </summary>
		private void InitValues()
		{
			this.m_values = new Dictionary<Value, string>();
			foreach (SystemField systemField in this.fields)
			{
				this.m_values.Add(systemField.value, systemField.name);
				systemField.value.PropertyChanged += new PropertyChangedEventHandler(this.PropertyHasChanged);
			}
		}
		protected override void Dispose(bool xDisposing)
		{
			if (xDisposing)
			{
				// Unsubscribes the same handler each constructor attached, so the Num values stop
				// holding a reference to this instance after disposal.
				foreach (SystemField systemField in this.fields)
				{
					systemField.value.PropertyChanged -= new PropertyChangedEventHandler(this.PropertyHasChanged);
				}
			}
			base.Dispose(xDisposing);
		}
		protected override void Load(DataDeserializationContext context)
		{
			// Every component is read with a default of 0.0, so a missing element restores as zero
			// rather than failing. Values go through the setters, so restoring raises change
			// notifications for the components that differ.
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}
			switch (context.format)
			{
			case DataFormat.DATA_V0:
			{
				// V0 nests the components in a child element named after this type, matching what
				// Save writes for V0. If that element is absent, Element returns null.
				XElement element = ((DataDeserializationContextV0)context).current.Element(DataContextV0.DATA_NAMESPACE + this.GetType().Name);
				this.x = element.GetElementValue("x", 0.0);
				this.y = element.GetElementValue("y", 0.0);
				this.z = element.GetElementValue("z", 0.0);
				this.rx = element.GetElementValue("rx", 0.0);
				this.ry = element.GetElementValue("ry", 0.0);
				this.rz = element.GetElementValue("rz", 0.0);
				return;
			}
			case DataFormat.DATA_V2:
			{
				DataDeserializationContextV2 dataDeserializationContextV = (DataDeserializationContextV2)context;
				this.x = dataDeserializationContextV.current.GetElementValue("x", 0.0);
				this.y = dataDeserializationContextV.current.GetElementValue("y", 0.0);
				this.z = dataDeserializationContextV.current.GetElementValue("z", 0.0);
				this.rx = dataDeserializationContextV.current.GetElementValue("rx", 0.0);
				this.ry = dataDeserializationContextV.current.GetElementValue("ry", 0.0);
				this.rz = dataDeserializationContextV.current.GetElementValue("rz", 0.0);
				return;
			}
			default:
			{
				throw new RoboticsException("Unhandled DataFormat version: " + context.format);
			}
			}
		}
		private static IDictionary<string, Value> GetFieldsValues(TrsfValue value)
		{
			return new Dictionary<string, Value>
			{
				{
					"x",
					new Num(value.x)
				},
				{
					"y",
					new Num(value.y)
				},
				{
					"z",
					new Num(value.z)
				},
				{
					"rx",
					new Num(value.rx)
				},
				{
					"ry",
					new Num(value.ry)
				},
				{
					"rz",
					new Num(value.rz)
				}
			};
		}
		public static explicit operator Trsf(TrsfValue trsf)
		{
			return new Trsf(trsf);
		}
		public static explicit operator TrsfValue(Trsf trsf)
		{
			return new TrsfValue
			{
				x = trsf.x,
				y = trsf.y,
				z = trsf.z,
				rx = trsf.rx,
				ry = trsf.ry,
				rz = trsf.rz
			};
		}
		public static TrsfValue ToTrsfValue(Trsf trsf)
		{
			return (TrsfValue)trsf;
		}
		public static Trsf FromTrsfValue(TrsfValue trsf)
		{
			return new Trsf(trsf);
		}
		public void Affect(Trsf trsf)
		{
			this.x = trsf.x;
			this.y = trsf.y;
			this.z = trsf.z;
			this.rx = trsf.rx;
			this.ry = trsf.ry;
			this.rz = trsf.rz;
		}
		private void PropertyHasChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only a change to the Num's Value is forwarded, renamed to the component it belongs
			// to. For example, a Value change on the Num stored under "ry" is raised as "ry" on
			// this Trsf.
			Num num = (Num)sender;
			if (e.PropertyName == PropertyHelper.ExtractPropertyName<double>(() => num.Value))
			{
				string name = this.m_values[num];
				PropertyHelper.RaisePropertyChanged(this, name);
			}
		}
		public override void Save(DataSerializationContext context)
		{
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}
			// Only the two backup reasons are accepted; any other reason throws before anything is
			// written.
			switch (context.reason)
			{
			case DataSerializationReason.INTERNAL_BACKUP:
			case DataSerializationReason.RECOVERY_BACKUP:
				switch (context.format)
				{
				case DataFormat.DATA_V0:
				{
					// V0 writes every component into a child element named after this type, so
					// Load can find it with the same name.
					DataSerializationContextV0 dataSerializationContextV = new DataSerializationContextV0((DataSerializationContextV0)context, new XElement(DataContextV0.DATA_NAMESPACE + this.GetType().Name), true);
					dataSerializationContextV.current.AddElement("x", this.x);
					dataSerializationContextV.current.AddElement("y", this.y);
					dataSerializationContextV.current.AddElement("z", this.z);
					dataSerializationContextV.current.AddElement("rx", this.rx);
					dataSerializationContextV.current.AddElement("ry", this.ry);
					dataSerializationContextV.current.AddElement("rz", this.rz);
					break;
				}
				case DataFormat.DATA_V2:
				{
					DataSerializationContextV2 dataSerializationContextV2 = (DataSerializationContextV2)context;
					// V2 passes 0.0 as the default for each component, matching the 0.0 that Load
					// falls back to when an element is absent.
					dataSerializationContextV2.current.AddIfDefined<double>("x", this.x, 0.0);
					dataSerializationContextV2.current.AddIfDefined<double>("y", this.y, 0.0);
					dataSerializationContextV2.current.AddIfDefined<double>("z", this.z, 0.0);
					dataSerializationContextV2.current.AddIfDefined<double>("rx", this.rx, 0.0);
					dataSerializationContextV2.current.AddIfDefined<double>("ry", this.ry, 0.0);
					dataSerializationContextV2.current.AddIfDefined<double>("rz", this.rz, 0.0);
					break;
				}
				default:
				{
					throw new RoboticsException("Unhandled DataFormat version: " + context.format);
				}
				}
				// The base save runs after the components are written and only for the two backup
				// reasons.
				base.Save(context);
				return;
			}
			throw new RoboticsException("Unsupported DataSerializationReason: " + context.reason);
		}
		public override Value Clone()
		{
			return new Trsf(this);
		}
		public override void Accept(ISystemStructVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
