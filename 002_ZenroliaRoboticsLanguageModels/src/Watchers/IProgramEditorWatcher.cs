/*
 * Reports whether a program is open in an editor and returns the code in that editor.
 */
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.Watchers {
  public interface IProgramEditorWatcher {
    bool IsThisProgramOpen(ValProgramId programId);

    string GetEditorCodeForThisProgram(ValProgramId programId);
  }
}
