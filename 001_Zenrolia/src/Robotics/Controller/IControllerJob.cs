using System;
using System.Reactive;

namespace Zenrolia.Robotics.Controller
{
    /// <summary>
    /// One step of a controller update, from source to destination.
    /// </summary>
    public interface IControllerJob
    {
       /// <summary>
       /// Returns an observable, so the work is expected to run when it is subscribed.
       /// </summary>
       IObservable<Unit> ExecuteAsync(ControllerFile source, ControllerFile destination);
    }

    /// <summary>
    /// Error reported for an invalid local controller.
    /// </summary>
    public interface IInvalidLocalControllerError
    {
         string Message { get; }
    }
}
