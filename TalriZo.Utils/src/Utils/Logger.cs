/*
 * Static logging facade over Serilog's global Log.Logger, with timing helpers that run an action
 * and log its duration through Debug.
 */
using System;
using System.Diagnostics;
using Serilog;
using Serilog.Events;

namespace TalriZo.Utils
{
	public static class Logger
    {
        /// <summary>
        /// Runs the action and logs its name and elapsed milliseconds at debug level.
        /// </summary>
        public static void DebugTiming(string timingName, Action action)
        {
            var sw = Stopwatch.StartNew();
            action();
            // Logged only after action returns; if it throws, no timing is written and the
            // exception propagates.
            Debug($"{timingName}: {sw.ElapsedMilliseconds} ms");
        }

        public static T DebugTiming<T>(string timingName, Func<T> action)
        {
            var sw = Stopwatch.StartNew();
            var ret = action();
            Debug($"{timingName}: {sw.ElapsedMilliseconds} ms");

            return ret;
        }

        /// <summary>
        /// Calls are dropped by the compiler unless DEBUG is defined where the call is compiled,
        /// and LoggerInitializer's Information minimum filters debug events anyway.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Debug(string message) => WriteInternal(LogEventLevel.Debug, message);

        public static void Info(string message) => WriteInternal(LogEventLevel.Information, message);

        public static void Warn(string message) => WriteInternal(LogEventLevel.Warning, message);

        public static void Error(string message) => WriteInternal(LogEventLevel.Error, message);

        public static void Error(Exception ex, string message) => Log.Error(ex, message);

        private static void WriteInternal(LogEventLevel level, string message)
        {
            Log.Write(level, message);
        }
    }
}
