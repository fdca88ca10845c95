/*
 * Rx operator shortcuts plus AddTo, which collects subscriptions into a disposable list and
 * returns the subscription for chaining.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Concurrency;
using System.Reactive.Linq;

namespace TalriZo.Rx
{
    public static class RxExtensions
    {
        /// <summary>
        ///     A version of ThrottleFirst which ignores timeouts using the first item. Should only be used in UI or Unit tests
        /// </summary>
        public static IObservable<T> ThrottleFirst<T>(this IObservable<T> source, TimeSpan timeSpan)
            => source.Window(timeSpan).SelectMany(windowedObservable => windowedObservable.Take(1));

        /// <summary>
        /// Every error resubscribes to source after delay, with no retry limit; with 2 s, each
        /// failure waits 2 s before the next attempt. Without a scheduler, Delay uses its default
        /// one.
        /// </summary>
        public static IObservable<T> DelayedRetry<T>(this IObservable<T> source, TimeSpan delay, IScheduler scheduler = null) =>
            source.RetryWhen(errorObs => scheduler != null
                ? errorObs.Delay(delay, scheduler)
                : errorObs.Delay(delay));

        /// <summary>
        /// Each new input disposes the previous inner observable's subscription, so only the latest
        /// one's items pass.
        /// </summary>
        public static IObservable<TResult> SwitchMap<TInput, TResult>(this IObservable<TInput> source,
            Func<TInput, IObservable<TResult>> func) =>
            source
                .Select(func)
                .Switch();

        public static IObservable<T> DoOnError<T>(this IObservable<T> source, Action<Exception> handler) =>
            source.Do(_ => { }, handler);

        public static IDisposable AddTo(this IDisposable self, ICollection<IDisposable> disposables)
        {
            disposables.Add(self);
            return self;
        }
    }
}
