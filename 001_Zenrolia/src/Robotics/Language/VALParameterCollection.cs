/*
 * Keeps the parameters of one program in an observable list, keeps each item's owning-collection
 * link in step with membership, and looks parameters up by name. Both constructors hook
 * DynamicData's ActOnEveryObject, which runs one action for each item present or added and another
 * for each item removed. Added items therefore point back to this collection, and removed items
 * are detached. The owning program is held through a weak reference and can be set only once.
 */
using DynamicData;
using DynamicData.Binding;
using ReactiveUI;
using System;
using System.Collections.Generic;
using System.Linq;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Collection of additionnal parameters used to internal use in compiler.
    /// </summary>
    public class VALParameterCollection : ObservableCollectionExtended<VALParameter>
    {
        #region Program

        /// <summary>
        /// Gets parent. IF proram has been released return null;
        /// </summary>
        public VALProgram Program
        {
            get
            {
                // Returns null before a program is assigned and after the program has been
                // collected, since the weak reference does not keep it alive.
                return ( (VALProgram)this.m_refProgram?.Target );
            }
            internal set
            {
                // Once a program has been assigned, assigning another non-null program throws.
                if( ( value != null ) && ( this.m_refProgram != null ) )
                {
                    throw ( new NotSupportedException( "It is not possible to modify the parent of parameters collecion" ) );
                }
                this.m_refProgram = new WeakReference( value );
            }
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public VALParameterCollection()
        {
            // Adding a parameter that already belongs to another collection makes its ownership
            // assignment throw NotSupportedException.
            this.ActOnEveryObject<VALParameter, VALParameterCollection>( this.onSetItem, ( obj ) => { obj.Parameters = null; } );
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parameters">Initial parameters</param>
        public VALParameterCollection( IEnumerable<VALParameter> parameters) : base(parameters)
        {
            if( parameters == null ) 
            {
                throw ( new ArgumentNullException( "parameters" ) );
            }

            // The items passed in are already in the list when this runs and get their owner set
            // here; later additions are handled the same way.
            this.ActOnEveryObject<VALParameter, VALParameterCollection>( this.onAddCollection, ( obj ) => { obj.Parameters = null; } );
        }

        /// <summary>
        /// Returns OK if the program defines the specified parameter.
        /// </summary>
        /// <param name="name">Name of the parameter.</param>
        /// <returns>True if the program defines the specified parameter, otherwise, False.</returns>
        public bool Contains( string name )
        {
            if( name == null )
            {
                throw ( new ArgumentNullException( "name" ) );
            }

            // Names are compared with ordinal, case-sensitive string equality, and items with a
            // null name never match.
            return ( this.Any( ( item ) => ( object.Equals( item.Name, name ) ) ) );
        }

        /// <summary>
        /// Returns the Sought Parameter
        /// </summary>
        /// <param name="name">Name of the parameter.</param>
        /// <returns>The parameter with the specified name, or null if the program does not define it.</returns>
        public VALParameter GetByName( string name )
        {
            if( name == null )
            {
                throw ( new ArgumentNullException( "x_name" ) );
            }

            // With duplicate names, the first in list order is returned; null when none matches.
            return ( this.FirstOrDefault( ( item ) => ( object.Equals( item.Name, name ) ) ) );
        }

        #region Helpers
        /// <summary>
        /// Sets new parent
        /// </summary>
        /// <param name="x_item"></param>
        private void onSetItem( VALParameter x_item )
        {
            // Throws when the item already belongs to another collection.
            x_item.Parameters = this;
        }

        /// <summary>
        /// Sets new parent of an item of the initial collection
        /// </summary>
        /// <param name="x_item">Added item</param>
        private void onAddCollection( VALParameter x_item )
        {
            x_item.Parameters = this;
        }
        #endregion

        /// <summary>
        /// Weak reference to the parent program
        /// </summary>
        private WeakReference m_refProgram;
    }
}
