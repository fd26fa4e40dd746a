namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Location of a parameter inside a program.
    /// </summary>
    public interface ICompileParameter : Zenrolia.Logger.IFileInformation, Zenrolia.Robotics.Language.IControllerFileProvider
    {
        string ProgramName { get; }
        string ParameterName { get; }
    }
}
