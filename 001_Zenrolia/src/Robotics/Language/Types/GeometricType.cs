using System.Collections.Generic;
using Zenrolia.Robotics.Collections;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Struct type whose values hang under a parent frame of FatherType.
    /// </summary>
    [System.Serializable]
    public abstract class GeometricType : SystemStructType
    {
        #region Properties

        public abstract GeometricType FatherType { get; }

        #endregion

        #region Constructors

        protected GeometricType(string name, IList<SystemFieldType> fields) : base(name, fields)
        {
        }

        #endregion

        #region Methods

        public abstract Child CreateValue(Father father);

        /// <summary>
        /// Compares by reference, so only the exact FatherType instance is accepted and subtypes or
        /// copies are not.
        /// </summary>
        public bool AcceptFather(RoboticsType fatherType) => ReferenceEquals(fatherType, FatherType);

        #region Collections

        /// <summary>
        /// Collections built without a father get null as their parent.
        /// </summary>
        public override Collection CreateHashtable() => new GeometricHashtableCollection(this, null);

        public override Collection CreateHashtable(DataDeserializationContext context) => new GeometricHashtableCollection(this, CreateHashtableValues(context), null);

        /// <summary>
        /// These overloads bind each new collection to the given father.
        /// </summary>
        public GeometricHashtableCollection CreateHashtable(Father father) => new GeometricHashtableCollection(this, father);

        public override Collection CreateArray(params int[] dimensions) => new GeometricArrayCollection(this, dimensions, null);

        public override Collection CreateArray(DataDeserializationContext context)
        {
            // Both the dimensions and the values are read from the same context.
            Value[] values = CreateArrayValues(context, out IList<int> dimensions);
            return new GeometricArrayCollection(this, dimensions, values, null);
        }

        public GeometricArrayCollection CreateArray(Father father, params int[] dimensions) => new GeometricArrayCollection(this, dimensions, father);

        #endregion

        public abstract void Accept(IGeometricTypeVisitor visitor);

        public override void Accept(ITypeVisitor visitor)
        {
            visitor.Visit(this);
        }

        #endregion
    }
}
