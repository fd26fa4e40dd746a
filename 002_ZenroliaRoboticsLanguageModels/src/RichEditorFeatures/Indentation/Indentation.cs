/*
 * Direction of an indentation change: deeper, shallower or unchanged.
 */
namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Indentation {
  internal enum Indentation {
    More,
    Less,
    Same
  }
}
