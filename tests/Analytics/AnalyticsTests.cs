/*
 * Tests for Analytics and AnalyticsConfig. Each test swaps Serilog's global logger for a
 * MemoryLog, so every local log line can be read back. Whether an error went to Sentry is judged
 * only by whether SentrySdk.LastEventId changed. Both the logger and Sentry are process-wide, so
 * these tests share the StaticState collection, which stops them from running in parallel with
 * other tests that touch the same state. Dispose turns reporting off again, so each test starts
 * with Sentry disabled and an empty duplicate cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sentry;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using TalriZo.Analytics;
using Xunit;

namespace TalriZo.Tests.Analytics
{
    using Analytics = TalriZo.Analytics.Analytics;

    /// <summary>Serilog's Log.Logger for the test's lifetime, keeping what reaches the local log.</summary>
    public sealed class MemoryLog : ILogEventSink, IDisposable
    {
        /// <summary>
        /// A plain List without a lock. This is enough only while events are logged from the test
        /// thread.
        /// </summary>
        public readonly List<LogEvent> Events = new List<LogEvent>();

        /// <summary>
        /// Assigning Log.Logger replaces the global logger. Only one MemoryLog should be alive at a
        /// time.
        /// </summary>
        public MemoryLog() => Log.Logger = new LoggerConfiguration().WriteTo.Sink(this).CreateLogger();

        public void Emit(LogEvent e) => Events.Add(e);

        public string[] Messages(LogEventLevel level) =>
            Events.Where(e => e.Level == level).Select(e => e.RenderMessage()).ToArray();

        /// <summary>
        /// Sets Logger.None rather than restoring the earlier logger, so later log calls are
        /// discarded.
        /// </summary>
        public void Dispose() => Log.Logger = Serilog.Core.Logger.None;
    }

    [Collection("StaticState")]
    public class AnalyticsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own log and its
        /// own logger.
        /// </summary>
        private readonly MemoryLog _log = new MemoryLog();

        public void Dispose()
        {
            // Reporting goes off before the logger is dropped. BlankUserIdLeavesReportingOff
            // relies on SentrySdk.IsEnabled being false when it starts.
            AnalyticsConfig.DisableErrorReporting();
            _log.Dispose();
        }

        [Fact]
        public void SendsEachDistinctErrorOnceWhileEnabled()
        {
            AnalyticsConfig.EnableErrorReporting("1.2.3", "user-1");
            Analytics.SendException(new TimeoutException("Timeout"), "Loading playlist");
            // The id of the first sent event; a second send that goes out would replace it.
            var first = SentrySdk.LastEventId;
            // An equal error (same type, message, comment and fatality) is not sent again, even
            // after enabling a second time.
            AnalyticsConfig.EnableErrorReporting("1.2.4", "user-2");
            Analytics.SendException(new TimeoutException("Timeout"), "Loading playlist");

            Assert.NotEqual(SentryId.Empty, first);
            // An unchanged LastEventId means the repeat produced no new Sentry event.
            Assert.Equal(first, SentrySdk.LastEventId);
            // The local log still records both sends, each formatted as "comment : message".
            Assert.Equal(Enumerable.Repeat("Loading playlist : Timeout", 2), _log.Messages(LogEventLevel.Error));
        }

        [Theory]
        [InlineData("Other", "Loading playlist", false, false)]
        [InlineData("Timeout", "Saving playlist", false, false)]
        [InlineData("Timeout", "loading playlist", false, false)]
        [InlineData("Timeout", "Loading playlist", true, false)]
        [InlineData("Timeout", "Loading playlist", false, true)]
        public void SendsAnErrorThatDiffersInAnyPart(string message, string comment, bool otherType, bool isFatal)
        {
            AnalyticsConfig.EnableErrorReporting("1.2.3", "user-1");
            Analytics.SendException(new TimeoutException("Timeout"), "Loading playlist");
            // The rows change one part each: message, comment, comment case (so the comparison is
            // case-sensitive), exception type, and fatality.
            var first = SentrySdk.LastEventId;

            Exception other = otherType ? new InvalidOperationException(message) : new TimeoutException(message);
            Analytics.SendException(other, comment, isFatal);

            Assert.NotEqual(first, SentrySdk.LastEventId);
        }

        [Fact]
        public void DisablingStopsReportingAndEnablingAgainStartsAFreshCache()
        {
            AnalyticsConfig.EnableErrorReporting("1.2.3", "user-1");
            // With no comment, the log line is just the message ("Timeout").
            Analytics.SendException(new TimeoutException("Timeout"));
            var first = SentrySdk.LastEventId;

            AnalyticsConfig.DisableErrorReporting();
            Analytics.SendException(new TimeoutException("Stopped"));
            Assert.False(SentrySdk.IsEnabled);
            // Errors are still logged locally while reporting is off.
            Assert.Equal(new[] {"Timeout", "Stopped"}, _log.Messages(LogEventLevel.Error));

            AnalyticsConfig.EnableErrorReporting("1.2.3", "user-1");
            Analytics.SendException(new TimeoutException("Timeout"));
            Assert.NotEqual(SentryId.Empty, SentrySdk.LastEventId);
            // Enabling again clears the duplicate cache, so an error equal to the first one is
            // sent once more and gets a new id.
            Assert.NotEqual(first, SentrySdk.LastEventId);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("  ")]
        public void BlankUserIdLeavesReportingOff(string userId)
        {
            // Assert.Throws matches the exact type, so even the null case must throw
            // ArgumentException itself, not ArgumentNullException.
            Assert.Throws<ArgumentException>(() => AnalyticsConfig.EnableErrorReporting("1.2.3", userId));
            Assert.False(SentrySdk.IsEnabled);
        }

        [Fact]
        public void NullExceptionIsRefusedAndNothingIsLogged()
        {
            AnalyticsConfig.EnableErrorReporting("1.2.3", "user-1");
            Assert.Throws<ArgumentNullException>(() => Analytics.SendException(null, "comment"));
            Assert.Empty(_log.Events);
            // Refusing the exception happens before anything is logged or sent.
            Assert.Equal(SentryId.Empty, SentrySdk.LastEventId);
        }

        [Fact]
        public void EventsAndPageViewsReachTheLocalLog()
        {
            // Events and page views go to the local log even with reporting never enabled. The
            // format is "Event: category / action / label / value".
            Analytics.SendEvent("Songs", "Played", "Intro", 3);
            // A missing label shows as empty and a missing value as 0.
            Analytics.SendEvent("Songs", "Skipped");
            Analytics.SendPageView("Settings");
            // A blank page name is accepted and logged as-is; only null is refused.
            Analytics.SendPageView(" ");

            Assert.Equal(
                new[] {"Event: Songs / Played / Intro / 3", "Event: Songs / Skipped /  / 0", "Page view: Settings", "Page view:  "},
                _log.Messages(LogEventLevel.Information));
        }

        [Theory]
        [InlineData(null, "Played")]
        [InlineData(" ", "Played")]
        [InlineData("Songs", "")]
        [InlineData("Songs", null)]
        public void BlankCategoryOrActionIsRefused(string category, string action)
        {
            // Blank means null, empty, or whitespace, for either the category or the action. The
            // exact type required is ArgumentException.
            Assert.Throws<ArgumentException>(() => Analytics.SendEvent(category, action));
            Assert.Empty(_log.Events);
        }

        [Fact]
        public void NullPageIsRefused()
        {
            Assert.Throws<ArgumentNullException>(() => Analytics.SendPageView(null));
            Assert.Empty(_log.Events);
        }
    }
}
