/*
 * Keeps a short list of recent errors and publishes a snapshot of it after each change.
 * AddNewError and ClearAll change the list under a lock on the store and push a fresh copy through
 * a BehaviorSubject, so a new subscriber first receives the latest snapshot. An error whose
 * exception is equivalent to one already stored replaces that entry and moves to the end, rather
 * than being added twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using TalriZo.Rx;
using TalriZo.Utils;

namespace TalriZo.Errors
{
    public class ErrorStore
    {
        /// <summary>
        /// Cap on stored errors: adding a sixth distinct error drops the oldest one, leaving five.
        /// </summary>
        private const int MaxErrorCount = 5;
        private readonly ISchedulers _schedulers;

        private readonly IList<Error> _errors = new List<Error>();

        private readonly SubjectBase<IReadOnlyCollection<Error>> _errorSubject =
            new BehaviorSubject<IReadOnlyCollection<Error>>(new Error[] { });

        public ErrorStore(ISchedulers schedulers)
        {
            _schedulers = schedulers ?? throw new ArgumentNullException(nameof(schedulers));
        }

        public IObservable<IReadOnlyCollection<Error>> StreamErrors()
        {
            return _errorSubject
                .ObserveOn(_schedulers.Io())
                .DistinctUntilChanged(new CollectionComparer<Error>());
        }

        public void AddNewError(Error error)
        {
            if (error == null)
                throw new ArgumentNullException(nameof(error));
            lock (this)
            {
                if (HasEquivalentError(error.Exception))
                {
                    ReplaceEquivalentError(error);
                }
                else
                {
                    AddError(error);
                    TrimIfTooManyErrors();
                }

                // A copy is sent, so later changes to _errors do not alter a snapshot that has
                // already been delivered.
                SendErrors(_errors.ToList());
            }
        }

        public void ClearAll()
        {
            lock (this)
            {
                _errors.Clear();
                SendErrors(new Error[] { });
            }
        }

        private void SendErrors(IReadOnlyCollection<Error> errors)
        {
            _errorSubject.OnNext(errors);
        }

        private bool HasEquivalentError(Exception ex)
        {
            return _errors.Any(t => ExceptionComparison.AreEquivalent(ex, t.Exception));
        }

        private void AddError(Error error)
        {
            _errors.Add(error);
        }

        private void ReplaceEquivalentError(Error newError)
        {
            var oldError = _errors.FirstOrDefault(t => ExceptionComparison.AreEquivalent(newError.Exception, t.Exception));
            // Removing and then re-adding puts the newest occurrence last, so it counts as most
            // recent and is not the next entry trimmed.
            _errors.Remove(oldError);
            _errors.Add(newError);
        }

        private void TrimIfTooManyErrors()
        {
            if (_errors.Count > MaxErrorCount)
            {
                _errors.RemoveAt(0);
            }
        }
    }
}
