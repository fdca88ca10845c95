/*
 * Drains every pending packet from the capture client into one reused byte array and raises
 * DataAvailable with the bytes gathered. Later calls overwrite the array, so handlers must copy
 * whatever they keep.
 */
using System;
using System.Runtime.InteropServices;

using NAudio.CoreAudioApi;
using NAudio.Wave;

namespace TalriZo.Audio.CustomCapture.Internals.Worker {

    internal class RecordingWorker: CaptureWorker {

        public EventHandler<WaveInEventArgs> DataAvailable { get; set; }

        public int BytesPerFrame { get; set; }

        public byte[] RecordBuffer { get; set; }

        public override void Work(AudioClient client) {
            AudioCaptureClient capture = client.AudioCaptureClient;
            var packetLength = capture.GetNextPacketSize();
            var recordBufferOffset = 0;
            while (packetLength != 0) {
                var bufferPointer = capture.GetBuffer(out var framesAvailable, out var flags);
                var bytesAvailable = framesAvailable * this.BytesPerFrame;

                // If the packet doesn't fit into the rest of the buffer and some data is already recorded, then raise the recorded audio and restore recordBufferOffset to 0
                var toCopyBufferLength = Math.Max(0, this.RecordBuffer.Length - recordBufferOffset);
                // Example: a 38400-byte buffer already holding 36000 bytes has 2400 left, so a
                // 4800-byte packet first flushes the 36000 bytes and then copying restarts at
                // offset 0.
                if (toCopyBufferLength < bytesAvailable && recordBufferOffset > 0) {
                    DataAvailable?.Invoke(this, new WaveInEventArgs(this.RecordBuffer, recordBufferOffset));
                    recordBufferOffset = 0;
                }

                // Silent packets are written as zeros, so the byte count still matches the frames
                // released.
                if ((flags & AudioClientBufferFlags.Silent) != AudioClientBufferFlags.Silent) {
                    Marshal.Copy(bufferPointer, this.RecordBuffer, recordBufferOffset, bytesAvailable);
                }
                else {
                    Array.Clear(this.RecordBuffer, recordBufferOffset, bytesAvailable);
                }
                recordBufferOffset += bytesAvailable;

                capture.ReleaseBuffer(framesAvailable);
                packetLength = capture.GetNextPacketSize();
            }
            // Also raised when no packet was pending, with a count of 0.
            DataAvailable?.Invoke(this, new WaveInEventArgs(this.RecordBuffer, recordBufferOffset));
        }
    }
}
