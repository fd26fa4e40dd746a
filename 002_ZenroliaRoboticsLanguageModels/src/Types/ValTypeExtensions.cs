/*
 * Walks a type's BaseType chain upward to test inheritance. A type never counts as inheriting from
 * itself, and a null type yields false.
 */
namespace Zenrolia.Robotics.Language.Models.Types
{
    public static class ValTypeExtensions
    {
        public static bool InheritsFrom(this IValType type, IValType baseType)
        {
            var l_reached = false;
            while (!l_reached && type != null)
            {
                type = type.BaseType;
                l_reached = type != null && Equals(type, baseType);
            }
            return l_reached;
        }
    }
}
