/*
 * Declares a single parameterless markAsModified method for implementers to provide.
 */
namespace Zenrolia
{
  public interface IModifiable
  {
    void markAsModified();
  }
}
