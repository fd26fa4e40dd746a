namespace Zenrolia.Robotics.IO
{
    /// <summary>
    /// UNDEFINED covers a digital state that is not known.
    /// </summary>
    public enum DioState
    {
        ZERO,
        ONE,
        UNDEFINED,
    }
}
