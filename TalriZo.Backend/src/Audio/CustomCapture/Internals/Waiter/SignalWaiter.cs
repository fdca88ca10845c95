/*
 * Blocks a capture loop until an event handle is set, and returns false on timeout so that the
 * loop skips the worker.
 */
using System;
using System.Threading;

using TalriZo.Audio.Wasapi;

namespace TalriZo.Audio.CustomCapture.Internals.Waiter {

    internal class SignalWaiter: Waiter {

        private readonly int _waitTimeoutInMs;

        private readonly EventWaitHandle _handle;

        public SignalWaiter(EventWaitHandle handle, long actualDuration) {
            this._handle = handle ?? throw new ArgumentNullException(nameof(handle));

            // Three buffer durations: 1,000,000 units (100 ms) gives a 300 ms timeout.
            this._waitTimeoutInMs = (int)(3 * actualDuration / WasapiCaptureConstants.RefTimesPerMs);
        }
        
        public override bool Wait() => this._handle.WaitOne(this._waitTimeoutInMs, false);
    }
}
