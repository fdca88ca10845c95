/*
 * Pairs a non-null exception with the UTC time it occurred; the time is stored as given, without
 * conversion.
 */
using System;

namespace TalriZo.Errors
{
    public class TimedException
    {
        public TimedException(Exception ex, DateTime occurrenceTimeUtc)
        {
            Exception = ex ?? throw new ArgumentNullException(nameof(ex));
            OccurrenceTimeUtc = occurrenceTimeUtc;
        }

        public Exception Exception { get; }
        public DateTime OccurrenceTimeUtc { get; }
    }
}
