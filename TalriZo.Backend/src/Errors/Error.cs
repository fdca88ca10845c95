/*
 * Pairs an exception with a user-facing description and the UTC time it last occurred.
 * FromRawException builds that description from the exception alone, and the constructor rejects a
 * null description or exception.
 */
using System;
using TalriZo.Utils;

namespace TalriZo.Errors
{
    public class Error
    {
        public Error(ErrorDescription description, Exception exception, DateTime lastOccurrenceTimeUtc)
        {
            Description = description ?? throw new ArgumentNullException(nameof(description));
            Exception = exception ?? throw new ArgumentNullException(nameof(exception));
            // The time is stored as given; nothing here checks or converts it to UTC.
            LastOccurrenceTimeUtc = lastOccurrenceTimeUtc;
        }

        public ErrorDescription Description { get; }
        public Exception Exception { get; }
        public DateTime LastOccurrenceTimeUtc { get; }

        public static Error FromRawException(Exception ex, DateTime occurrenceTime)
        {
            if (ex == null)
                throw new ArgumentNullException(nameof(ex));

            var description = ErrorDescription.From(ex);
            return new Error(description, ex, occurrenceTime);
        }
    }
}
