// Stand-in for NAudio.Wasapi's WasapiOut (WASAPI playback): plays to nowhere, reading the provider
// at its format's real-time pace and dropping what it reads.
using System;
using System.Diagnostics;
using System.Threading;

using NAudio.CoreAudioApi;

namespace NAudio.Wave {

    public class WasapiOut : IDisposable {

        private const int PeriodInMs = 10;

        private IWaveProvider _provider;

        private Thread _playThread;

        private volatile bool _isStopping;

        private Exception _providerException;

        public WasapiOut(MMDevice device, AudioClientShareMode shareMode, bool useEventSync, int latency) {
        }

        public event EventHandler<StoppedEventArgs> PlaybackStopped;

        public void Init(IWaveProvider waveProvider) {
            this._provider = waveProvider;
        }

        public void Play() {
            this._playThread = new Thread(PlayThread);
            this._playThread.Start();
        }

        /// <summary>
        /// Stops the playing, then raises PlaybackStopped with what the provider threw, if it did.
        /// </summary>
        public void Dispose() {
            if (this._playThread == null) return;

            this._isStopping = true;
            this._playThread.Join();
            this._playThread = null;
            this.PlaybackStopped?.Invoke(this, new StoppedEventArgs(this._providerException));
        }

        /// <summary>
        /// Each period, reads what the time played so far is due. Ends at the provider's end.
        /// </summary>
        private void PlayThread() {
            var format = this._provider.WaveFormat;
            var buffer = new byte[format.AverageBytesPerSecond];
            var clock = Stopwatch.StartNew();
            long played = 0;
            try {
                while (!this._isStopping) {
                    Thread.Sleep(PeriodInMs);
                    var due = clock.ElapsedMilliseconds * format.AverageBytesPerSecond / 1000;
                    due -= due % format.BlockAlign;
                    while (played < due) {
                        var read = this._provider.Read(buffer, 0, (int)Math.Min(buffer.Length, due - played));
                        if (read == 0) return;
                        played += read;
                    }
                }
            }
            catch (Exception e) {
                this._providerException = e;
            }
        }
    }
}
