/*
 * Keeps one process-wide error reporter, starting as a no-op, and swaps it under a shared lock.
 * Enabling builds a Sentry-backed reporter only while the no-op is in place, and disabling
 * disposes the current reporter and restores the no-op. Each send uses whichever reporter
 * GetErrorReporter returned at that moment.
 */
using System;
using TalriZo.Analytics.Errors;

namespace TalriZo.Analytics
{
    public static class AnalyticsConfig
    {
        internal static ErrorReporter GetErrorReporter()
        {
            lock (Lock)
            {
                return _errors;
            }
        }

        public static void EnableErrorReporting(string appVersion, string userId)
        {
            if (string.IsNullOrWhiteSpace(userId))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(userId));
            }

            lock (Lock)
            {
                // Repeated enable calls keep the first reporter, so a later version or user id is
                // ignored until reporting is disabled.
                if (!IsEnabled())
                {
                    _errors = SentryErrorReporter.Create(appVersion, userId);
                }
            }
        }

        public static void DisableErrorReporting()
        {
            lock (Lock)
            {
                if (IsEnabled())
                {
                    _errors?.Dispose();
                    _errors = new NoOpErrorReporter();
                }
            }
        }

        private static bool IsEnabled()
        {
            return !IsDisabled();
        }

        private static bool IsDisabled()
        {
            return _errors is NoOpErrorReporter;
        }

        private static ErrorReporter _errors = new NoOpErrorReporter();
        private static readonly object Lock = new object();
    }
}
