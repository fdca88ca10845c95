using System;
using TalriZo.Utils;

namespace TalriZo.Analytics
{
    public static class Analytics
    {
        /// <summary>
        /// Log an exception or exception and comment and send it to the error reporter service
        /// </summary>
        /// <param name="ex">The exception to be sent</param>
        /// <param name="comment">Optional comment to describe the error in more detail</param>
        /// <param name="isFatal">Whether the error crashed the app</param>
        public static void SendException(Exception ex, string comment = null, bool isFatal = false)
        {
            if (ex == null)
            {
                throw new ArgumentNullException(nameof(ex));
            }

            // For comment "Loading playlist" and message "Timeout", the log text is "Loading
            // playlist : Timeout". A null or whitespace comment leaves the message alone.
            var msg = ex.Message;
            if (!string.IsNullOrWhiteSpace(comment))
            {
                msg = comment + " : " + msg;
            }

            // The local log is always written, whether or not error reporting is enabled.
            Logger.Error(ex, msg);

            // When reporting is disabled this reporter does nothing. The comment goes to it
            // unchanged, even if it is whitespace.
            AnalyticsConfig.GetErrorReporter().Send(ex, comment, isFatal);
        }
        
        private const int DefaultValue = 0;

        /// <summary>
        /// Send an event (opening and closing traffic sent per day for example)
        /// </summary>
        /// <param name="category">The event category (like Songs for example)</param>
        /// <param name="action">The event action (like Played)</param>
        /// <param name="label">Event details (like the song name, optional)</param>
        /// <param name="value">Quantitative value (like average listening time for a genre, optional)</param>
        public static void SendEvent(string category, string action, string label = null, long value = DefaultValue)
        {
            // Category and action must not be null, empty or whitespace. The event goes to the
            // local log.
            if (string.IsNullOrWhiteSpace(category))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(category));
            }
            
            if (string.IsNullOrWhiteSpace(action))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(action));
            }

            Logger.Info($"Event: {category} / {action} / {label} / {value}");
        }
        
        /// <summary>
        /// Log a visit to a new page inside the app
        /// </summary>
        /// <param name="pageView">The name of the visited page</param>
        public static void SendPageView(string pageView)
        {
            // Only null is rejected here. Empty or whitespace names pass. The page view goes to the
            // local log.
            if (pageView == null)
            {
                throw new ArgumentNullException(nameof(pageView));
            }

            Logger.Info($"Page view: {pageView}");
        }
    }
}
