/*
 * Declares a constant as a variable with a name and a type.
 */
namespace Zenrolia.Robotics.Language.Models.Types
{
    public sealed class ValConstant : ValVariable
    {
        public ValConstant(string name, IValType type)
            : base(name, type)
        {
        }
    }
}
