namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Compile message location for a program.
    /// </summary>
    public interface ICompileProgram : Zenrolia.Logger.IFileInformation, Zenrolia.Robotics.Language.IControllerFileProvider
    {
        string ProgramName { get; }
    }
}
