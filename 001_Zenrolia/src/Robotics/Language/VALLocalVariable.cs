using ReactiveUI;
using Zenrolia.Robotics.Language.Types;
using System;

namespace Zenrolia.Robotics.Language
{
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("Name = {Name}, Type = {Type.Name}, Kind = {Kind}")]
    public sealed class VALLocalVariable : ReactiveObject, IFormattable, ICloneable
    {
        /// <summary>
        /// Must never be null: the private constructor rejects null names, and the collection
        /// matches names by ordinal, case-sensitive comparison.
        /// </summary>
        string m_name;
        public string Name {
            get { return m_name; }
            set { this.RaiseAndSetIfChanged(ref m_name, value); }
        }

        Zenrolia.Robotics.Language.Types.RoboticsType m_type;
        public Zenrolia.Robotics.Language.Types.RoboticsType Type {
            get { return m_type; }
            set { this.RaiseAndSetIfChanged(ref m_type, value); }
        }

        LocalVariableKind m_kind;
        /// <summary>
        /// Changing the kind discards the previous shape. ARRAY starts as a single dimension of
        /// size 1, and HASHTABLE uses the shared empty info. Any other value throws after m_kind
        /// has already been assigned.
        /// </summary>
        public LocalVariableKind Kind
        {
            get { return m_kind; }
            set
            {
                if (m_kind != value)
                {
                    m_kind = value;

                    switch (m_kind)
                    {
                        case LocalVariableKind.ARRAY:
                            Info = new ArrayLocalVariableInfo(new[] { 1 });
                            break;

                        case LocalVariableKind.HASHTABLE:
                            Info = LocalVariableInfo.empty;
                            break;

                        default:
                            throw new NotSupportedException("Unsupported local variable kind.");
                    }

                    this.RaisePropertyChanged("Kind");
                }
            }
        }

        LocalVariableInfo m_info;
        /// <summary>
        /// Only the constructors and the Kind setter assign this, so Info always matches Kind:
        /// array info for ARRAY, the shared empty instance for HASHTABLE.
        /// </summary>
        public LocalVariableInfo Info {
            get { return m_info; }
            private set { this.RaiseAndSetIfChanged(ref m_info, value); }
        }

        public VALProgram Program {
            get { return m_locals?.Program; }
        }

        /// <summary>
        /// Kept in step by the owning collection's add and remove callbacks.
        /// </summary>
        VALLocalVariableCollection m_locals;
        internal VALLocalVariableCollection Locals
        {
            get { return m_locals; }
            set
            {
                if (m_locals != value)
                {
                    // A variable can belong to only one collection at a time. It can go from null
                    // to a collection or back to null, but adding it to a second collection before
                    // removing it from the first throws.
                    if (m_locals != null && value != null)
                    {
                        throw new NotSupportedException("Unable to setup new local variables collection.");
                    }

                    m_locals = value;
                }
            }
        }

        /// <summary>
        /// Every public constructor funnels through here, so the Kind/Info pairing is checked
        /// exactly once.
        /// </summary>
        private VALLocalVariable(string name, RoboticsType type, LocalVariableKind kind, LocalVariableInfo info)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            switch (kind)
            {
                case LocalVariableKind.ARRAY:
                    if (!(info is ArrayLocalVariableInfo))
                    {
                        throw new ArgumentException("Variable of kind {0} must have array information.", "info");
                    }
                    break;

                case LocalVariableKind.HASHTABLE:
                    if (info != LocalVariableInfo.empty)
                    {
                        throw new ArgumentException("Variable of kind {0} must have empty information.", "info");
                    }
                    break;

                default:
                    throw new NotSupportedException("Unsupported local variable kind.");
            }

            m_name = name;
            m_type = type;
            m_kind = kind;
            m_info = info;
        }

        /// <summary>
        /// Array variable, for example sizes 2, 3 gives a two-dimensional array.
        /// </summary>
        public VALLocalVariable(string name, RoboticsType type, params int[] sizes)
            : this(name, type, LocalVariableKind.ARRAY, new ArrayLocalVariableInfo(sizes))
        {
        }

        public VALLocalVariable(string name, RoboticsType type, System.Collections.Generic.IList<int> sizes)
            : this(name, type, LocalVariableKind.ARRAY, new ArrayLocalVariableInfo(sizes))
        {
        }

        /// <summary>
        /// With no sizes the variable is a string-keyed table, not an array.
        /// </summary>
        public VALLocalVariable(string name, RoboticsType type)
            : this(name, type, LocalVariableKind.HASHTABLE, LocalVariableInfo.empty)
        {
        }

        #region Overridden Methods

        public override string ToString()
        {
            return ToString(null, null);
        }

        #endregion //Overridden Methods

        #region Implementation of IFormattable

        /// <summary>
        /// A null format or provider falls back to the default layout and the default brackets.
        /// </summary>
        public string ToString(string format, IFormatProvider provider)
        {
            return VALLocalVariableFormatInfo.Format(this, format, VALLocalVariableFormatInfo.getInstance(provider));
        }

        #endregion //Implementation of IFormattable

        #region Implementation of ICloneable

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Info is cloned so the copy does not share its size data with the original. Locals is not
        /// copied, so the clone belongs to no collection and Program is null until it is added
        /// somewhere.
        /// </summary>
        public VALLocalVariable Clone()
        {
            return new VALLocalVariable(Name, Type, Kind, Info.Clone());
        }

        #endregion //Implementation of ICloneable
    }
}
