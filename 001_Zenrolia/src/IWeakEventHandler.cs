using System;

namespace Zenrolia
{
  /// <summary>
  /// interface for weak event handler.
  /// </summary>
  public interface IWeakEventHandler
  {
    EventHandler Handler { get; }
  }

  public interface IWeakEventHandler<E>
    where E : EventArgs
  {
    EventHandler<E> Handler { get; }
  }
}
