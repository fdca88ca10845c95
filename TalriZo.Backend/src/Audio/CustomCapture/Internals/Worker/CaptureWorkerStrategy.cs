/*
 * Runs one capture thread's loop: it starts the client, moves the state from Starting to
 * Capturing, then alternates Waiter and Worker until the shared state leaves Capturing.
 */
using NAudio.CoreAudioApi;

using TalriZo.Audio.CustomCapture.Internals.Waiter;

namespace TalriZo.Audio.CustomCapture.Internals.Worker {

    internal class CaptureWorkerStrategy {
        
        public Waiter.Waiter Waiter { get; set; }

        public CaptureWorker Worker { get; set; }
        
        public void Start(CaptureContext context, AudioClient audioClient) {

            audioClient.Start();

            // Only Starting is promoted, so a stop requested earlier ends the loop at once.
            if (context.State == CaptureState.Starting)
                context.State = CaptureState.Capturing;

            while (context.State == CaptureState.Capturing) {
                bool success = this.Waiter.Wait();
                // Rechecked after the wait, so a stop during a blocking wait skips the worker.
                if (context.State != CaptureState.Capturing) break;

                if (success)
                    this.Worker.Work(audioClient);
            }
        }
    }
}
