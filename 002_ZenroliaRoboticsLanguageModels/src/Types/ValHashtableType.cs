/*
 * Models a hashtable type defined by its item type. It exposes no fields, equals another hashtable
 * exactly when their item types are equal, and is never convertible to any other type.
 */
namespace Zenrolia.Robotics.Language.Models.Types
{
    using System;
    using System.Linq;
    using Zenrolia.Robotics.Language.Models.ContentProvider;

    public sealed class ValHashtableType : ValCollectionType, IEquatable<ValHashtableType>
    {
        public ValHashtableType(IValType itemType)
            : base(itemType, "Hashtable<" + itemType.Name + ">", Enumerable.Empty<IValField>())
        {
        }

        #region IEquatable<HashtableType>

        public bool Equals(ValHashtableType other)
        {
            // object.Equals compares the two item types even when either one is null.
            return other != null && Equals(ItemType, other.ItemType);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ValHashtableType);
        }

        public override int GetHashCode()
        {
            return ItemType.GetHashCode();
        }

        #endregion IEquatable<HashtableType>

        public override bool CanConvertTo(IProgramContext programContext, IValType type)
        {
            return false;
        }
    }
}
