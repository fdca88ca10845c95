/*
 * Holds the capture state that CustomWasapiCapture shares with its worker threads.
 */
using NAudio.CoreAudioApi;

namespace TalriZo.Audio.CustomCapture.Internals {

    internal class CaptureContext {

        public CaptureState State { get; set; }
    }
}
