using System;
using System.Collections.Generic;

using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Represents a structured base type that only names the kind of its subtypes (point, joint,
    /// config); no value or data section exists for it.
    /// </summary>
    [Serializable]
    public abstract class AbstractType : SystemStructType
    {
        #region public

        /// <inheritdoc/>
        public override bool IsAbstract { get { return true; } }

        /// <inheritdoc/>
        /// <exception cref="NotSupportedException">An abstract type has no values.</exception>
        public override Value CreateValue()
        {
            throw new NotSupportedException(string.Format("Type {0} is abstract and has no values.", Name));
        }

        /// <inheritdoc/>
        /// <exception cref="NotSupportedException">An abstract type has no values.</exception>
        public override Value CreateValue(DataDeserializationContext context)
        {
            throw new NotSupportedException(string.Format("Type {0} is abstract and has no values.", Name));
        }

        #endregion

        #region protected

        /// <summary>
        /// Initializes a new instance of the <see cref="AbstractType"/> class with the specified parameters.
        /// </summary>
        /// <param name="name">The type name.</param>
        /// <param name="fields">The fields shared by the subtypes.</param>
        protected AbstractType(string name, IList<SystemFieldType> fields)
            : base(name, fields)
        {
        }

        #endregion
    }
}
