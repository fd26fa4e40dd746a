namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Compile message location for a program.
    /// </summary>
    public interface ICompileCode : Zenrolia.Logger.IFileInformation, Zenrolia.Robotics.Language.IControllerFileProvider
    {
        string ProgramName { get; }
    }
}
