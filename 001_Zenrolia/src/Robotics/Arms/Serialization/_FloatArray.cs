using System;
using System.Xml.Serialization;
using System.Globalization;

namespace Zenrolia.Robotics.Arms.Serialization
{
    /// <summary>
    /// Name/value pair written as two XML attributes; the parameterless constructor is needed by
    /// XmlSerializer.
    /// </summary>
    public class _XmlType<CS8Type>
    {
        private string _name;
        private CS8Type _value;

        public _XmlType()
        {
        }
        public _XmlType(string x_name)
        {
            _name = x_name;
        }
        public _XmlType(string x_name, CS8Type x_value):this(x_name)
        {
            _value = x_value;
        }

        [XmlAttribute]
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        [XmlAttribute]
        public CS8Type value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
    }

    /// <summary>
    /// One indexed array entry, written as index and value attributes.
    /// </summary>
    public class _XmlArrayItem<CS8Type>
    {
        private int _index;
        private CS8Type _value;

        public _XmlArrayItem()
        {
        }

        public _XmlArrayItem(int x_index)
        {
            _index = x_index;
        }

        [XmlAttribute]
        public int index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }

        [XmlAttribute]
        public CS8Type value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
    }

    /// <summary>
    /// Fixed-size array of doubles; only the string form in xmlValues is serialized, so the text
    /// written does not depend on the current culture.
    /// </summary>
    public class _FloatArray
    {
        private string _name;
        private _XmlArrayItem<double>[] _values;
        private int _size;

        public _FloatArray()
        {
        }

        public _FloatArray(string x_name, int x_size)
        {
            _name = x_name;
            _size = x_size;
            // Slots start as null, so every item must be assigned before xmlValues is read or
            // written.
            _values = new _XmlArrayItem<double>[_size];
        }

        /// <summary>
        /// Read-only and not serialized, so after deserializing through the parameterless
        /// constructor the size stays 0 and the array stays null.
        /// </summary>
        public int size
        {
            get
            {
                return _size;
            }
        }

        [XmlAttribute]
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        [XmlIgnore]
        public _XmlArrayItem<double>[] values
        {
            get
            {
                return _values;
            }
            set
            {
                _values = value;
            }
        }

        [XmlElement("Float")]
        public _XmlArrayItem<string>[] xmlValues
        {
            get
            {
                _XmlArrayItem<string>[] xmlValues = new _XmlArrayItem<string>[_size];
                // Copies only the invariant decimal separator; the "E" format ignores
                // NumberDecimalDigits and always writes six fractional digits, for example 1.5
                // becomes "1.500000E+000".
                NumberFormatInfo formatInfo = new NumberFormatInfo();
                formatInfo.NumberDecimalSeparator = CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator;
                formatInfo.NumberDecimalDigits = 7;

                for (int i = 0; i < _size; ++i)
                {
                    xmlValues[i] = new _XmlArrayItem<string>(i);
                    xmlValues[i].value = _values[i].value.ToString("E", formatInfo);
                }
                return xmlValues;
            }

            // Rebuilds the items from the XML entries, placed by their index attribute, so an
            // array made by the parameterless constructor gets its size here.
            set
            {
                _size = value.Length;
                _values = new _XmlArrayItem<double>[_size];
                for (int i = 0; i < value.Length; ++i)
                {
                    _values[value[i].index] = new _XmlArrayItem<double>(value[i].index);
                    _values[value[i].index].value = Convert.ToDouble(value[i].value, CultureInfo.InvariantCulture);
                }
            }
        }
    }
}
