namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Load state of a program.
    /// </summary>
    public enum ProgramState
    {
        NEW,
        UNLOADED,
        LOADED,
    }
}
