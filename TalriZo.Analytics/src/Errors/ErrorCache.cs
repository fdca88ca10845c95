/*
 * Remembers distinct ErrorValue instances under a lock; Add returns false for a repeat, and
 * nothing is removed.
 */
using System.Collections.Generic;

namespace TalriZo.Analytics.Errors
{
    public class ErrorCache
    {
        public bool Add(ErrorValue error)
        {
            lock (_errors)
            {
                return _errors.Add(error);
            }
        }

        private readonly HashSet<ErrorValue> _errors = new HashSet<ErrorValue>();
    }
}
