/*
 * Adapts an action to IDisposable; each Dispose call runs the action again.
 */
using System;

namespace TalriZo.Utils
{
    public class LambdaDisposable : IDisposable
    {
        private readonly Action _onDisposed;

        public LambdaDisposable(Action onDisposed)
        {
            _onDisposed = onDisposed;
        }

        public void Dispose()
        {
            _onDisposed();
        }
    }
}
