/*
 * Receiver for mouse events over an editor view. Each method gets the view and the matching WPF
 * event arguments for down, up, enter, leave, hover, move and wheel.
 */
using System.Windows.Input;

namespace Zenrolia.Robotics.Language.Models.Language {
  public interface IValEditorViewMouseInputEventSink {

    #region Methods
    
    void NotifyMouseDown(IValEditorView view, MouseButtonEventArgs e);

    void NotifyMouseEnter(IValEditorView view, MouseEventArgs e);

    void NotifyMouseHover(IValEditorView view, MouseEventArgs e);

    void NotifyMouseLeave(IValEditorView view, MouseEventArgs e);

    void NotifyMouseMove(IValEditorView view, MouseEventArgs e);

    void NotifyMouseUp(IValEditorView view, MouseButtonEventArgs e);

    void NotifyMouseWheel(IValEditorView view, MouseWheelEventArgs e);

    #endregion
  }
}
