namespace Zenrolia.Robotics.Language.Values
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Linq;

    using Zenrolia.ComponentModel;
    using Zenrolia.Robotics.Language.Serialization;
    using Zenrolia.Robotics.Language.Types;

    /// <summary>
    ///     Represents the motion description.
    /// </summary>
    [Serializable]
    public abstract class MDesc : SystemStruct
    {
        /// <summary>
        ///     Specifies the values (name per value).
        /// </summary>
        private Dictionary<Value, string> m_valuesNames;

        /// <summary>
        ///     Gets or sets the acceleration.
        /// </summary>
        /// <value>
        ///     The acceleration.
        /// </value>
        public double accel
        {
            get => ((Num)this.fields["accel"].value).Value;
            set => this.Apply ("accel", value);
        }

        /// <summary>
        ///     Gets or sets the velocity.
        /// </summary>
        /// <value>
        ///     The velocity.
        /// </value>
        public double vel
        {
            get => ((Num)this.fields["vel"].value).Value;
            set => this.Apply ("vel", value);
        }

        /// <summary>
        ///     Gets or sets the deceleration.
        /// </summary>
        /// <value>
        ///     The deceleration.
        /// </value>
        public double decel
        {
            get => ((Num)this.fields["decel"].value).Value;
            set => this.Apply ("decel", value);
        }

        /// <summary>
        ///     Gets or sets the velocity.
        /// </summary>
        /// <value>
        ///     The velocity.
        /// </value>
        public double tvel
        {
            get => ((Num)this.fields["tvel"].value).Value;
            set => this.Apply ("tvel", value);
        }

        /// <summary>
        ///     Gets or sets the rotation velocity.
        /// </summary>
        /// <value>
        ///     The rotation velocity.
        /// </value>
        public double rvel
        {
            get => ((Num)this.fields["rvel"].value).Value;
            set => this.Apply ("rvel", value);
        }

        /// <summary>
        ///     Gets or sets the leave percent.
        /// </summary>
        /// <value>
        ///     The leave.
        /// </value>
        public double leave
        {
            get => ((Num)this.fields["leave"].value).Value;
            set => this.Apply ("leave", value);
        }

        /// <summary>
        ///     Gets or sets the reach percent.
        /// </summary>
        /// <value>
        ///     The reach.
        /// </value>
        public double reach
        {
            get => ((Num)this.fields["reach"].value).Value;
            set => this.Apply ("reach", value);
        }

        private void Setup ()
        {
            this.m_valuesNames = new Dictionary<Value, string> ();

            foreach (SystemField field in this.fields)
            {
                this.m_valuesNames.Add (field.value, field.name);
                field.value.PropertyChanged += this.HandlePropertyChanged;
            }
        }

        /// <summary>
        /// Default motion values: accel, vel and decel are 100, tvel and rvel are 99999, and leave
        /// and reach are 50. Load and the V2 Save use the same defaults, so these should be changed
        /// together.
        /// </summary>
        private static Dictionary<string, Value> Fill (SystemStructType type)
        {
            Num vAccel = (Num)type.Fields["accel"].Type.CreateValue ();
            vAccel.Value = 100.0;

            Num vVel = (Num)type.Fields["vel"].Type.CreateValue ();
            vVel.Value = 100.0;

            Num vDecel = (Num)type.Fields["decel"].Type.CreateValue ();
            vDecel.Value = 100.0;

            Num vTVel = (Num)type.Fields["tvel"].Type.CreateValue ();
            vTVel.Value = 99999.0;

            Num vRVel = (Num)type.Fields["rvel"].Type.CreateValue ();
            vRVel.Value = 99999.0;

            Num vLeave = (Num)type.Fields["leave"].Type.CreateValue ();
            vLeave.Value = 50.0;

            Num vReach = (Num)type.Fields["reach"].Type.CreateValue ();
            vReach.Value = 50.0;

            return new Dictionary<string, Value> { { "accel", vAccel }, { "vel", vVel }, { "decel", vDecel }, { "tvel", vTVel }, { "rvel", vRVel }, { "leave", vLeave }, { "reach", vReach } };
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="T:MDesc" /> class.
        /// </summary>
        /// <param name="type">The type.</param>
        protected MDesc (SystemStructType type)
            : base (type, Fill (type)) => this.Setup ();

        /// <summary>
        ///     Initializes a new instance of the <see cref="T:MDesc" /> class.
        /// </summary>
        /// <param name="value">The value.</param>
        protected MDesc (MDesc value)
            : base (value) => this.Setup ();

        /// <summary>
        /// Forwards a field's "Value" change under the field name, for example "vel". A sender not
        /// registered in Setup would throw on the lookup.
        /// </summary>
        private void HandlePropertyChanged (object sender, PropertyChangedEventArgs e)
        {
            Value value = (Value)sender;

            if (e.PropertyName == "Value")
            {
                string name = this.m_valuesNames[value];

                PropertyHelper.RaisePropertyChanged (this, name);
            }
        }

        /// <summary>
        /// Writes only when the number differs, so an equal value raises no notification.
        /// </summary>
        private void Apply (string fieldName, double value)
        {
            Num field = (Num)this.fields[fieldName].value;

            if (field.Value != value)
                field.Value = value;
        }

        /// <summary>
        /// Does not call base.Load, so only the seven motion fields are read here. Each one is set
        /// through Apply, which raises change notifications during loading.
        /// </summary>
        protected override void Load (DataDeserializationContext context)
        {
            if (context == null)
                throw new ArgumentNullException (nameof (context));

            switch (context.format)
            {
                case DataFormat.DATA_V0:
                    {
                        // V0 reads from the child "mdescv0" element that MDescV0.Save writes (V0
                        // data holds V0 descriptors only). If it is missing, the defaults are read.
                        XElement element = ((DataDeserializationContextV0)context).current.Element (DataContextV0.DATA_NAMESPACE + "mdescv0");

                        this.accel = element.GetAttributeDoubleOrDefault ("accel", 100.0);
                        this.vel = element.GetAttributeDoubleOrDefault ("vel", 100.0);
                        this.decel = element.GetAttributeDoubleOrDefault ("decel", 100.0);
                        this.tvel = element.GetAttributeDoubleOrDefault ("tvel", 99999.0);
                        this.rvel = element.GetAttributeDoubleOrDefault ("rvel", 99999.0);
                        this.leave = element.GetAttributeDoubleOrDefault ("leave", 50.0);
                        this.reach = element.GetAttributeDoubleOrDefault ("reach", 50.0);
                        break;
                    }
                case DataFormat.DATA_V2:
                    {
                        DataDeserializationContextV2 context_v2 = (DataDeserializationContextV2)context;

                        this.accel = context_v2.current.GetAttributeDoubleOrDefault ("accel", 100.0);
                        this.vel = context_v2.current.GetAttributeDoubleOrDefault ("vel", 100.0);
                        this.decel = context_v2.current.GetAttributeDoubleOrDefault ("decel", 100.0);
                        this.tvel = context_v2.current.GetAttributeDoubleOrDefault ("tvel", 99999.0);
                        this.rvel = context_v2.current.GetAttributeDoubleOrDefault ("rvel", 99999.0);
                        this.leave = context_v2.current.GetAttributeDoubleOrDefault ("leave", 50.0);
                        this.reach = context_v2.current.GetAttributeDoubleOrDefault ("reach", 50.0);
                        break;
                    }
                default: throw new RoboticsException (context.format + "is not a supported format");
            }
        }

        /// <summary>
        /// Only SAVE and COPY are accepted, and only the V0 and V2 formats. Anything else throws.
        /// </summary>
        public override void Save (DataSerializationContext context)
        {
            if (context == null)
                throw new ArgumentNullException (nameof (context));

            switch (context.reason)
            {
                case DataSerializationReason.SAVE:
                case DataSerializationReason.COPY:
                    {
                        switch (context.format)
                        {
                            case DataFormat.DATA_V0:
                                {
                                    // V0 writes to the current node itself, the child element that
                                    // MDescV0 and MDescV1 create; they add blend, leave and reach.
                                    DataSerializationContextV0 context_v0 = (DataSerializationContextV0)context;

                                    context_v0.current.AddAttribute ("accel",    this.accel);
                                    context_v0.current.AddAttribute ("vel",      this.vel);
                                    context_v0.current.AddAttribute ("decel",    this.decel);
                                    context_v0.current.AddAttribute ("tvel",     this.tvel);
                                    context_v0.current.AddAttribute ("rvel",     this.rvel);
                                    break;
                                }
                            case DataFormat.DATA_V2:
                                {
                                    DataSerializationContextV2 context_v2 = (DataSerializationContextV2)context;
                                    // Each default passed here equals the default that Load uses
                                    // for the same attribute.
                                    context_v2.current.AddAttribute ("accel", this.accel, 100.0);
                                    context_v2.current.AddAttribute ("vel", this.vel, 100.0);
                                    context_v2.current.AddAttribute ("decel", this.decel, 100.0);
                                    context_v2.current.AddAttribute ("tvel", this.tvel, 99999.0);
                                    context_v2.current.AddAttribute ("rvel", this.rvel, 99999.0);
                                    context_v2.current.AddAttribute ("leave", this.leave, 50.0);
                                    context_v2.current.AddAttribute ("reach", this.reach, 50.0);
                                    break;
                                }
                            default: throw new RoboticsException (context.format + "is not a supported format");
                        }

                        break;
                    }
                default: throw new RoboticsException (context.reason + "is not a supported reason");
            }

            base.Save (context);
        }

        /// <summary>
        ///     Called when a visitor must visit this object.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void Accept (ISystemStructVisitor visitor) => visitor.Visit (this);

        /// <summary>
        ///     Called when a visitor must visit this object.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void Accept (IValueVisitor visitor) => visitor.Visit (this);
    }
}
