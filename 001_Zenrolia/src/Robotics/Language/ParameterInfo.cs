/*
 * Forms the base for extra information attached to a parameter, with value equality and cloning
 * left to each subclass through the protected abstract Equals(ParameterInfo) and the abstract
 * Clone. The object-based Equals, the IEquatable member and both operators all end in that one
 * virtual method, so a comparison follows the rules of the runtime type of the left operand. A
 * private nested subclass stands for parameters that carry no information and is exposed as one
 * shared instance. All instances of it compare equal, so comparing against the shared instance
 * tests for the empty kind rather than for that exact object.
 */
using System;

namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Base class used to implement additionnal information for parameters.
    /// </summary>
    [Serializable()]
    public abstract class ParameterInfo : IEquatable<ParameterInfo>, ICloneable
    {
        /// <summary>
        /// Shared instance of an empty parameter.
        /// </summary>
        public static ParameterInfo empty
        {
            // Returns the same instance on every call; it is created once when the type is
            // initialized.
            get
            {
                return ( m_empty );
            }
        }

        /// <summary>
        /// Equals an other object
        /// </summary>
        /// <param name="x_obj">Object to compare to</param>
        /// <returns>True if both object are value equals, otherwise false</returns>
        public override bool Equals( object x_obj )
        {
            // An argument that is not a ParameterInfo becomes null through the cast, and each
            // subclass override decides how null compares.
            return ( this.Equals( x_obj as ParameterInfo ) );
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current parameter.
        /// </summary>
        /// <param name="x_other">The object to compare with the current object.</param>
        /// <returns> true if the specified object  is equal to the current object,  otherwise, false.</returns>
        protected abstract bool Equals( ParameterInfo x_other );

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>A hash code for the current System.Object.</returns>
        public override int GetHashCode()
        {
            // Falls back to the reference-based hash of object. The subclasses shown replace it
            // with constant values, so value-equal instances hash alike.
            return ( base.GetHashCode() );
        }

        /// <summary>
        /// Returns (if == OK)
        /// </summary>
        /// <param name="x_i1">Left operand</param>
        /// <param name="x_i2">Left operand</param>
        /// <returns></returns>
        public static bool operator ==( ParameterInfo x_i1, ParameterInfo x_i2 )
        {
            // Casting to object avoids recursing into this operator for the null checks; otherwise
            // the virtual Equals of the left operand decides. Example: x_inf !=
            // ParameterInfo.empty, with x_inf an ArrayParameterInfo, calls the ArrayParameterInfo
            // override. Its cast to ArrayParameterInfo yields null, so the two are unequal and the
            // result is true.
            return ( ( (object)x_i1 == null ) ? ( (object)x_i2 == null ) : x_i1.Equals( x_i2 ) );
        }

        /// <summary>
        /// Returns (if != OK)
        /// </summary>
        /// <param name="x_i1">Left operand</param>
        /// <param name="x_i2">Left operand</param>
        /// <returns></returns>
        public static bool operator !=( ParameterInfo x_i1, ParameterInfo x_t2 )
        {
            // Always the negation of the equality operator above.
            return ( ( (object)x_i1 == null ) ? ( (object)x_t2 != null ) : ( x_i1.Equals( x_t2 ) == false ) );
        }

        #region Implements IEquatable<ParameterInfo>

        /// <summary>
        /// Indicates whether the current Parameter is equal to another ParameterInfo.
        /// </summary>
        /// <param name="x_other">A ParameterInfo to compare with this object.</param>
        /// <returns>  true if the current Parameter is equal to the ParameterInfo parameter; otherwise, false.</returns>
        bool IEquatable<ParameterInfo>.Equals( ParameterInfo x_other )
        {
            // The explicit implementation lets generic comparers such as
            // EqualityComparer<ParameterInfo>.Default reach the protected override.
            return ( this.Equals( x_other ) );
        }

        #endregion        

        #region Implements ICloneable

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        object ICloneable.Clone()
        {
            // Forwards to the typed Clone, so both clone paths return the same kind of copy.
            return ( this.Clone() );
        }
        #endregion
        /// <summary>
        /// Empty Instance
        /// </summary>
        private static readonly EmptyParameterInfo m_empty = new EmptyParameterInfo();

        /// <summary>
        /// Definition of an empty parameter for default initialization. 
        /// </summary>
        [Serializable()]
        private sealed class EmptyParameterInfo : ParameterInfo
        {
            /// <summary>
            /// Determines whether the specified System.Object is equal to the current System.Object.
            /// </summary>
            /// <param name="x_obj">The object to compare with the current object.</param>
            /// <returns> true if the specified object  is equal to the current object,  otherwise, false.</returns>
            public override bool Equals( object x_obj )
            {
                // The cast argument binds to the protected Equals(ParameterInfo) below, so null or
                // any other type gives false.
                return ( this.Equals( x_obj as EmptyParameterInfo ) );
            }

            /// <summary>
            /// Serves as a hash function for a particular type. 
            /// </summary>
            /// <returns>A hash code for the current System.Object.</returns>
            public override int GetHashCode()
            {
                // Every empty instance hashes to 0, which keeps hashing consistent with all of
                // them being equal.
                return ( 0 );
            }

            /// <summary>
            /// Determines whether the specified System.Object is equal to the current parameter.
            /// </summary>
            /// <param name="x_other">The object to compare with the current object.</param>
            /// <returns> true if the specified object  is equal to the current object,  otherwise, false.</returns>
            protected override bool Equals( ParameterInfo x_other )
            {
                // Equality is by type only, so a fresh EmptyParameterInfo, such as one made by
                // Clone, equals the shared instance.
                return ( x_other is EmptyParameterInfo );
            }

            /// <summary>
            /// Creates a new object that is a copy of the current instance.
            /// </summary>
            /// <returns>Copy of the Element</returns>
            public override ParameterInfo Clone()
            {
                // Returns a new instance rather than the shared one. Because equality is by type,
                // the copy still passes checks made against ParameterInfo.empty.
                return ( new EmptyParameterInfo() );
            }
        }

        #region Implements ICloneable

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public abstract ParameterInfo Clone();

        #endregion
    }
}
