/*
 * String keys naming a document debugger adapter service and a current statement manager service.
 */
namespace Zenrolia.Robotics.Language.Models.Language {
  public static class TextEditorServiceKeys {

    #region Constants

    public const string ValDocumentDebuggerAdapterKey = "ValDocumentDebuggerAdapter";
    public const string CurrentStatementManagerKey = "CurrentStatementManager";

    #endregion
  }
}
