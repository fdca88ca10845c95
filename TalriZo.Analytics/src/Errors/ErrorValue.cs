/*
 * Bundles an exception, comment and fatal flag into an immutable value with value equality.
 * Exceptions are matched through ExceptionComparison rather than by reference, and comments by
 * ordinal string equality. This lets ErrorCache treat equivalent reports as one.
 */
using System;
using TalriZo.Utils;

namespace TalriZo.Analytics.Errors
{
    public class ErrorValue
    {
        public ErrorValue(Exception exception, string comment = null, bool isFatal = false)
        {
            Exception = exception ?? throw new ArgumentNullException(nameof(exception));
            Comment = comment;
            IsFatal = isFatal;
        }

        public Exception Exception { get; }
        public string Comment { get; }
        public bool IsFatal { get; }

        protected bool Equals(ErrorValue other)
        {
            return ExceptionComparison.AreEquivalent(Exception, other.Exception)
                && string.Equals(Comment, other.Comment)
                && IsFatal == other.IsFatal;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Exact type check, so a subclass instance never equals a plain ErrorValue even when
            // all fields match.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ErrorValue) obj);
        }

        public override int GetHashCode()
        {
            // Mixes the three parts by multiplying by 397 and xoring, and a null comment adds 0.
            return (ExceptionComparison.GetHashCode(Exception) * 397 ^ (Comment != null ? Comment.GetHashCode() : 0)) * 397 ^ IsFatal.GetHashCode();
        }
    }
}
