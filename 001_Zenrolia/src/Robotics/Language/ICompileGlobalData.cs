namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Compile message location for global data.
    /// </summary>
    public interface ICompileGlobalData : Zenrolia.Logger.IFileInformation, Zenrolia.Robotics.Language.IControllerFileProvider
    {
        string TypeName { get; }
        string DataName { get; }
    }
}
