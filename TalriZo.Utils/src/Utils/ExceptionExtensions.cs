/*
 * Returns the first non-blank message walking down the InnerException chain from the outermost
 * exception, or null when none has one.
 */
using System;

namespace TalriZo.Utils
{
    public static class ExceptionExtensions
    {
        public static string FindUpMostMessage(this Exception ex)
        {
            if (ex is null) throw new ArgumentNullException(nameof(ex));
            return !string.IsNullOrWhiteSpace(ex.Message) ? ex.Message : ex.InnerException?.FindUpMostMessage();
        }
    }
}
