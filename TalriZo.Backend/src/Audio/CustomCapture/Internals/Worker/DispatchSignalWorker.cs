/*
 * Relays each event from the signal-only client to the recording thread by setting a second
 * handle; the audio client is not read. Because the handle is auto-reset, several sets before a
 * wait collapse into one, and the recording side then drains every pending packet.
 */
using System;
using System.Threading;

using NAudio.CoreAudioApi;

namespace TalriZo.Audio.CustomCapture.Internals.Worker {

    internal class DispatchSignalWorker: CaptureWorker {

        private readonly EventWaitHandle _signalHandle;

        public DispatchSignalWorker(EventWaitHandle signalOnHandle) {
            this._signalHandle = signalOnHandle ?? throw new ArgumentNullException(nameof(signalOnHandle));
        }

        public override void Work(AudioClient audioClient) => this._signalHandle.Set();
    }
}
