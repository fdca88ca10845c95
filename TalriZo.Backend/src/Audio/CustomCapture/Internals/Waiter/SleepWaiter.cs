/*
 * Paces a polling loop by sleeping half a buffer duration, for example 50 ms for 100 ms, and
 * always reports success.
 */
using System.Threading;

using TalriZo.Audio.Wasapi;

namespace TalriZo.Audio.CustomCapture.Internals.Waiter {

    internal class SleepWaiter: Waiter {

        private readonly int _sleepInMs;

        public SleepWaiter(long actualDuration) {
            this._sleepInMs = (int)(actualDuration / WasapiCaptureConstants.RefTimesPerMs / 2);
        }

        public override bool Wait() {
            Thread.Sleep(this._sleepInMs);
            return true;
        }
    }
}
