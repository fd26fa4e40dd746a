using System.Windows;

namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// ANY accepts every shape.
    /// </summary>
    public enum VALPrototypeParameterKind
    {
        ARRAY,
        HASHTABLE,
        ELEMENT,
		ANY,
    }
}
