/*
 * Declares an itemChanged event that carries item-change event arguments.
 */
using System;

namespace Zenrolia.Collections
{
  public interface INotifyCollectionItemChanged
  {
    event EventHandler<NotifyCollectionItemChangedEventArgs> itemChanged;
  }
}
