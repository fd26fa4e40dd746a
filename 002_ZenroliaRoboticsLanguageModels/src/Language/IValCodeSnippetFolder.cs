namespace Zenrolia.Robotics.Language.Models.Language {
  public interface IValCodeSnippetFolder {

    #region Properties

    /// <summary>
    /// The full path to the code snippet folder
    /// </summary>
    string Path { get; }

    /// <summary>
    /// The name of the code snippet folder
    /// </summary>
    string Name { get;}

    #endregion
  }
}
