/*
 * Sends errors to Sentry. Create initializes the SDK with a release name and a hook that clears
 * the server name, email, username and IP address on each event and sets the given user id. Send
 * skips any error already in the cache, then captures it with a fatal tag and its comment as a
 * breadcrumb. Dispose closes the SDK.
 */
using System;
using Sentry;

namespace TalriZo.Analytics.Errors
{
    internal class SentryErrorReporter : ErrorReporter
    {
        private const string Dsn = "https://00000000000000000000000000000000@sentry.example/0";
        private const string PackageName = "com.lanbelor.talrizo";
        private readonly ErrorCache _cache;

        public static SentryErrorReporter Create(string appVersion, string userId)
        {
            if (string.IsNullOrWhiteSpace(userId))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(userId));
            }

            SentrySdk.Init(options =>
            {
                options.Release = $@"{PackageName}@{appVersion}";
                options.MaxBreadcrumbs = 30;
                options.Dsn = Dsn;
                options.SetBeforeSend(e =>
                {
                    ScrubUserData(e);
                    SetUserId(e, userId);
                    return e;
                });
            });

            return new SentryErrorReporter(new ErrorCache());
        }

        public SentryErrorReporter(ErrorCache cache)
        {
            _cache = cache;
        }

        private static void ScrubUserData(SentryEvent e)
        {
            e.ServerName = null;
            e.User.Email = null;
            e.User.Username = null;
            e.User.IpAddress = null;
        }

        private static void SetUserId(SentryEvent e, string userId)
        {
            e.User.Id = userId;
        }

        protected override void Send(ErrorValue error)
        {
            // Repeats by ErrorValue equality are dropped for this reporter's whole lifetime, since
            // the cache is never cleared.
            if (!_cache.Add(error))
            {
                return;
            }

            var sentryEvent = new SentryEvent(error.Exception);
            // The flag goes out as the text True or False.
            sentryEvent.SetTag("IS_FATAL", error.IsFatal.ToString());
            sentryEvent.AddBreadcrumb(error.Comment);
            SentrySdk.CaptureEvent(sentryEvent);
        }

        public override void Dispose()
        {
            SentrySdk.Close();
        }
    }
}
