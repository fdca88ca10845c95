/*
 * The public Send wraps its arguments in an ErrorValue and passes it to the subclass's Send
 * override.
 */
using System;

namespace TalriZo.Analytics.Errors
{
    public abstract class ErrorReporter : IDisposable
    {
        public void Send(Exception error, string comment, bool isFatal)
        {
            Send(new ErrorValue(error, comment, isFatal));
        }

        protected abstract void Send(ErrorValue error);

        public abstract void Dispose();
    }
}
