using System.ComponentModel;

namespace Zenrolia
{
  /// <summary>
  /// interface for weak event handler.
  /// </summary>
  public interface IWeakPropertyChangedEventHandler
  {
    PropertyChangedEventHandler Handler { get; }
  }
}
