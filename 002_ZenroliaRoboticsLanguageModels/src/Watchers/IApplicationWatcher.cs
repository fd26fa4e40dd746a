/*
 * Finds the application content provider for a program, given the program's id.
 */
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.Watchers {
  public interface IApplicationWatcher {
    IApplicationContentProvider GetApplicationForThisProgram(ValProgramId id);
  }
}
