/*
 * Decides whether an exception, or any exception in its chain of inner exceptions, matches both a
 * regex on its full type name and a regex on its message.
 */
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace TalriZo.Errors
{
    public class ErrorRegexMatcher
    {
        public ErrorRegexMatcher(Regex fullExceptionTypeRegex, Regex exceptionMessageRegex)
        {
            FullExceptionTypeRegex =
                fullExceptionTypeRegex ?? throw new ArgumentNullException(nameof(fullExceptionTypeRegex));
            ExceptionMessageRegex =
                exceptionMessageRegex ?? throw new ArgumentNullException(nameof(exceptionMessageRegex));
        }

        public Regex FullExceptionTypeRegex { get; }
        public Regex ExceptionMessageRegex { get; }

        public bool IsMatch(Exception ex)
        {
            // Walks from the outer exception inward. Both regexes must match the same exception,
            // so a type match on the outer one plus a message match on an inner one is not enough.
            while (ex != null)
            {
                if (HasMatchingTypeName(ex) && HasMatchingMessage(ex))
                    return true;

                ex = ex.InnerException;
            }

            return false;
        }

        private bool HasMatchingTypeName(Exception ex)
        {
            // The full name includes the namespace, e.g. System.InvalidOperationException, and
            // becomes empty when the runtime reports none.
            string wholeTypeName = ex.GetType().FullName ?? "";
            return FullExceptionTypeRegex.IsMatch(wholeTypeName);
        }

        private bool HasMatchingMessage(Exception ex)
        {
            return ExceptionMessageRegex.IsMatch(GetMessage(ex));
        }

        private static string GetMessage(Exception exception)
        {
            // For a COMException the whole ToString text is matched, which adds the type name and
            // stack trace to the bare message.
            if (exception is COMException)
                return exception.ToString();
            return exception.Message;
        }
    }
}
