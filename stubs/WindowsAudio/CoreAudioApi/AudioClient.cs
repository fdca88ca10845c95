// Stand-in for NAudio.Wasapi's AudioClient: a shared-mode client of the one endpoint device, with a
// 10 ms device period. Initialize fails with the engine's HRESULTs.
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

using Microsoft.Win32.SafeHandles;

using NAudio.Wave;

namespace NAudio.CoreAudioApi {

    public class AudioClient : IDisposable {

        private const int AlreadyInitialized = unchecked((int)0x88890002);

        private const int UnsupportedFormat = unchecked((int)0x88890008);

        /// <summary>
        /// The device period in 100-ns units: 10 ms.
        /// </summary>
        internal const long Period = 100000;

        private readonly MMDevice _device;

        private readonly Stopwatch _clock = new Stopwatch();

        private WaveFormat _format;

        private AudioClientStreamFlags _flags;

        private EventWaitHandle _eventHandle;

        private Thread _signalThread;

        private volatile bool _isSignalling;

        private AudioCaptureClient _audioCaptureClient;

        internal AudioClient(MMDevice device) {
            this._device = device;
        }

        public WaveFormat MixFormat => this._device.MixFormat;

        public int BufferSize { get; private set; }

        public AudioCaptureClient AudioCaptureClient
            => this._audioCaptureClient ?? (this._audioCaptureClient = new AudioCaptureClient(this._device, this));

        /// <summary>
        /// Device periods passed while started.
        /// </summary>
        internal long PeriodsElapsed => this._clock.Elapsed.Ticks / Period;

        public bool IsFormatSupported(AudioClientShareMode shareMode, WaveFormat desiredFormat)
            => IsFormatSupported(shareMode, desiredFormat, out _);

        /// <summary>
        /// Only the mix format is supported; an extensible format is compared in its standard form.
        /// Otherwise the mix format is the closest match.
        /// </summary>
        public bool IsFormatSupported(AudioClientShareMode shareMode, WaveFormat desiredFormat,
            out WaveFormatExtensible closestMatchFormat) {
            if (desiredFormat.AsStandardWaveFormat().Equals(this._device.MixFormat.AsStandardWaveFormat())) {
                closestMatchFormat = null;
                return true;
            }

            closestMatchFormat = this._device.MixFormat;
            return false;
        }

        /// <summary>
        /// The buffer holds the requested duration, and at least one device period.
        /// </summary>
        public void Initialize(AudioClientShareMode shareMode, AudioClientStreamFlags streamFlags, long bufferDuration,
            long periodicity, WaveFormat waveFormat, Guid audioSessionGuid) {
            if (this._format != null) {
                throw new COMException("AUDCLNT_E_ALREADY_INITIALIZED", AlreadyInitialized);
            }
            if (!IsFormatSupported(shareMode, waveFormat)) {
                throw new COMException("AUDCLNT_E_UNSUPPORTED_FORMAT", UnsupportedFormat);
            }

            this._format = waveFormat;
            this._flags = streamFlags;
            this.BufferSize = (int)(Math.Max(bufferDuration, Period) * waveFormat.SampleRate / TimeSpan.TicksPerSecond);
        }

        /// <summary>
        /// The handle is signalled once per device period while started, when the client was
        /// initialized with EventCallback.
        /// </summary>
        public void SetEventHandle(IntPtr eventWaitHandle) {
            this._eventHandle = new EventWaitHandle(false, EventResetMode.AutoReset) {
                SafeWaitHandle = new SafeWaitHandle(eventWaitHandle, false)
            };
        }

        public void Start() {
            this._clock.Start();
            if (this._eventHandle != null && (this._flags & AudioClientStreamFlags.EventCallback) != 0) {
                this._isSignalling = true;
                this._signalThread = new Thread(SignalEachPeriod) { IsBackground = true };
                this._signalThread.Start();
            }
        }

        /// <summary>
        /// No signal is sent after Stop returns.
        /// </summary>
        public void Stop() {
            this._clock.Stop();
            if (this._signalThread == null) return;

            this._isSignalling = false;
            this._signalThread.Join();
            this._signalThread = null;
        }

        /// <summary>
        /// Sleeps to the end of each device period, rounded up to whole milliseconds, and signals it once.
        /// </summary>
        private void SignalEachPeriod() {
            var signalled = this.PeriodsElapsed;
            while (this._isSignalling) {
                var remaining = (signalled + 1) * Period - this._clock.Elapsed.Ticks;
                if (remaining > 0) {
                    Thread.Sleep(TimeSpan.FromTicks(remaining + TimeSpan.TicksPerMillisecond - 1));
                } else {
                    this._eventHandle.Set();
                    signalled = this.PeriodsElapsed;
                }
            }
        }

        public void Dispose() {
            Stop();
            this._audioCaptureClient?.FreeBuffer();
            this._audioCaptureClient = null;
        }
    }
}
