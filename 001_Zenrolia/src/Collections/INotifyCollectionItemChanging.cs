/*
 * Declares an itemChanging event that carries item-changing event arguments.
 */
using System;

namespace Zenrolia.Collections
{
  public interface INotifyCollectionItemChanging
  {
    event EventHandler<NotifyCollectionItemChangingEventArgs> itemChanging;
  }
}
