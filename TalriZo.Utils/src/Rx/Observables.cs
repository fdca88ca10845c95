using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace TalriZo.Rx
{
    public static class Observables
    {
        /// <summary>
        /// When true, Infinite needs a scheduler that supports long running work; when false, it
        /// uses ScheduleAsync with Task.Run.
        /// </summary>
        public static bool RunInfiniteOnLongRunning = true;

        /// <summary>
        ///     A generic method to generate an observable which never ends
        ///     and calls an arbitrary function
        /// </summary>
        /// <typeparam name="T">Type of the Object which is cycled</typeparam>
        /// <param name="generator">Function</param>
        /// <param name="scheduler">Scheduler on which the function will run</param>
        public static IObservable<T> Infinite<T>(Func<T> generator, IScheduler scheduler)
            => RunInfiniteOnLongRunning
                ? InfiniteLongRunningImpl(generator, scheduler)
                : InfiniteAsyncImpl(generator, scheduler);

        /// <summary>
        ///     A generic method to generate an observable which never ends
        ///     and calls an arbitrary function, based on the LongRunning feature
        /// </summary>
        /// <typeparam name="T">Type of the Object which is cycled</typeparam>
        /// <param name="generator">Function</param>
        /// <param name="scheduler">
        ///     Scheduler on which the function will run,
        ///     Scheduler must support long running
        /// </param>
        private static IObservable<T> InfiniteLongRunningImpl<T>(Func<T> generator, IScheduler scheduler)
        {
            var longRunning = scheduler.AsLongRunning();
            // AsLongRunning returns null for schedulers without long running support; those are
            // rejected here rather than running a loop that could not be cancelled.
            if (longRunning == null)
            {
                throw new InvalidOperationException(
                    "A long running scheduler needs to be used in order to have a cancelable generator");
            }

            return Observable.Create<T>(obs =>
                longRunning.ScheduleLongRunning(0, (_, cancelable) =>
                {
                    try
                    {
                        // Disposing the subscription sets this flag, so the loop stops only
                        // between generator calls, never during one.
                        while (!cancelable.IsDisposed)
                        {
                            obs.OnNext(generator());
                        }
                    }
                    catch (Exception error)
                    {
                        // A throwing generator ends the stream with OnError and the loop exits, so
                        // the sequence never restarts on its own.
                        obs.OnError(error);
                    }
                }));
        }

        /// <summary>
        ///     A generic method to generate an observable which never ends
        ///     and calls an arbitrary function, based on a scheduler and Task.Run
        /// </summary>
        /// <typeparam name="T">Type of the Object which is cycled</typeparam>
        /// <param name="generator">Function</param>
        /// <param name="scheduler">Scheduler on which the function will run</param>
        private static IObservable<T> InfiniteAsyncImpl<T>(Func<T> generator, IScheduler scheduler)
            => Observable.Create<T>(obs =>
                scheduler.ScheduleAsync((_, token) => Task.Run(() =>
                {
                    // Cancellation is checked only between calls; a blocking generator keeps its
                    // task running until it returns. An exception here faults the task instead of
                    // reaching OnError directly.
                    while (!token.IsCancellationRequested)
                    {
                        obs.OnNext(generator());
                    }
                }, token)));
    }
}
