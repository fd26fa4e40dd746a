using System;
using System.Diagnostics;

using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Values
{
    [Serializable]
    [DebuggerDisplay("Name = {name}, Value Type = {value.Type.Name}")]
    public class SystemField : ICloneable
    {
        private SystemStruct m_struct;
        private string m_name;
        private Value m_value;

        public SystemStruct structure
        {
            get { return m_struct; }
            internal set 
            {
                // A field can belong to one structure only; assigning null releases it so that it
                // can be assigned again.
                if (m_struct != null && value != null)
                    throw new NotSupportedException("This field already owned by a structure");
                m_struct = value; 
            }
        }

        public string name { get { return m_name; } }

        public Value value { get { return m_value; } }

        public SystemField(string name, Value value)
        {
            set_data(name, value);
        }

        public SystemField(SystemField field)
        {
            if (field == null) throw new ArgumentNullException("field");

            // The copy clones the value, so the two fields never share a Value object.
            set_data(field.name, field.value.Clone());
        }

        private void set_data(string name, Value value)
        {
            this.m_value = value;
            this.m_name = name;
            // The value's identifier is set to point back at this field, so a value should be
            // given to one field only.
            this.m_value.Identifier = new SystemFieldIdentifier(this);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public SystemField Clone()
        {
            return new SystemField(this);
        }
    }
}
