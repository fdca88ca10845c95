// Stand-in for NAudio.Wasapi's AudioCaptureClient: hands out the endpoint's signal one device period
// per packet, in order and looped at its end, as the periods pass since the client started.
using System;
using System.Runtime.InteropServices;

namespace NAudio.CoreAudioApi {

    public class AudioCaptureClient {

        private readonly MMDevice _device;

        private readonly AudioClient _client;

        private readonly int _packetFrames;

        private readonly IntPtr _buffer;

        private long _packetsRead;

        private int _signalOffset;

        internal AudioCaptureClient(MMDevice device, AudioClient client) {
            this._device = device;
            this._client = client;
            this._packetFrames = (int)(device.MixFormat.SampleRate * AudioClient.Period / TimeSpan.TicksPerSecond);
            this._buffer = Marshal.AllocHGlobal(this._packetFrames * device.MixFormat.BlockAlign);
        }

        /// <summary>
        /// One period's frames while a period has passed that was not read, otherwise 0.
        /// </summary>
        public int GetNextPacketSize()
            => this._client.PeriodsElapsed > this._packetsRead ? this._packetFrames : 0;

        /// <summary>
        /// The returned memory holds the next packet until ReleaseBuffer.
        /// </summary>
        public IntPtr GetBuffer(out int numFramesToRead, out AudioClientBufferFlags bufferFlags) {
            var signal = this._device.Signal;
            var length = this._packetFrames * this._device.MixFormat.BlockAlign;
            var copied = 0;
            var offset = this._signalOffset;
            while (copied < length) {
                var count = Math.Min(length - copied, signal.Length - offset);
                Marshal.Copy(signal, offset, IntPtr.Add(this._buffer, copied), count);
                copied += count;
                offset = (offset + count) % signal.Length;
            }

            numFramesToRead = this._packetFrames;
            bufferFlags = this._device.IsSilent ? AudioClientBufferFlags.Silent : AudioClientBufferFlags.None;
            return this._buffer;
        }

        public void ReleaseBuffer(int numFramesWritten) {
            this._signalOffset = (this._signalOffset + numFramesWritten * this._device.MixFormat.BlockAlign)
                % this._device.Signal.Length;
            this._packetsRead++;
        }

        internal void FreeBuffer() => Marshal.FreeHGlobal(this._buffer);
    }
}
