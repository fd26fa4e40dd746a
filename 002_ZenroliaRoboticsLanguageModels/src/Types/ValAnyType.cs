/*
 * Represents the any type, named "*" and built with no base type.
 */
namespace Zenrolia.Robotics.Language.Models.Types
{
    public sealed class ValAnyType : ValType
    {
        public ValAnyType() : base("*", (IValType)null)
        {
        }
    }
}
