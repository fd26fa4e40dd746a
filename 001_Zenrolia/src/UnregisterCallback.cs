using System;

namespace Zenrolia
{
  public delegate void UnregisterCallback(EventHandler eventHandler);

  // delegate matching with an event beeing unregisted.
  public delegate void UnregisterCallback<E>(EventHandler<E> eventHandler)
    where E : EventArgs;
}
