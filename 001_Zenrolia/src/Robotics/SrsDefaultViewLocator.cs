using System;
using ReactiveUI;
using Splat;

namespace Zenrolia.Robotics {
  /// <summary>
  ///   Custom implementation of ReactiveUI IViewLocator used to map a view models to its view.
  ///   By default, Reactive UI is based on mapping a type to its assembly, this is based on the opposite.
  /// </summary>
  public class SrsDefaultViewLocator : IViewLocator, IEnableLogger {
    /// <summary>
    ///   Get the view relating to the view model.
    /// </summary>
    /// <typeparam name="T">Type of the view model</typeparam>
    /// <param name="viewModel">View model</param>
    /// <param name="contract">
    ///   The contract to use for registration, or null to return the default registered view for the
    ///   view model.
    /// </param>
    /// <returns>The registered view object.</returns>
    /// <exception cref="Exception">Any exception thrown at the view model resolution is directed to the caller.</exception>
    public IViewFor ResolveView<T>(T viewModel, string contract = null) {
      // The view is found by its interface type, IViewFor of the view model's runtime type, rather
      // than by a naming convention, so a view must be registered in the Splat locator under that
      // closed interface.
      var viewInterfaceType = typeof(IViewFor<>);
      // GetType gives the runtime type, so a derived view model needs its own registration; a null
      // viewModel throws here.
      var viewFor = viewInterfaceType.MakeGenericType(viewModel.GetType());
      return ResolveView(viewFor, contract);
    }

    /// <summary>
    ///   Resolve an IViewFor Service
    /// </summary>
    /// <param name="type">Type of the view to resolve</param>
    /// <param name="contract">
    ///   The contract to use for registration, or null to return the default registered view for the
    ///   view model.
    /// </param>
    /// <returns>The view binded to the view model.</returns>
    private IViewFor ResolveView(Type type, string contract) {
      if (type == null) return null;
      try {
        // A missing registration comes back as null; only a failure inside resolution is logged
        // and rethrown.
        return (IViewFor)Locator.Current.GetService(type, contract);
      } catch (Exception exception) {
        // ReSharper disable once PossibleNullReferenceException
        this.Log().Error(exception, "Resolving view from type failed. Type=" + type.FullName);
        throw; // re-throwing to keep program execution control
      }
    }
  }
}
