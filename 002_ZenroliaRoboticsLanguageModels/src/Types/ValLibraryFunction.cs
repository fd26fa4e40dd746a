/*
 * A function copied from the name, return type and parameters of any IValFunction.
 */
namespace Zenrolia.Robotics.Language.Models.Types
{
    public class ValLibraryFunction : ValFunction
    {
        public ValLibraryFunction(IValFunction valFunction) : base(valFunction.Name, valFunction.ReturnType, valFunction.Parameters)
        {
        }
    }
}
