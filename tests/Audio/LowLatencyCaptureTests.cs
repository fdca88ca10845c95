/*
 * Tests LowLatencyCapture in loopback on the default render endpoint. An EndpointSignal gives that
 * endpoint a known signal that loops. The tests check that captured bytes follow the signal
 * exactly, that no chunk exceeds the buffer, that a refused format falls back to the endpoint's
 * format, that capture can restart, and that starting twice throws.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;

using NAudio.CoreAudioApi;
using NAudio.Wave;

using TalriZo.Audio;

using Xunit;

namespace TalriZo.Tests.Audio {

    [Collection("StaticState")]
    public class LowLatencyCaptureTests : IDisposable {

        // 0.1 s of 44.1 kHz stereo, so a capture of a few hundred ms loops over it.
        private readonly EndpointSignal _signal = new EndpointSignal(44100, 2, 8820);

        public void Dispose() => this._signal.Dispose();

        private LowLatencyCapture CreateCapture(bool useEventSync, WaveFormat suggestedFormat) {
            var device = new MMDeviceEnumerator().GetDefaultAudioEndpoint(DataFlow.Render, Role.Multimedia);
            // The 20 is the buffer length in milliseconds that bounds the chunk sizes checked
            // below.
            return new LowLatencyCapture(device, AudioClientStreamFlags.Loopback, useEventSync, 20, suggestedFormat);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CapturesTheEndpointSignalInOrderUntilStopped(bool useEventSync) {
            var captured = new MemoryStream();
            var largestChunk = 0;
            var stops = 0;
            // Set from the capture's stop handler; waiting on it is how the test observes the
            // asynchronous stop.
            var stopped = new ManualResetEventSlim();
            using (var capture = CreateCapture(useEventSync, this._signal.Format)) {
                capture.DataAvailable += (sender, e) => {
                    captured.Write(e.Buffer, 0, e.BytesRecorded);
                    largestChunk = Math.Max(largestChunk, e.BytesRecorded);
                };
                capture.RecordingStopped += (sender, e) => {
                    Interlocked.Increment(ref stops);
                    stopped.Set();
                };

                capture.StartRecording();
                Thread.Sleep(300);
                capture.StopRecording();

                // StopRecording does not wait for the stop. RecordingStopped must fire within a
                // second.
                Assert.True(stopped.Wait(1000));
                Assert.Equal(this._signal.Format, capture.WaveFormat);
            }

            var bytes = captured.ToArray();
            Assert.Equal(1, stops);
            // No chunk holds more than the 20 ms buffer.
            Assert.InRange(largestChunk, 1, 20 * this._signal.Format.AverageBytesPerSecond / 1000);
            // About 300 ms of capture over a 100 ms signal should give roughly three loops. The
            // range of 2 to 8 allows for timing slack.
            Assert.InRange(bytes.Length, 2 * this._signal.Bytes.Length, 8 * this._signal.Bytes.Length);
            // Every byte must equal the signal byte at the same position modulo its length. This
            // proves capture starts at the signal's start with nothing dropped or repeated.
            Assert.Equal(Enumerable.Range(0, bytes.Length).Select(i => this._signal.Bytes[i % this._signal.Bytes.Length]), bytes);
        }

        [Fact]
        public void RefusedSuggestedFormatFallsBackToTheClosestMatch() {
            // 8 kHz mono is refused, so the capture takes the endpoint's own format.
            using (var capture = CreateCapture(false, new WaveFormat(8000, 16, 1))) {
                Assert.Equal(this._signal.Format, capture.WaveFormat);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void StartsAgainAfterAFinishedRecording(bool useEventSync) {
            using (var capture = CreateCapture(useEventSync, this._signal.Format)) {
                var recorded = 0;
                Exception error = null;
                // Auto-reset, so each pass of the loop waits for its own stop.
                var stopped = new AutoResetEvent(false);
                capture.DataAvailable += (sender, e) => Interlocked.Add(ref recorded, e.BytesRecorded);
                capture.RecordingStopped += (sender, e) => {
                    error = e.Exception;
                    stopped.Set();
                };

                for (var i = 0; i < 2; i++) {
                    // Reset before each pass, so the range check applies to that pass alone.
                    recorded = 0;
                    capture.StartRecording();
                    // Doubles as 100 ms of recording time and a check that nothing stops the
                    // capture early.
                    Assert.False(stopped.WaitOne(100));
                    capture.StopRecording();

                    Assert.True(stopped.WaitOne(1000));
                    Assert.Null(error);
                    Assert.InRange(recorded, 1, int.MaxValue);
                }
            }
        }

        [Fact]
        public void StartingWhileRecordingThrows() {
            using (var capture = CreateCapture(false, this._signal.Format)) {
                capture.StartRecording();
                // The capture is disposed while still recording when the using block ends.
                Assert.Throws<InvalidOperationException>(() => capture.StartRecording());
            }
        }
    }
}
