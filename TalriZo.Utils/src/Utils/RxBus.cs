/*
 * Publishes values to subscribers through one subject; the default Subject is hot, so subscribers
 * miss values sent before they subscribe.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace TalriZo.Utils
{
    public class RxBus<T>
    {
        private readonly SubjectBase<T> _subject;

        public RxBus(SubjectBase<T> subject = null)
        {
            if (subject is null)
            {
                subject = new Subject<T>();
            }

            _subject = subject;
        }

        public IObservable<T> Stream() => _subject;

        public void Send(T value) => _subject.OnNext(value);
    }
}
