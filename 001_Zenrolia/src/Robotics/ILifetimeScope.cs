using System;

namespace Zenrolia.Robotics
{
    /// <summary>
    /// Disposing the scope ends its Lifetime.
    /// </summary>
    public interface ILifetimeScope : IDisposable
    {
        Lifetime Lifetime { get; }
    }
}
