/*
 * Base for the step that a capture loop runs after each successful wait.
 */
using NAudio.CoreAudioApi;

namespace TalriZo.Audio.CustomCapture.Internals.Worker {

    internal abstract class CaptureWorker {

        public abstract void Work(AudioClient audioClient);
    }
}
