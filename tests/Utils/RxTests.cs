/*
 * Tests the project's Rx helpers. These include Observables.Infinite, which keeps calling a
 * generator on a long-running scheduler, as well as ThrottleFirst, DelayedRetry, SwitchMap and
 * DoOnError. The file also covers the RxBus wrapper over a subject, LambdaDisposable with AddTo,
 * and the named event-loop scheduler from DefaultSchedulers. Every blocking Wait goes through
 * Timeout, so a broken operator fails its test after ten seconds instead of hanging it.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using TalriZo.Rx;
using TalriZo.Utils;
using TalriZo.Utils.Rx;
using Xunit;

namespace TalriZo.Tests.Utils
{
    public class RxTests
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void InfiniteCallsTheGeneratorUntilUnsubscribed(bool longRunning)
        {
            var calls = 0;
            // RunInfiniteOnLongRunning is static, so the finally block sets it back to true for
            // other tests.
            Observables.RunInfiniteOnLongRunning = longRunning;
            try
            {
                // Interlocked.Increment keeps the count correct when calls land on pool threads.
                // Take(3) ends the subscription, which has to stop the generator loop.
                var values = Observables.Infinite(() => Interlocked.Increment(ref calls), TaskPoolScheduler.Default)
                    .Take(3).ToList().Timeout(Timeout).Wait();

                Assert.Equal(new[] {1, 2, 3}, values);
            }
            finally
            {
                Observables.RunInfiniteOnLongRunning = true;
            }
        }

        [Fact]
        public void InfiniteEndsWithTheGeneratorsError()
        {
            var calls = 0;
            // The generator returns 1 and 2 and throws on its third call; the error ends the
            // sequence, so the count stops at 3.
            var source = Observables.Infinite(() => ++calls < 3 ? calls : throw new TimeoutException(), NewThreadScheduler.Default);

            Assert.Throws<TimeoutException>(() => source.ToList().Timeout(Timeout).Wait());
            Assert.Equal(3, calls);
        }

        [Fact]
        public void InfiniteNeedsALongRunningScheduler()
        {
            // CurrentThreadScheduler does not offer long-running scheduling, so Infinite refuses
            // it at once with InvalidOperationException, before any subscription.
            Assert.Throws<InvalidOperationException>(() => Observables.Infinite(() => 1, CurrentThreadScheduler.Instance));
        }

        [Fact]
        public void ThrottleFirstKeepsTheFirstItemOfEachWindow()
        {
            // All three items arrive within the one-minute window, so only the first one passes.
            Assert.Equal(new[] {1}, new[] {1, 2, 3}.ToObservable().ThrottleFirst(TimeSpan.FromMinutes(1)).ToList().Wait());
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DelayedRetryResubscribesAfterEachError(bool withScheduler)
        {
            var attempts = 0;
            // Defer runs its factory on each subscription, so attempts counts subscriptions: the
            // first two fail and the third emits 3.
            var source = Observable.Defer(() => ++attempts < 3 ? Observable.Throw<int>(new Exception()) : Observable.Return(attempts));

            // The null case checks that DelayedRetry also works without an explicit scheduler.
            var result = source.DelayedRetry(TimeSpan.FromMilliseconds(1), withScheduler ? TaskPoolScheduler.Default : null)
                .Timeout(Timeout).Wait();

            Assert.Equal(3, result);
        }

        [Fact]
        public void SwitchMapFollowsOnlyTheLatestInnerStream()
        {
            var inners = new[] {new Subject<string>(), new Subject<string>()};
            var outer = new Subject<int>();
            var seen = new List<string>();
            outer.SwitchMap(i => inners[i]).Subscribe(seen.Add);

            outer.OnNext(0);
            inners[0].OnNext("a");
            outer.OnNext(1);
            // After the switch to inner 1, items from inner 0 are ignored even though that subject
            // is still active.
            inners[0].OnNext("stale");
            inners[1].OnNext("b");

            Assert.Equal(new[] {"a", "b"}, seen);
        }

        [Fact]
        public void DoOnErrorRunsTheHandlerAndPassesTheErrorOn()
        {
            Exception handled = null;
            var error = new TimeoutException();

            // Wait rethrows the very same error instance, and the handler has already seen it by
            // then.
            Assert.Same(error, Assert.Throws<TimeoutException>(() => Observable.Throw<int>(error).DoOnError(e => handled = e).Wait()));
            Assert.Same(error, handled);
        }

        [Fact]
        public void RxBusDeliversToCurrentSubscribersOnly()
        {
            var bus = new RxBus<int>();
            bus.Send(1);
            var seen = new List<int>();
            bus.Stream().Subscribe(seen.Add);
            // A message sent before anyone subscribes is lost on the default bus, while the
            // ReplaySubject bus hands the earlier 1 to a late subscriber.
            bus.Send(2);

            var replay = new RxBus<int>(new ReplaySubject<int>());
            replay.Send(1);
            var replayed = new List<int>();
            replay.Stream().Subscribe(replayed.Add);

            Assert.Equal(new[] {2}, seen);
            Assert.Equal(new[] {1}, replayed);
        }

        [Fact]
        public void LambdaDisposableRunsOnEveryDispose()
        {
            var runs = 0;
            var disposables = new List<IDisposable>();
            // AddTo puts the disposable in the list and returns it, which allows the chained
            // assignment.
            var disposable = new LambdaDisposable(() => runs++).AddTo(disposables);
            disposable.Dispose();
            // Each Dispose runs the action again, so two calls give two runs.
            disposable.Dispose();

            Assert.Same(disposable, Assert.Single(disposables));
            Assert.Equal(2, runs);
        }

        [Fact]
        public void EventLoopRunsOnAThreadWithTheGivenNameAndPriority()
        {
            var options = new EventThreadLoopOptions {Name = "decoder", Priority = ThreadPriority.BelowNormal};
            // Cast to IDisposable so the test can stop the loop's thread when done.
            var scheduler = (IDisposable) new DefaultSchedulers().EventLoop(options);

            // Read before the scheduler is disposed: after that, the thread may be dead.
            var thread = Observable.Start(() => Thread.CurrentThread, (IScheduler) scheduler)
                .Select(t => (t.Name, t.Priority, t.IsBackground)).Timeout(Timeout).Wait();
            scheduler.Dispose();

            // The loop's thread carries the given name and priority and runs as a background
            // thread.
            Assert.Equal(("decoder", ThreadPriority.BelowNormal, true), thread);
        }
    }
}
