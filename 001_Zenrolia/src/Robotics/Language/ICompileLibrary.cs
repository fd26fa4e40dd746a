namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Compile message location for a library alias.
    /// </summary>
    public interface ICompileLibrary : Zenrolia.Logger.IFileInformation, Zenrolia.Robotics.Language.IControllerFileProvider
    {
        string Alias { get; }
    }
}
