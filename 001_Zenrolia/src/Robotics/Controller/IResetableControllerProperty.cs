using System;

namespace Zenrolia.Robotics.Controller
{
    /// <summary>
    /// Property that can go stale and be reset.
    /// </summary>
    public interface IResetableControllerProperty
    {
        /// <summary>
        /// Time of the last reset, used to judge IsOutDated.
        /// </summary>
        DateTime TimeStamp { get; }

        void Reset();

        bool IsOutDated { get; }
    }
}
