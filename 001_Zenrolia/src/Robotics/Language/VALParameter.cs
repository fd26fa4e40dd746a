/*
 * Holds one parameter of a program: its name, type, kind, by-value flag and kind-specific
 * information, and raises property change notifications through ReactiveUI. Each public
 * constructor fixes the kind: an int dimension gives an array, a bool gives an element, and no
 * extra argument gives a hashtable. All of them pass through one private constructor that rejects
 * null arguments and any information that does not fit the kind. Changing Kind afterwards resets
 * Info and ByValue to match the new kind. The owning collection sets and clears the internal
 * Parameters property as items are added and removed, and Program is read through it.
 */
using System;
using System.Diagnostics;
using ReactiveUI;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Definition of a parameter used by a valProgram.
    /// </summary>
    [DebuggerDisplay("Name = {Name}, Type = {Type.Name}, Kind = {Kind}")]
	public sealed class VALParameter : ReactiveObject, IFormattable, ICloneable
	{
		/// <summary>
		/// Format used when none is given: type, reference marker, name and dimension, such as
		/// "num&amp; x[3]".
		/// </summary>
		internal const string DEFAULT_PARAMETER_FORMAT = "tr nd";

		/// <summary>
		/// Gets/Sets Name of the program parameter Parameter Name cannot be null or empty
        /// Set can raise an ArgumentNullException if null value is assigned.
		/// </summary>
		public string Name
		{
			get
			{
                return ( this.m_name );
			}
            set
            {
                // RaiseAndSetIfChanged assigns and notifies only when the value differs. No null
                // or empty check is made here; the private constructor is the only place a null
                // name is rejected.
                this.RaiseAndSetIfChanged( ref this.m_name, value ); 
            }
		}

		/// <summary>
		/// Gets/Sets Type of program parameter.
        /// Set accept Null value
		/// </summary>		
		public RoboticsType Type
		{
            get
            {
                return ( this.m_type );
            }
            set
            {
                // Null is accepted here, although construction requires a non-null type.
                this.RaiseAndSetIfChanged( ref this.m_type, value ); 
            }
		}

        #region Parameters

        /// <summary>
        /// Gets the parents object which owns the parameters;
        /// </summary>
        public VALProgram Program
        {
            get
            {
                // Null when the parameter belongs to no collection, or when that collection has no
                // program or its program has been collected.
                return ( this.m_parameters?.Program );
            }
        }

        /// <summary>
        /// Gets/sets parent; This method can be used internaly only.
        /// Set raise "NotSupportedException" exception if Set is considered as not OK;
        /// </summary>
        internal VALParameterCollection Parameters
        {
            get
            {
                return ( this.m_parameters );
            }
            set
            {
                // Assigning the current collection again is a no-op, so re-adding to the same
                // collection does not throw.
                if( this.m_parameters != value )
                {
                    // Only a direct move from one collection to another is refused. Attaching from
                    // null and detaching to null are both allowed, so a parameter must leave its
                    // collection before it can join another.
                    if( ( this.m_parameters != null ) && ( value != null ) )
                    {
                        throw ( new NotSupportedException( "This parameter already belongs to an other valProgram" ) );
                    }
                    this.m_parameters = value;                    
                }                
            }
        }
        #endregion

        /// <summary>
        /// Gets/Sets ByValue Mode (only supported by static collection. 
        /// </summary>
		public bool ByValue
		{
            get
            {
                return ( this.m_byValue );
            }
            set
            {
                // A later change of Kind overwrites this flag, so set it after setting Kind.
                this.RaiseAndSetIfChanged( ref this.m_byValue, value );
            }
		}

        /// <summary>
        /// Gets the kind of parameter.
        /// </summary>
		public ParameterKind Kind
		{
			get
			{
				return ( this.m_kind );
			}
            set
            {
                // m_kind is stored before Info and ByValue change, so handlers of those
                // notifications already see the new kind; Kind itself is announced last.
                if( this.m_kind != value )
                {
                    this.m_kind = value;
                    // Info and ByValue use default equality, so only real changes are announced.
                    // Example: going from Hashtable to Element leaves Info on an empty instance
                    // with no notification. ByValue then flips from false to true with one
                    // notification, and Kind is raised last. A kind value outside these three
                    // cases changes only the kind.
                    switch( value )
                    {
                        // A new array always starts with one dimension, whatever dimension an
                        // earlier array kind had.
                        case ParameterKind.Array: this.Info = new ArrayParameterInfo( 1 ); this.ByValue = false; break;
                        case ParameterKind.Hashtable: this.Info = ParameterInfo.empty; this.ByValue = false; break;
                        case ParameterKind.Element: this.Info = ParameterInfo.empty; this.ByValue = true; break;
                    }
                    this.RaisePropertyChanged( "Kind" );                    
                }
            }
		}
        /// <summary>
        /// Gets the array indices or empty if it is not an array.
        /// </summary>
        public ParameterInfo Info
        {
            get
            {
                return ( this.m_info );
            }
            // Private, so Info changes only through construction or Kind, which keeps it matched
            // to the kind.
            private set
            {
                this.RaiseAndSetIfChanged( ref this.m_info, value );
            }
        }        

        /// <summary>
        /// Constructor of a paramter
        /// </summary>
        /// <param name="x_name">Name of the parameter, parameter cannot be empty or null</param>
        /// <param name="x_type">Type of the parameter Can be null.</param>
        /// <param name="x_kind">Kind of the parameter (Array/Element, . . .)</param>
        /// <param name="x_byValue">True if passed by value, for static collection only.</param>        
        /// <param name="x_inf">Addtionnal informations for parameter</param>
        private VALParameter( string x_name, RoboticsType x_type, ParameterKind x_kind , bool x_byValue, ParameterInfo x_inf )
        {
            // Only null is checked; an empty name is accepted.
            if( x_name == null )
            {
                throw ( new ArgumentNullException( "x_array" ) );
            }
            if( x_type == null )
            {
                throw ( new ArgumentNullException( "x_type" ) );
            }
            if( x_inf == null )
            {
                throw ( new ArgumentNullException( "x_inf" ) );
            }

            // Pairs each kind with its information: an array needs an ArrayParameterInfo, and a
            // hashtable or element needs an empty instance. The != comparison goes through
            // ParameterInfo equality, which matches any empty instance by type, so a cloned empty
            // info passes as well as the shared one.
            switch( x_kind )
            {
                case ParameterKind.Array: if( (x_inf is ArrayParameterInfo) == false ) { throw ( new ArgumentException( "if kind the parameter is declared as an array, parameter info must be 'ArrayParameterInfo'." ) ); } break;
                case ParameterKind.Hashtable: if( x_inf != ParameterInfo.empty ) { throw ( new ArgumentException( "Kind of parameter is hastable, indice or array are not supported" ) ); } break;
                case ParameterKind.Element: if( x_inf != ParameterInfo.empty ) { throw ( new ArgumentException( "Kind of parameter is element, indice or array are not supported." ) ); } break;
                // Any other kind value is refused.
                default:throw( new NotSupportedException("This kind of parameter is not supported yeat.") );
            }

            // Fields are set directly rather than through the properties, so construction raises
            // no notifications and the resets in the Kind setter are not applied. ByValue keeps
            // the value passed in, and Parameters starts null.
            this.m_name = x_name;
            this.m_type = x_type;
            this.m_byValue =  x_byValue;
            this.m_kind = x_kind;
            this.m_info = x_inf;
        }

        /// <summary>
        /// Parameter constructor.
        /// </summary>
        /// <param name="name">Name of the parameter, parameter cannot be empty or null</param>
        /// <param name="type">Type of the parameter</param>
        /// <param name="dimension">DImension of the parameter</param>

        public VALParameter( string name, RoboticsType type, int dimension): this(name,type, ParameterKind.Array, false, new ArrayParameterInfo(dimension))
        {
        }

        /// <summary>
        /// Parameter constructor
        /// </summary>
        /// <param name="name">Name of the parameter, parameter cannot be empty or null</param>
        /// <param name="type">Type of the parameter</param>
        /// <param name="byValue">used in static mode to specify to the parameter must be pass by value of pass by variable</param>
        public VALParameter( string name, RoboticsType type, bool byValue ) : this( name, type,  ParameterKind.Element, byValue, ParameterInfo.empty )
        {
        }

        /// <summary>
        /// Parameter constructor
        /// </summary>
        /// <param name="name">Name of the parameter, parameter cannot be empty or null</param>
        /// <param name="type">Type of the parameter</param>
        public VALParameter( string name, RoboticsType type) : this( name, type, ParameterKind.Hashtable, false, ParameterInfo.empty )
        {
        }

        /// <summary>
        /// Formats the value of the current instance using the specified format.
        /// </summary>
        /// <param name="format">The format to use</param>
        /// <param name="provider">he provider to use to format the value</param>
        /// <returns> The value of the current instance in the specified format.</returns>
        public string ToString( string format , IFormatProvider provider )
        {
            // Formatting is delegated, with the provider turned into format info before the call.
            return ( VALParameterFormatInfo.formatToString( this, format, VALParameterFormatInfo.getInstance( provider ) ) );
        }

        /// <summary>
        /// Converts the numeric value of this instance to its equivalent string representation. 
        /// </summary>
        /// <returns>The string representation of the value of this parameter</returns>
        public override string ToString()
        {
            // Passes null format and provider, leaving the defaults to the formatting helper.
            return ( this.ToString( null, null ) );
        }

        #region Implements ICloneable

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        object ICloneable.Clone()
        {
            return ( this.Clone() );
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new VALParameter that is a copy of this instance.</returns>
        public VALParameter Clone()
        {
            // Info is cloned, so the copy does not share an array description with the original.
            // Parameters is not carried over, so the copy belongs to no collection until it is
            // added to one.
            return ( new VALParameter( this.Name, this.Type, this.Kind, this.ByValue, this.Info.Clone() ) );
        }

        #endregion

        /// <summary>
        /// Kind of the parameter
        /// </summary>
        private ParameterKind m_kind;

        /// <summary>
        /// Additionnal informations of the parameter
        /// </summary>
        private ParameterInfo m_info;

        /// <summary>
        /// Name of the parameter
        /// </summary>
        private string m_name;

        /// <summary>
        /// Type of the parameter
        /// </summary>
        private RoboticsType m_type;

        /// <summary>
        /// Collection which owns the parameter
        /// </summary>
        private VALParameterCollection m_parameters;

        /// <summary>
        /// True if passed by value
        /// </summary>
        private bool m_byValue;
    }
}
