using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Zenrolia.Robotics.Arms.Serialization
{
    /// <summary>
    /// XML form of an arm: named strings plus two per-joint float arrays; the protected
    /// parameterless constructor leaves strings null for the deserializer to fill.
    /// </summary>
    public abstract class _Arm
    {
        protected int m_nbJoint;

        protected List<_XmlType<string>> m_strings;

        protected _FloatArray[] m_fa = new _FloatArray[2];

        [XmlElement("String")]
        public List<_XmlType<string>> strings
        {
            get
            {
                return m_strings;
            }
            set
            {
                m_strings = value;
            }
        }
        
        [XmlElement("FloatArray")]
        public _FloatArray[] floatArrays
        {
            get
            {
                return m_fa;
            }
            set
            {
                m_fa = value;
            }
        }

        protected _Arm()
        {
        }

        protected _Arm(IArm x_arm)
        {
            m_strings = new List<_XmlType<string>>();
            m_nbJoint = x_arm.Axes.Count;
            // The name is written as "name-revision", so with an empty revision it ends in a dash.
            m_strings.Add(new _XmlType<string>("name", x_arm.Name + "-" + x_arm.Revision));
            // Tuning is always written empty, whatever the arm's tuning is.
            m_strings.Add(new _XmlType<string>("tuning", string.Empty));
            // Written as the lower-case enum name, for example "floor", not the converter's
            // display text.
            m_strings.Add(new _XmlType<string>("mount", x_arm.Mount.ToString().ToLowerInvariant()));
            // One zero entry per joint, indexed from 0.
            m_fa[0] = new _FloatArray("ptp_default_values", m_nbJoint);
            for (int i = 0; i < m_fa[0].size; i++)
            {
                m_fa[0].values[i] = new _XmlArrayItem<double>(i);
                m_fa[0].values[i].value = 0.0;
            }

            m_fa[1] = new _FloatArray("articular_speed_limit", m_nbJoint);
            for (int j = 0; j < m_fa[1].size; j++)
            {
                m_fa[1].values[j] = new _XmlArrayItem<double>(j);
                // Joint 0 gets 1E-07 and every other joint gets 0; for six joints that is 1E-07,
                // 0, 0, 0, 0, 0.
                m_fa[1].values[j].value = (j == 0) ? 1E-07 : 0.0;
            }
        }
    }
}
