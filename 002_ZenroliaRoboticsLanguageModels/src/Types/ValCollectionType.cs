/*
 * Abstract base for collection types that wrap an item type, with each subclass supplying its own
 * conversion rule. The name comes from the constructor, while kinematics and ToString come from
 * the item type. The operator lists start empty, methods are always empty, and the base type is
 * null through an explicit interface member.
 */
using System.Collections.Generic;
using System.Linq;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.Types
{
    public abstract class ValCollectionType : IValType
    {
        public string Name { get; }

        /// <summary>
        /// Kinematics are forwarded to the item type, so ItemType must be non-null whenever this
        /// property or ToString is used.
        /// </summary>
        public IList<Kinematic> Kinematics => ItemType.Kinematics;

        public bool IsAbstract => false;

        public IEnumerable<IValField> Fields { get; }

        public virtual IEnumerable<ValUnaryOperator> UnaryOperators { get; }

        public virtual IEnumerable<ValBinaryOperator> BinaryOperators { get; }

        public IEnumerable<IValFunction> Methods => Enumerable.Empty<IValFunction>();

        IValType IValType.BaseType => null;

        public IValType ItemType { get; }

        protected ValCollectionType(IValType itemType, string name)
            : this(itemType, name, Enumerable.Empty<IValField>())
        {
        }

        protected ValCollectionType(IValType itemType, string name, IEnumerable<IValField> fields)
        {
            ItemType = itemType;
            Name = name;
            Fields = fields;

            UnaryOperators = Enumerable.Empty<ValUnaryOperator>();
            BinaryOperators = Enumerable.Empty<ValBinaryOperator>();
        }

        public abstract bool CanConvertTo(IProgramContext programContext, IValType type);


        public override string ToString()
        {
            return ItemType.ToString();
        }
    }
}
