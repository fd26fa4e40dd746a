using System;
using System.Collections.Generic;

namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Offers the possibility to process processor information.
    /// </summary>
    [Serializable]
    public class VALPrototype : IFormattable
    {
        private List<VALPrototypeParameter> m_parameters = new List<VALPrototypeParameter>();
        private bool m_isLibrary;
        private string m_return;
        private VALFunction m_function;

        /// <summary>
        /// Initializes an empty instance of the <see cref="VALPrototype"/> class.
        /// </summary>
        /// <param name="x_function">A <see cref="VALFunction"/>.</param>
        public VALPrototype(VALFunction x_function)
        {
            if (x_function == null)
            {
                throw new ArgumentNullException("x_function");
            }
            // The return type starts as the void keyword unless a constructor overload sets it.
            m_return = Types.VoidType.keyword;
            m_function = x_function;
            // Constructing a prototype registers it in the function's interfaces. Every instance
            // therefore changes its function, and creating two prototypes adds two entries.
            m_function.interfaces.Add(this);
        }

        /// <summary>
        /// Initializes an empty instance of the <see cref="VALPrototype"/> class.
        /// </summary>
        /// <param name="x_function">A <see cref="VALFunction"/>.</param>
        /// <param name="x_isLib">Boolean to determinate if the prototype is a library.</param>
        /// <param name="x_return">Default return value.</param>
        public VALPrototype(VALFunction x_function, bool x_isLib, string x_return)
            : this(x_function)
        {
            m_isLibrary = x_isLib;
            // This overwrites the void default set by the chained constructor, including with
            // null.
            m_return = x_return;
        }

        /// <summary>
        /// Gets or sets the default return value.
        /// </summary>
        public string returnType
        {
            get
            {
                return m_return;
            }
            set
            {
                m_return = value;
            }
        }
      
        /// <summary>
        /// Gets or sets a boolean to know if the prototype is a library.
        /// </summary>
        public bool library
        {
            get
            {
                return m_isLibrary;
            }
            set
            {
                m_isLibrary = value;
            }
        }

        /// <summary>
        /// Gets a collection of parameters.
        /// </summary>
        public IList<VALPrototypeParameter> parameters
        {
            get
            {
                return m_parameters;
            }
        }

        /// <summary>
        /// Gets the prototype function.
        /// </summary>
        public VALFunction function
        {
            get
            {
                return m_function;
            }
        }

        /// <summary>
        /// Returns a <see cref="String"/> representation of the <see cref="VALPrototype"/>.
        /// </summary>
        /// <returns>A <see cref="string"/>.</returns>
        public override string ToString()
        {
            // Formats with a null format string and a new default format info.
            return VALPrototypeFormatInfo.FormatPrototype(this, null, new VALPrototypeFormatInfo());
        }

        /// <summary>
        /// Determines whether the specified <see cref="Object"/> has the same values as the current <see cref="VALPrototype"/>.
        /// </summary>
        /// <param name="x_obj">A <see cref="Object"/> to evaluate.</param>
        /// <returns><see langword="true"/> if the specified <see cref="Object"/> is equal to the current <see cref="VALPrototype"/>; otherwise, <see langword="false"/>.</returns>
        public override bool Equals(object x_obj)
        {
            bool result = false;

            if (x_obj == this)
            {
                result = true;
            }
            else
            {
                var pt = x_obj as VALPrototype;
                if (pt != null)
                {
                    var o = pt;
                    // Prototypes are equal when the function name, the library flag, the return
                    // type, and the parameter count and order all match. The function itself is
                    // compared only by name.
                    result = function.name == o.function.name &&
                             library == o.library &&
                             returnType == o.returnType &&
                             parameters.Count == o.parameters.Count;
                    using (var thisEnumerator = parameters.GetEnumerator())
                    using (var xObjEnumerator = o.parameters.GetEnumerator())
                    {
                        // The counts were already compared, so both enumerators have the same
                        // length. The loop stops at the first mismatch.
                        while (result && thisEnumerator.MoveNext())
                        {
                            result &= xObjEnumerator.MoveNext() && thisEnumerator.Current == xObjEnumerator.Current;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the hash code for the current <see cref="VALPrototype"/>.
        /// </summary>
        /// <returns>A <see cref="Int32"/>.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = function.name == null ? 0 : function.name.GetHashCode();
                hash = hash * 31 + library.GetHashCode();
                hash = hash * 31 + (returnType == null ? 0 : returnType.GetHashCode());
                hash = hash * 31 + parameters.Count;
                return hash;
            }
        }

        /// <summary>
        /// Returns a <see cref="String"/> representation of the <see cref="VALPrototype"/>.
        /// </summary>
        /// <param name="x_format">The format.</param>
        /// <param name="x_provider">An object that specifies culture-specific formatting.</param>
        /// <returns>A <see cref="string"/>.</returns>
        public string ToString(string x_format, IFormatProvider x_provider)
        {
            // The provider is passed to getInstance, which chooses the format info used.
            return VALPrototypeFormatInfo.FormatPrototype(this, x_format, VALPrototypeFormatInfo.getInstance(x_provider));
        }

    }
}
