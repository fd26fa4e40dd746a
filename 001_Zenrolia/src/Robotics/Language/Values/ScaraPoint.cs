using System;
using System.Diagnostics;
using System.Xml.Linq;

using Zenrolia.Robotics.Collections;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Values
{
    /// <summary>
    /// Scara point.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("X = {trsf.x}, Y = {trsf.y}, Z = {trsf.z}, RX = {trsf.rx}, RY = {trsf.ry}, RZ = {trsf.rz}, Shoulder = {config.shoulder.value}")]
    public sealed class ScaraPoint : Point<ScaraConfig>
    {
        /// <summary>
        /// Initializes a new instance of tye ScaraPoint.
        /// </summary>
        internal ScaraPoint()
            : base(null, ScaraPointType.Instance)
        {
        }

        /// <summary>
        /// Initializes a new instance of type ScaraPoint.
        /// </summary>
        /// <param name="frame">The reference frame.</param>
        internal ScaraPoint(Frame frame)
            : base(frame, ScaraPointType.Instance)
        {
        }

        /// <summary>
        /// Initializes a new instance of type ScaraPoint.
        /// </summary>
        /// <param name="value">A ScaraPoint to copy.</param>
        internal ScaraPoint(ScaraPoint value)
            : base(value)
        {
        }

        /// <summary>
        /// Reads the shoulder setting and the six pose values; missing attributes load as SSAME and
        /// 0.0.
        /// </summary>
        protected override void Load(DataDeserializationContext x_context)
        {
            if (x_context == null) throw new ArgumentNullException("x_context");

            switch (x_context.format)
            {
                case DataFormat.DATA_V0:
                    var contextV0 = (DataDeserializationContextV0)x_context;
                    // DATA_V0 stores the shoulder in a child "config" element and the pose in a
                    // child "point" element.
                    XElement elem = contextV0.current.Element(DataContextV0.DATA_NAMESPACE + "config");
                    config.shoulder.Value = elem.GetEnumAttribute("shoulder", ShoulderValue.SSAME);

                    elem = contextV0.current.Element(DataContextV0.DATA_NAMESPACE + "point");
                    trsf.x = elem.GetValueAttribute("x", 0.0);
                    trsf.y = elem.GetValueAttribute("y", 0.0);
                    trsf.z = elem.GetValueAttribute("z", 0.0);
                    // The rotations are stored under the names "ox", "oy" and "oz" but map to rx,
                    // ry and rz.
                    trsf.rx = elem.GetValueAttribute("ox", 0.0);
                    trsf.ry = elem.GetValueAttribute("oy", 0.0);
                    trsf.rz = elem.GetValueAttribute("oz", 0.0);
                    break;

                case DataFormat.DATA_V2:
                    DataDeserializationContextV2 contextV2 = (DataDeserializationContextV2)x_context;
                    config.shoulder.Value = contextV2.current.GetEnumAttribute("shoulder", ShoulderValue.SSAME);
                    trsf.x = contextV2.current.GetValueAttribute("x", 0.0);
                    trsf.y = contextV2.current.GetValueAttribute("y", 0.0);
                    trsf.z = contextV2.current.GetValueAttribute("z", 0.0);
                    trsf.rx = contextV2.current.GetValueAttribute("ox", 0.0);
                    trsf.ry = contextV2.current.GetValueAttribute("oy", 0.0);
                    trsf.rz = contextV2.current.GetValueAttribute("oz", 0.0);
                    break;

                default: 
                    throw new RoboticsException("Unsupported data serialization format");
            }

            // The base load runs last, after this type has filled its own fields.
            base.Load(x_context);
        }

        /// <summary>
        /// Writes the pose and shoulder setting; only FILE and PACKET reasons are accepted.
        /// </summary>
        public override void Save(DataSerializationContext x_context)
        {
            if (x_context == null) throw new ArgumentNullException("x_context");

            switch (x_context.reason)
            {
                case DataSerializationReason.FILE:
                case DataSerializationReason.PACKET:
                    switch (x_context.format)
                    {
                        case DataFormat.DATA_V0:
                            var contextV0 = (DataSerializationContextV0)x_context;

                            var point = new DataSerializationContextV0(contextV0, new XElement(DataContextV0.DATA_NAMESPACE + "point"), true);
                            point.current.AddNamedValueAttributeV0("x", trsf.x);
                            point.current.AddNamedValueAttributeV0("y", trsf.y);
                            point.current.AddNamedValueAttributeV0("z", trsf.z);
                            point.current.AddNamedValueAttributeV0("ox", trsf.rx);
                            point.current.AddNamedValueAttributeV0("oy", trsf.ry);
                            point.current.AddNamedValueAttributeV0("oz", trsf.rz);

                            // The config element is added after the point element, so this is the
                            // order of the children in V0 output.
                            var configContext = new DataSerializationContextV0(contextV0, new XElement(DataContextV0.DATA_NAMESPACE + "config"), true);
                            configContext.current.AddEnumAttributeV0("shoulder", this.config.shoulder.Value);
                            break;

                        case DataFormat.DATA_V2:
                            var contextV2 = (DataSerializationContextV2)x_context;
                            contextV2.current.AddValueAttributeV2("x", trsf.x, 0d);
                            contextV2.current.AddValueAttributeV2("y", trsf.y, 0d);
                            contextV2.current.AddValueAttributeV2("z", trsf.z, 0d);
                            contextV2.current.AddValueAttributeV2("ox", trsf.rx, 0d);
                            contextV2.current.AddValueAttributeV2("oy", trsf.ry, 0d);
                            contextV2.current.AddValueAttributeV2("oz", trsf.rz, 0d);
                            // SSAME is passed as the default value for the V2 shoulder attribute,
                            // matching the default that Load falls back to.
                            contextV2.current.AddEnumAttributeV2("shoulder", config.shoulder.Value, ShoulderValue.SSAME);
                            break;

                        default:
                            throw new RoboticsException("Unsupported data serialization format");
                    }
                    break;

                default: 
                    throw new RoboticsException("Unsupported data serialization reason");
            }

            base.Save(x_context);
        }

        public override Value Clone()
        {
            return new ScaraPoint(this);
        }
    }
}
