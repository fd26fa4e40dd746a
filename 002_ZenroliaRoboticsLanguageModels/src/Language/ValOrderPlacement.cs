namespace Zenrolia.Robotics.Language.Models.Language {
  public enum ValOrderPlacement {
    /// <summary>
    /// An equal or higher factor that this comparison is being performed against.
    /// </summary>
    After,

    /// <summary>
    /// A lower factor than the one that this comparison is being performed against.
    /// </summary>
    Before
  }
}
