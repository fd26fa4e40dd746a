/*
 * Kinds of icon a completion item can carry: keyword, operator, constant, field, and methods by
 * their access.
 */
namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Images {
  public enum ItemImage {
    Default,
    ConstantPublic,
    MethodPublic,
    Keyword,
    FieldPublic,
    MethodProtected,
    MethodInternal,
    Operator
  }
}
