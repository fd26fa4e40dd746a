namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Location of a local variable inside a program.
    /// </summary>
    public interface ICompileLocalVariable : Zenrolia.Logger.IFileInformation, Zenrolia.Robotics.Language.IControllerFileProvider
    {
        string ProgramName { get; }
        string LocalName { get; }
    }
}
