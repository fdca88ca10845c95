/*
 * Supplies Rx schedulers: Io returns the shared task-pool scheduler, while each EventLoop call
 * creates a new scheduler with its own dedicated thread, named and prioritised from options when
 * given.
 */
using System;
using System.Reactive.Concurrency;
using System.Threading;
using TalriZo.Utils.Rx;

namespace TalriZo.Rx
{
    public class DefaultSchedulers : ISchedulers
    {
        public IScheduler Io() => TaskPoolScheduler.Default;

        public IScheduler EventLoop(EventThreadLoopOptions options = null)
            => options != null ? CreateEventLoop(options) : new EventLoopScheduler(); 

        private static IScheduler CreateEventLoop(EventThreadLoopOptions options)
        {
            if (options == null) throw new ArgumentNullException(nameof(options));

            // Background threads do not keep the process alive at exit.
            return new EventLoopScheduler(start =>
                new Thread(start) {Name = options.Name, Priority = options.Priority, IsBackground = true});
        }
    }
}
