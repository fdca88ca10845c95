/*
 * Records from a WASAPI device, in loopback by default, on dedicated threads and raises
 * DataAvailable with each batch of captured bytes. StartRecording chooses a format (the suggested
 * one, the closest match, or the mix format), initializes the audio clients on the first start,
 * then starts threads that alternate a Waiter and a CaptureWorker while the shared CaptureContext
 * state is Capturing. Before Windows 10, with event sync and loopback, a second client without
 * loopback supplies the events: a signal-only thread relays them to the recording thread through a
 * second handle. StopRecording only sets Stopping. Each thread then stops its client, and the
 * first thread to end sets Stopped and raises RecordingStopped.
 */
using System;
using System.Threading;

using NAudio.CoreAudioApi;
using NAudio.Wave;

using TalriZo.Audio.CustomCapture.Internals;
using TalriZo.Audio.CustomCapture.Internals.Waiter;
using TalriZo.Audio.CustomCapture.Internals.Worker;
using TalriZo.Audio.Wasapi;
using TalriZo.Threads;
using TalriZo.Analytics;
using TalriZo.Utils;

namespace TalriZo.Audio.CustomCapture {

    /// <summary>
    /// This file is a copy of
    /// https://github.com/naudio/NAudio/blob/3914ac8dbe1417b7736c06cd97c41a2198aea4e5/NAudio/CoreAudioApi/WasapiCapture.cs
    ///
    /// The purpose of this file is to create a customizable audioclient for audio loopback.
    /// Before Windows 10 an event synced loopback client is not signalled, so a separate signal-only client is used there.
    /// https://github.com/naudio/NAudio/issues/687
    /// </summary>
    public class CustomWasapiCapture : IWaveIn, IDisposable
    {
        /// <summary>
        /// The delegate is copied into the RecordingWorker at start, so handlers added after
        /// StartRecording are not called until the next start.
        /// </summary>
        public event EventHandler<WaveInEventArgs> DataAvailable;

        /// <summary>
        /// Raised by the first thread that ends, with that thread's exception. The other thread
        /// then finds Stopped and raises nothing.
        /// </summary>
        public event EventHandler<StoppedEventArgs> RecordingStopped;

        /// <summary>
        /// Shared by this object and every worker thread. State is their only coordination, and
        /// only OnThreadStop changes it under a lock.
        /// </summary>
        private readonly CaptureContext _context = new CaptureContext
        {
            State = CaptureState.Stopped
        };
        
        private Thread _captureThread;

        private Thread _signalOnlyThread;

        private readonly MMDevice _device;

        private AudioClient _recordingAudioClient;

        /// <summary>
        /// Only created in signal-only mode. It carries the event callback, while the recording
        /// client is polled.
        /// </summary>
        private AudioClient _signalOnlyAudioClient;

        private readonly WaveFormat _suggestedFormat;

        /// <summary>
        /// Chosen once by InitializeFormat and reused for every later start.
        /// </summary>
        private WaveFormat _realWaveFormat;

        /// <summary>
        /// Captured in the constructor. It is null when the constructing thread has no context, and
        /// RecordingStopped is then raised directly on the capture thread.
        /// </summary>
        private readonly SynchronizationContext _syncContext;

        private readonly bool _isUsingEventSync;

        /// <summary>
        /// Registered with whichever client has EventCallback, so it must outlive that client;
        /// Dispose releases it only after the clients.
        /// </summary>
        private EventWaitHandle _frameEventWaitHandle;

        /// <summary>
        /// Created on the first signal-only start and reused afterwards.
        /// </summary>
        private EventWaitHandle _signalEventWaitHandle;

        /// <summary>
        /// Guards the one-time Initialize calls. ShareMode and the buffer length therefore take
        /// effect at the first start only.
        /// </summary>
        private bool _isInitialized;

        private readonly int _audioBufferMillisecondsLength;


        public CustomWasapiCapture(MMDevice captureDevice, bool useEventSync, int audioBufferMillisecondsLength, WaveFormat suggestedFormat)
        {
            this._syncContext = SynchronizationContext.Current;
            _recordingAudioClient = captureDevice.AudioClient;
            this.ShareMode = AudioClientShareMode.Shared;
            this._isUsingEventSync = useEventSync;
            this._audioBufferMillisecondsLength = audioBufferMillisecondsLength;
            this._suggestedFormat = suggestedFormat;
            this._device = captureDevice;
        }

        public AudioClientShareMode ShareMode { get; set; }

        /// <summary>
        /// The first read queries the device through InitializeFormat, even before any start.
        /// </summary>
        public WaveFormat WaveFormat
        {
            get
            {
                if (_realWaveFormat == null)
                {
                    InitializeFormat();
                }

                return _realWaveFormat.AsStandardWaveFormat();
            }
            set => throw new NotSupportedException();
        }

        /// <summary>
        /// Throws InvalidOperationException unless the state is Stopped; a second start then waits
        /// for the previous threads to finish. The negotiated format must pass
        /// CheckFormatSupported, or ArgumentException is thrown. A start that throws leaves the state
        /// Stopped. The clients are initialized by the first start only and reused by later ones.
        /// </summary>
        public void StartRecording()
        {
            if (this._context.State != CaptureState.Stopped)
            {
                throw new InvalidOperationException("Previous recording still in progress");
            }
            // With two threads, Stopped is set when the first one ends. The other one is waited for,
            // so that it stops neither the reused client nor this recording. A start from
            // RecordingStopped on a capture thread can't wait for it.
            if (Thread.CurrentThread != this._captureThread && Thread.CurrentThread != this._signalOnlyThread)
            {
                this._captureThread?.Join();
                this._signalOnlyThread?.Join();
            }
            // Starting lets a StopRecording that arrives before the threads run change the state
            // to Stopping; CaptureWorkerStrategy then skips its loop.
            this._context.State = CaptureState.Starting;

            InitializationOptions options;
            bool useSignalOnlyThread;
            try
            {
                InitializeFormat();

                options = CreateOptions();
                // Checked on every start with the current ShareMode. The ArgumentException is
                // caught below, which returns the state to Stopped before rethrowing.
                CheckFormatSupported(this._recordingAudioClient, options);

                useSignalOnlyThread = ShouldUseSignalOnlyThread(options);

                if (!this._isInitialized)
                {
                    if (options.UseEventSync)
                    {
                        InitializeEventSync(options, useSignalOnlyThread);
                    }
                    else
                    {
                        InitializeNormalClient(this._recordingAudioClient, options);
                    }
                    this._isInitialized = true;
                }
            }
            catch
            {
                this._context.State = CaptureState.Stopped;
                throw;
            }

            // Example: a 4800-frame buffer at 48000 Hz with 2 channels of 32 bits gives 8 bytes
            // per frame, a 38400-byte record buffer, and 10,000,000 × 4800 / 48000 = 1,000,000
            // units (100 ms).
            var bufferFrameCount = this._recordingAudioClient.BufferSize;
            var bytesPerFrame = options.WaveFormat.Channels * options.WaveFormat.BitsPerSample / 8;
            var recordBufferLength = bufferFrameCount * bytesPerFrame;
            var recordBuffer = new byte[recordBufferLength];
            long actualDuration = (long)((double)WasapiCaptureConstants.RefTimesPerSec * bufferFrameCount / this._realWaveFormat.SampleRate);
            // Here the signal thread waits on the frame handle of the client without loopback and
            // sets the signal handle; the capture thread waits on that handle and then drains the
            // loopback client.
            if (useSignalOnlyThread)
            {
                var signalEventWaitHandle = this._signalEventWaitHandle ??= new EventWaitHandle(false, EventResetMode.AutoReset);

                var signalOnlyThreadStrategy = new CaptureWorkerStrategy
                {
                    Waiter = new SignalWaiter(this._frameEventWaitHandle, actualDuration),
                    Worker = new DispatchSignalWorker(signalEventWaitHandle)
                };

                var captureThreadStrategy = new CaptureWorkerStrategy
                {
                    Waiter = new SignalWaiter(signalEventWaitHandle, actualDuration),
                    Worker = new RecordingWorker
                    {
                        DataAvailable = this.DataAvailable,
                        BytesPerFrame = bytesPerFrame,
                        RecordBuffer = recordBuffer,
                    }
                };

                this._signalOnlyThread = StartThread(this._signalOnlyAudioClient, signalOnlyThreadStrategy);
                this._captureThread = StartThread(this._recordingAudioClient, captureThreadStrategy);
            }
            else
            {
                var workerStrategy = new CaptureWorkerStrategy
                {
                    Waiter = !this._isUsingEventSync ? new SleepWaiter(actualDuration) : new SignalWaiter(this._frameEventWaitHandle, actualDuration),
                    Worker = new RecordingWorker
                    {
                        DataAvailable = this.DataAvailable,
                        BytesPerFrame = bytesPerFrame,
                        RecordBuffer = recordBuffer,
                    }
                };

                this._captureThread = StartThread(this._recordingAudioClient, workerStrategy);
            }
        }

        /// <summary>
        /// Tries the suggested format first, then the closest match that IsFormatSupported
        /// returned, and finally the device mix format. The first successful choice is kept.
        /// </summary>
        private void InitializeFormat()
        {
            if (this._realWaveFormat != null) return;

            // NOTE: AudioClient.MixFormat is the closest supported format that will result a without any resampling.
            // If resampling does occur, then the quality won't be as good.
            WaveFormatExtensible closestMatchFormat;
            if (this._recordingAudioClient.IsFormatSupported(this.ShareMode, this._suggestedFormat, out closestMatchFormat))
            {
                if (ConfirmSuggestedFormatIsSupported())
                {
                    this._realWaveFormat = this._suggestedFormat;
                    Logger.Info($"Capture using the suggested format {this._realWaveFormat}");
                    return;
                }

                Logger.Error($"Suggested format didn't pass confirmation {this._suggestedFormat}");
            }

            // Reached when the suggested format is refused or fails the trial initialize. With no
            // closest match, the mix format is used.
            if (closestMatchFormat != null)
            {
                this._realWaveFormat = closestMatchFormat;
                Logger.Info($"Capture using the closest match format {this._realWaveFormat}");
                return;
            }
            
            this._realWaveFormat = this._recordingAudioClient.MixFormat;
            Logger.Info($"Capture using the mixing format {this._realWaveFormat}");
        }

        /// <summary>
        /// Returns true without a trial unless the flags include Loopback. Otherwise it initializes
        /// a throwaway client from the device with a 100000-unit (10 ms) buffer; only a
        /// COMException counts as a refusal, and any other exception propagates.
        /// </summary>
        private bool ConfirmSuggestedFormatIsSupported()
        {
            if ((GetAudioClientStreamFlags() & AudioClientStreamFlags.Loopback) != AudioClientStreamFlags.Loopback) return true;

            using (var audioClient = this._device.AudioClient)
            {
                try
                {
                    audioClient.Initialize(ShareMode, AudioClientStreamFlags.Loopback, 100000, 0, this._suggestedFormat, Guid.Empty);
                    return true;
                }
                catch(System.Runtime.InteropServices.COMException exception)
                {
                    // Unsupported format: Refusing audio mix with sample rate different from HW sample rate at InitializeSharedAudioStream
                    // Suggested audio format may fails when sample is lower than the current audio devices sample rate
                    // For an instance 8KHz when working audio devices is 48KHz
                    Analytics.Analytics.SendException(exception);
                    return false;
                }
            }
        }

        private static void CheckFormatSupported(AudioClient client, InitializationOptions options)
        {
            // Note: AudioClient.IsFormatSupported could return false if the wave format is straight from AudioClient.MixFormat
            // Because IsFormatSupported always do the internal resampling 
            if (!client.IsFormatSupported(options.ShareMode, options.WaveFormat))
            {
                throw new ArgumentException("Unsupported Wave Format");
            }
        }

        /// <summary>
        /// Example: a 100 ms buffer requests 1,000,000 units. No event callback is set, so this
        /// client must be polled.
        /// </summary>
        private static void InitializeNormalClient(AudioClient client, InitializationOptions options)
        {
            long requestedDuration = WasapiCaptureConstants.RefTimesPerMs * options.AudioBufferMillisecondsLength;
            client.Initialize(options.ShareMode, options.Flags, requestedDuration, 0, options.WaveFormat, Guid.Empty);
        }

        /// <summary>
        /// Returns a new auto-reset handle registered with the client. The caller keeps it alive
        /// for as long as the client may signal it.
        /// </summary>
        private static EventWaitHandle InitializeEventSyncClient(
            AudioClient client,
            InitializationOptions options,
            AudioClientStreamFlags flags)
        {
            long requestedDuration = WasapiCaptureConstants.RefTimesPerMs * options.AudioBufferMillisecondsLength;
            if (options.ShareMode == AudioClientShareMode.Shared)
            {
                // With EventCallBack and Shared, both latencies must be set to 0.
                client.Initialize(
                    options.ShareMode,
                    flags,
                    requestedDuration,
                    0,
                    options.WaveFormat,
                    Guid.Empty);
            }
            else
            {
                // With EventCallBack and Exclusive, both latencies must equal.
                client.Initialize(
                    options.ShareMode,
                    flags,
                    requestedDuration,
                    requestedDuration,
                    options.WaveFormat,
                    Guid.Empty);
            }

            var frameEventWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
            client.SetEventHandle(frameEventWaitHandle.SafeWaitHandle.DangerousGetHandle());
            return frameEventWaitHandle;
        }

        /// <summary>
        /// Overriding this to drop Loopback also skips the trial initialize and never selects
        /// signal-only mode.
        /// </summary>
        protected virtual AudioClientStreamFlags GetAudioClientStreamFlags() => AudioClientStreamFlags.Loopback;

        /// <summary>
        /// In signal-only mode the recording client gets the plain flags and no event, and a second
        /// client from the same device receives the EventCallback.
        /// </summary>
        private void InitializeEventSync(InitializationOptions options, bool useSignalOnlyThread)
        {
            if (useSignalOnlyThread)
            {
                InitializeNormalClient(this._recordingAudioClient, options);

                this._signalOnlyAudioClient = this._device.AudioClient;
                var flags = AudioClientStreamFlags.EventCallback | options.Flags;
                // NOTE: The loopback must be disable on silent thread {_signalOnlyAudioClient}.
                // Otherwise render device doesn't notify the capture thread about new data.
                flags &= ~AudioClientStreamFlags.Loopback;

                this._frameEventWaitHandle = InitializeEventSyncClient(
                    this._signalOnlyAudioClient,
                    options,
                    flags);
            }
            else
            {
                this._frameEventWaitHandle = InitializeEventSyncClient(
                    this._recordingAudioClient,
                    options,
                    AudioClientStreamFlags.EventCallback | options.Flags);
            }
        }

        /// <summary>
        /// Signal-only mode is used only below major version 10, and only when event sync and
        /// Loopback are both set.
        /// </summary>
        private static bool ShouldUseSignalOnlyThread(InitializationOptions options)
        {
            if (IsWindows10OrMore()) return false;

            bool isAudioLoopback = (options.Flags & AudioClientStreamFlags.Loopback) == AudioClientStreamFlags.Loopback;
            return options.UseEventSync && isAudioLoopback;
        }

        private static bool IsWindows10OrMore() => Environment.OSVersion.Version.Major >= 10;

        /// <summary>
        /// Must run after InitializeFormat, because it copies _realWaveFormat.
        /// </summary>
        private InitializationOptions CreateOptions() => new InitializationOptions
        {
            Flags = GetAudioClientStreamFlags(),
            ShareMode = this.ShareMode,
            WaveFormat = this._realWaveFormat,
            UseEventSync = this._isUsingEventSync,
            AudioBufferMillisecondsLength = this._audioBufferMillisecondsLength
        };

        /// <summary>
        /// Does not wait. The threads exit once their current wait returns, which can take up to
        /// the wait timeout, and a call while Stopped does nothing.
        /// </summary>
        public void StopRecording()
        {
            if (this._context.State != CaptureState.Stopped)
                this._context.State = CaptureState.Stopping;
        }

        /// <summary>
        /// Each thread raises its priority for the run, runs the strategy, and always stops its own
        /// client. Any exception is caught and handed to RecordingStopped instead of ending the
        /// process.
        /// </summary>
        private Thread StartThread(AudioClient client, CaptureWorkerStrategy strategy)
        {
            var thread = new Thread(() =>
            {
                Exception e = null;
                var prioritizer = new ThreadPrioritizer();
                try
                {
                    prioritizer.StartPrioritization();
                    strategy.Start(this._context, client);
                }
                catch (Exception ex)
                {
                    e = ex;
                }
                finally
                {
                    prioritizer.StopPrioritization();
                    client.Stop();
                }

                OnThreadStop(e);
            })
            {
                Priority = ThreadPriority.AboveNormal
            };
            thread.Start();
            return thread;
        }

        /// <summary>
        /// In signal-only mode, the first thread to set Stopped also ends the other, which sees the
        /// state change after its next wait.
        /// </summary>
        private void OnThreadStop(Exception exception)
        {
            lock (this)
            {
                if (this._context.State != CaptureState.Stopped)
                {
                    this._context.State = CaptureState.Stopped;
                    RaiseRecordingStopped(exception);
                }
            }
        }

        /// <summary>
        /// When a context exists, the event is posted asynchronously, so the handler runs later on
        /// that context, not on the capture thread.
        /// </summary>
        private void RaiseRecordingStopped(Exception e)
        {
            var handler = this.RecordingStopped;
            if (handler == null) return;
            if (this._syncContext == null)
            {
                handler(this, new StoppedEventArgs(e));
            }
            else
            {
                this._syncContext.Post(state => handler(this, new StoppedEventArgs(e)), null);
            }
        }

        /// <summary>
        /// The threads are joined before the clients and then the event handles are disposed, so no
        /// worker still uses them. Dispose blocks until the current waits time out or are signalled.
        /// </summary>
        public void Dispose()
        {
            StopRecording();

            if (this._captureThread != null)
            {
                this._captureThread.Join();
                this._captureThread = null;
            }

            if (this._signalOnlyThread != null)
            {
                this._signalOnlyThread.Join();
                this._signalOnlyThread = null;
            }

            if (this._recordingAudioClient != null)
            {
                this._recordingAudioClient.Dispose();
                this._recordingAudioClient = null;
            }

            if (this._signalOnlyAudioClient != null)
            {
                this._signalOnlyAudioClient.Dispose();
                this._signalOnlyAudioClient = null;
            }

            this._frameEventWaitHandle?.Dispose();
            this._signalEventWaitHandle?.Dispose();
        }
    }
}
