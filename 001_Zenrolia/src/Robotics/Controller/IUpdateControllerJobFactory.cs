using System.Collections.Generic;


namespace Zenrolia.Robotics.Controller
{
    /// <summary>
    /// Produces the update jobs to run.
    /// </summary>
    public interface IUpdateControllerJobFactory
    {
        IEnumerable<IControllerJob> CreateJobs();
    }
}
