/*
 * Tests for the error types. ErrorStore keeps the five newest errors and streams a snapshot on
 * each change. Error.FromRawException builds a title and subtitle from an exception.
 * ErrorDescriptionMatcherCollection returns the first matcher that fits the exception or an inner
 * one. ErrorRegexMatcher matches a type regex and a message regex, reading a COMException's full
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using TalriZo.Errors;
using TalriZo.Rx;
using TalriZo.Utils.Rx;
using Xunit;

namespace TalriZo.Tests.Backend
{
    public class ErrorsTests
    {
        private class ImmediateSchedulers : ISchedulers
        {
            /// <summary>
            /// Both schedulers are immediate, so each store change reaches the subscriber before
            /// the next call returns.
            /// </summary>
            public IScheduler Io() => ImmediateScheduler.Instance;
            public IScheduler EventLoop(EventThreadLoopOptions options = null) => ImmediateScheduler.Instance;
        }

        /// <summary>
        /// Its message would match the "Busy" matcher, so a null result can only come from the
        /// interface.
        /// </summary>
        private class IgnoredException : Exception, IIgnoreDescriptionMatch
        {
            public IgnoredException() : base("device busy") { }
        }

        private static Error Err(string message) => Error.FromRawException(new InvalidOperationException(message), DateTime.UtcNow);

        private static ErrorDescriptionMatcher Matcher(string title, string type, string message) =>
            new ErrorDescriptionMatcher(new ErrorDescription(title, "", ""),
                new ErrorRegexMatcher(new Regex(type), new Regex(message)));

        [Fact]
        public void StoreKeepsTheFiveNewestAndStreamsEachChange()
        {
            var store = new ErrorStore(new ImmediateSchedulers());
            var snapshots = new List<string[]>();
            using var _ = store.StreamErrors().Subscribe(errors => snapshots.Add(errors.Select(e => e.Exception.Message).ToArray()));

            foreach (var message in new[] {"a", "b", "c", "d", "e", "f", "c"})
                store.AddNewError(Err(message));
            store.ClearAll();

            // Seven adds plus one clear give eight changes. The ninth snapshot is the one sent
            // when the subscription starts.
            Assert.Equal(9, snapshots.Count);
            // After "f", six errors were added and the oldest, "a", was dropped.
            Assert.Equal(new[] {"b", "c", "d", "e", "f"}, snapshots[6]);
            // Adding "c" again moves it to the newest place instead of keeping two copies.
            Assert.Equal(new[] {"b", "d", "e", "f", "c"}, snapshots[7]);
            Assert.Empty(snapshots[8]);
        }

        [Theory]
        [InlineData("Disk full", null, "InvalidOperationException", "Disk full")]
        [InlineData(" ", "Inner cause", "InvalidOperationException", "Inner cause")]
        [InlineData(" ", null, "An error of type InvalidOperationException occurred", null)]
        public void RawErrorsAreDescribedFromTheirMessages(string message, string inner, string title, string subtitle)
        {
            var exception = new InvalidOperationException(message, inner == null ? null : new Exception(inner));

            var error = Error.FromRawException(exception, new DateTime(2024, 1, 2));

            Assert.Same(exception, error.Exception);
            Assert.Equal(new DateTime(2024, 1, 2), error.LastOccurrenceTimeUtc);
            // If the message is non-blank, the title is the type name and the subtitle is the
            // message. If the message is blank, the subtitle is the inner exception's message.
            // With neither, the title is a generic sentence and the subtitle is null. Subtitle2 is
            // always empty here.
            Assert.Equal((title, subtitle, ""), (error.Description.Title, error.Description.Subtitle1, error.Description.Subtitle2));
        }

        [Fact]
        public void CollectionFindsTheFirstMatchIncludingInnerExceptions()
        {
            var matchers = new ErrorDescriptionMatcherCollection(new[]
            {
                Matcher("No device", "^System.IO.IOException$", "device"),
                Matcher("Busy", "Exception$", "busy"),
                Matcher("Also busy", "Exception$", "busy")
            });

            // Both busy matchers fit; the earlier one wins.
            Assert.Equal("Busy", matchers.FindDescription(new Exception("device busy")).Title);
            // The outer exception matches nothing, so the title comes from the inner IOException.
            // Its full type name fits the anchored type regex.
            Assert.Equal("No device", matchers.FindDescription(new Exception("outer", new System.IO.IOException("no device"))).Title);
            Assert.Null(matchers.FindDescription(new Exception("fine")));
            Assert.Null(matchers.FindDescription(new IgnoredException()));
        }

        [Fact]
        public void RegexMatcherReadsTheFullTextOfComExceptionsOnly()
        {
            // The message regex needs text like "…COMException (…): invalidated", which includes
            // the type name, not just the bare message.
            var matcher = new ErrorRegexMatcher(new Regex("Exception$"), new Regex("Exception.*: invalidated"));

            Assert.True(matcher.IsMatch(new COMException("invalidated", unchecked((int) 0x88890004))));
            // A plain Exception is matched on its message alone, and "invalidated" does not fit
            // the message regex.
            Assert.False(matcher.IsMatch(new Exception("invalidated")));
        }
    }
}
