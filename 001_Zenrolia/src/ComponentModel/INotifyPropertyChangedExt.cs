/*
 * Extends INotifyPropertyChanged with an OnPropertyChanged method that takes ready-made event
 * arguments.
 */
using System.ComponentModel;

namespace Zenrolia.ComponentModel
{
  public interface INotifyPropertyChangedExt : INotifyPropertyChanged
  {
    void OnPropertyChanged(PropertyChangedEventArgs arg);
  }
}
