/*
 * Spellings of the source keywords for calls and for synchronous and plain task creation.
 */
namespace Zenrolia.Robotics.Language.Models.Language.Content {
  public static class InstructionKeyword {
    public const string Call = "call";
    
    public const string TaskCreate = "taskCreate";

    public const string TaskCreateSync = "taskCreateSync";
  }
}
