using System.Reactive.Concurrency;
using TalriZo.Utils.Rx;

namespace TalriZo.Rx
{
    /// <summary>
    /// Service that provides default schedulers.
    /// </summary>
    public interface ISchedulers
    {
        /// <summary>
        /// Returns a scheduler designed for tasks with small IO, such as logging
        /// </summary>
        /// <returns></returns>
        IScheduler Io();

        /// <summary>
        /// Returns a scheduler bound to a dedicated thread with a dedicated task-queue.
        /// This is the best scheduler to use for doing computational processing and CPU intense tasks.
        /// </summary>
        /// <param name="options">Optional settings override to configure how the event-loop runs, such as: thread apartment state, queue-size back pressure, thread naming.</param>
        /// <returns></returns>
        IScheduler EventLoop(EventThreadLoopOptions options = null);
    }
}
