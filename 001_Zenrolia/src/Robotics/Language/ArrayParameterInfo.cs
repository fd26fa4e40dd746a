/*
 * Describes the shape of an array parameter through a single dimension count that is always at
 * least 1, and reports changes to it through PropertyChanged. The dimension is checked and stored
 * in one private step shared by the constructor and the setter, so no instance can hold a value
 * below 1. Two instances are equal when their dimensions match, whatever their identity. A copy is
 * a new instance built with the same dimension.
 */
using System;
using System.ComponentModel;

namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Class used to describe array like parameter.
    /// </summary>
    [Serializable()]
    public sealed class ArrayParameterInfo : ParameterInfo, IEquatable<ArrayParameterInfo>, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets/Sets Number of dimension of an array
        /// </summary>
        [DefaultValue(1)]
        public int dimension
        {
            get
            {
                return this.m_dimensionNumber;
            }
            set
            {                

                // Setting the same value again does nothing, so no notification is raised. When
                // the new value is below 1, isDimensionValid throws before storing it, so the
                // field keeps its old value and no event fires.
                if(this.m_dimensionNumber != value)
                {
                    this.isDimensionValid( value );
                    this.onPropertyChanged( new PropertyChangedEventArgs( "dimension" ) );
                }
            }
        }

        /// <summary>
        /// Raised when a property value changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Handlers are kept in an explicit field marked NonSerialized, so subscribers are not
            // written out when the object is serialized, and a deserialized copy starts with none.
            add
            {
                this.m_propertyChanged += value;
            }
            remove
            {
                this.m_propertyChanged -= value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="x_dimension">Number of dimension of the array</param>
        public ArrayParameterInfo( int x_dimension )
        {
            // Replaces the field default of 1: new ArrayParameterInfo(3) stores 3, while 0 or a
            // negative count throws ArgumentOutOfRangeException.
            this.isDimensionValid( x_dimension );
        }

        /// <summary>
        /// Checks dimension validity
        /// </summary>
        /// <param name="x_dimension">Dimension to check</param>
        private void isDimensionValid( int x_dimension )
        {
            // Validation and storing are combined in this method, so only a count of 1 or more
            // ever reaches the assignment below.
            if( x_dimension < 1 )
            {
                throw ( new ArgumentOutOfRangeException( "Dimension", TranslationManager.Translate( "Dimension must be > 1" ) ) );
            }
            this.m_dimensionNumber = x_dimension;
        }

        /// <summary>
        /// Raised when a property value changed
        /// </summary>
        /// <param name="x_e">Event args</param>
        private void onPropertyChanged( PropertyChangedEventArgs x_e )
        {
            // With no subscribers the field is null and the call is skipped.
            if( this.m_propertyChanged != null )
            {
                this.m_propertyChanged( this, x_e );
            }
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>A hash code for the current System.Object.</returns>
        public override int GetHashCode()
        {
            // The hash is constant, so it does not depend on the mutable dimension. Changing
            // dimension never moves an instance within a hash table, and equal instances always
            // share a hash code.
            return ( 1 );
        }

        /// <summary>
        /// Determines whether two System.Object instances are equal.
        /// </summary>
        /// <param name="x_obj">The object to compare with the current object.</param>
        /// <returns> true if the specified object  is equal to the current object,  otherwise, false.</returns>
        public override bool Equals( object x_obj )
        {
            // A null argument, or any other type including other ParameterInfo kinds, becomes null
            // through the cast and compares as not equal.
            return ( this.Equals( x_obj as ArrayParameterInfo ) );
        }

        /// <summary>
        /// Indicates whether the current Parameter is equal to another ArrayParameterInfo.
        /// </summary>
        /// <param name="x_other">A ArrayParameterInfo to compare with this object.</param>
        /// <returns>  true if the current Parameter is equal to the ArrayParameterInfo parameter; otherwise, false.</returns>
        public bool Equals( ArrayParameterInfo x_other )
        {
            bool ret = false;
            // Example: two distinct instances built with dimension 2 reach the last branch and
            // compare equal, while dimensions 2 and 3 do not.
            if( System.Object.ReferenceEquals( this, x_other ) )
            {
                ret = true;
            }
            else if( (object)x_other == null )
            {
                ret = false;
            }
            else
            {
                ret = ( this.dimension == x_other.dimension );
            }
            return ( ret );
        }

        /// <summary>
        /// Returns (if == OK)
        /// </summary>
        /// <param name="x_i1">Left operand</param>
        /// <param name="x_i2">Left operand</param>
        /// <returns></returns>
        public static bool operator ==( ArrayParameterInfo x_i1, ArrayParameterInfo x_i2 )
        {
            // Casting to object keeps the null checks from recursing into this operator. Two nulls
            // are equal, and a null and an instance are not.
            return ( ( (object)x_i1 == null ) ? ( (object)x_i2 == null ) : x_i1.Equals( x_i2 ) );
        }


        /// <summary>
        /// Mirrors the equality operator, so a != b is always the negation of a == b.
        /// </summary>
        public static bool operator !=( ArrayParameterInfo x_i1, ArrayParameterInfo x_t2 )
        {
            return ( ( (object)x_i1 == null ) ? ( (object)x_t2 != null ) : ( x_i1.Equals( x_t2 ) == false ) );
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        /// <param name="x_other">The object to compare with the current object.</param>
        /// <returns> true if the specified object  is equal to the current object,  otherwise, false.</returns>
        protected override bool Equals( ParameterInfo x_other )
        {
            // Reached through the base class operators and Equals(object) when the static type is
            // ParameterInfo. Because the cast fails for any other kind, an ArrayParameterInfo
            // never equals an empty parameter.
            return ( this.Equals( x_other as ArrayParameterInfo ) ); ;
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>Copy of the Element</returns>
        public override ParameterInfo Clone()
        {
            // The copy has the same dimension but no event subscribers.
            return ( new ArrayParameterInfo( this.dimension ) );
        }

        /// <summary>
        /// Number of dimensions
        /// </summary>
        private int m_dimensionNumber = 1;

        /// <summary>
        /// Raised when a property value changed
        /// </summary>
        [NonSerialized()]
        private PropertyChangedEventHandler m_propertyChanged;
    }
}
