using System;

namespace Zenrolia.Robotics
{
    /// <summary>
    /// Explicit teardown with a notification raised to dependents.
    /// </summary>
    public interface IDestroyable
    {
        event EventHandler destroyed;
        void Destroy();
        bool IsDestroyed { get; }
    }
}
