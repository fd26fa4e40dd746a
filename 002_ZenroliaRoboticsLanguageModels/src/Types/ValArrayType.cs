/*
 * Models array types whose conversion and equality depend on their rank. The public ValArrayType
 * is a thin wrapper: at construction it picks a one-dimensional or a multidimensional inner type,
 * then forwards its rank, operators, conversion checks, equality and hash code to it. A
 * one-dimensional array exposes its item type's fields, operators and base type, and converts
 * wherever its item type converts. A multidimensional array has no fields and never converts.
 */
namespace Zenrolia.Robotics.Language.Models.Types
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Zenrolia.Robotics.Language.Models.ContentProvider;

    public sealed class ValArrayType : ValCollectionType, IEquatable<ValArrayType>, IValArrayType, IValType
    {
        /// <summary>
        /// Holds either the one-dimensional or the multidimensional form. Everything beyond the
        /// name and fields comes from it.
        /// </summary>
        private readonly IValArrayType m_arrayType;

        public override IEnumerable<ValUnaryOperator> UnaryOperators => m_arrayType.UnaryOperators;

        public override IEnumerable<ValBinaryOperator> BinaryOperators => m_arrayType.BinaryOperators;

        public ValArrayType(IValType itemType, int dimension)
            : base(itemType, "Array<" + itemType.Name + ">", dimension == 1 ? itemType.Fields : Enumerable.Empty<IValField>())
        {
            // Any dimension other than 1 goes to the multidimensional form, whose constructor
            // rejects values below 2. So a dimension of 0 or -1 throws ArgumentOutOfRangeException
            // here.
            m_arrayType =
                (dimension != 1
                    ? (IValArrayType) new ValMultidimensionalArrayType(itemType, dimension)
                    : new ValMonodimensionalArrayType(itemType));
        }

        public int Dimension => m_arrayType.Dimension;

        public override bool CanConvertTo(IProgramContext programContext, IValType type)
        {
            // Another ValArrayType is unwrapped so the two inner forms are compared. For example,
            // two rank-1 arrays reduce to asking whether one item type converts to the other.
            return m_arrayType.CanConvertTo(programContext, type is ValArrayType arrayType ? arrayType.m_arrayType : type);
        }

        #region IEquatable<ValArrayType>

        public bool Equals(ValArrayType other)
        {
            // Two wrappers are equal when their inner forms are equal. So with the same item type,
            // dimension 3 equals dimension 3 but not dimension 2.
            return other != null && m_arrayType.Equals(other.m_arrayType);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ValArrayType);
        }

        public override int GetHashCode()
        {
            return m_arrayType.GetHashCode();
        }

        #endregion IEquatable<ValArrayType>
    }

    internal sealed class ValMultidimensionalArrayType : ValCollectionType, IEquatable<ValMultidimensionalArrayType>, IValArrayType, IValType
    {
        public int Dimension { get; }

        internal ValMultidimensionalArrayType(IValType itemType, int dimension)
            : base(itemType, "ArrayMultidimensional<" + itemType.Name + ">", Enumerable.Empty<IValField>())
        {
            if (dimension < 2)
            {
                throw new ArgumentOutOfRangeException("dimension", dimension, "The dimension should be greater than 1");
            }

            Dimension = dimension;
        }

        #region IEquatable<ValMultidimensionalArrayType>

        public bool Equals(ValMultidimensionalArrayType other)
        {
            return other != null && Equals(ItemType, other.ItemType) && Equals(Dimension, other.Dimension);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ValMultidimensionalArrayType);
        }

        public override int GetHashCode()
        {
            // Matches Equals: the same item type and dimension always give the same hash.
            return ItemType.GetHashCode() ^ Dimension.GetHashCode();
        }

        #endregion IEquatable<ValMultidimensionalArrayType>

        public override bool CanConvertTo(IProgramContext programContext, IValType type)
        {
            return false;
        }
    }

    internal sealed class ValMonodimensionalArrayType : ValCollectionType, IEquatable<ValMonodimensionalArrayType>, IValArrayType, IValType
    {
        private readonly IValType m_itemType;
        public int Dimension => 1;

        public IValType BaseType => m_itemType.BaseType;

        public override IEnumerable<ValUnaryOperator> UnaryOperators => m_itemType.UnaryOperators;

        public override IEnumerable<ValBinaryOperator> BinaryOperators => m_itemType.BinaryOperators;

        internal ValMonodimensionalArrayType(IValType itemType)
            : base(itemType, GetName(itemType), itemType.Fields)
        {
            m_itemType = itemType;
        }

        #region IEquatable<ValMonodimensionalArrayType>

        public bool Equals(ValMonodimensionalArrayType other)
        {
            // Rank is always 1 here, so only the item type is compared. object.Equals accepts a
            // null item type on either side.
            return other != null && Equals(ItemType, other.ItemType);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ValMonodimensionalArrayType);
        }

        public override int GetHashCode()
        {
            return ItemType.GetHashCode();
        }

        #endregion IEquatable<ValMonodimensionalArrayType>

        /// <summary>
        /// Runs as a base-constructor argument, so a null item type is rejected before
        /// itemType.Fields is read.
        /// </summary>
        private static string GetName(IValType itemType)
        {
            if (itemType == null)
            {
                throw new ArgumentNullException(nameof(itemType));
            }

            return $"ArrayRank1<{itemType.Name}>";
        }

        public override bool CanConvertTo(IProgramContext programContext, IValType type)
        {
            // Against another one-dimensional array, the two item types are compared. Against any
            // other type, the item type itself is tested, so the array converts to whatever its
            // item type converts to.
            return ItemType.CanConvertTo(programContext, type is ValMonodimensionalArrayType arrayType ? arrayType.ItemType : type);
        }
    }
}
