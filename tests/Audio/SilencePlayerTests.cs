/*
 * Tests SilencePlayer.Start on the default render endpoint. It checks that the returned observable
 * neither ends nor fails until the subscription is disposed, and that a refused format is replaced
 * by the closest supported one with a single log message. Each test routes Serilog's global logger
 * into a Messages list and drops it again in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using NAudio.CoreAudioApi;
using NAudio.Wave;

using Serilog;
using Serilog.Core;
using Serilog.Events;

using TalriZo.Audio;
using TalriZo.Devices;

using Xunit;

namespace TalriZo.Tests.Audio {

    [Collection("StaticState")]
    public class SilencePlayerTests : IDisposable {

        private sealed class Messages : List<string>, ILogEventSink {

            public void Emit(LogEvent logEvent) {
                // Locked because log events may arrive from the player's thread while the test
                // reads the list.
                lock (this) Add(logEvent.RenderMessage());
            }
        }

        private readonly Messages _log = new Messages();

        public SilencePlayerTests() => Log.Logger = new LoggerConfiguration().WriteTo.Sink(this._log).CreateLogger();

        public void Dispose() => Log.Logger = Serilog.Core.Logger.None;

        // The endpoint without a signal file: 48 kHz stereo float silence.
        private static SourceDevice Device()
            => new SourceDeviceFactory().Create(new MMDeviceEnumerator().GetDefaultAudioEndpoint(DataFlow.Render, Role.Multimedia), true);

        [Fact]
        public void PlaysUntilTheSubscriptionIsDisposed() {
            var ended = false;
            var subscription = new SilencePlayer().Start(Device(), WaveFormat.CreateIeeeFloatWaveFormat(48000, 2))
                .Subscribe(_ => { }, e => ended = true, () => ended = true);

            Thread.Sleep(100);
            // No error and no completion within 100 ms of playing.
            Assert.False(ended);
            subscription.Dispose();
            // A format the device accepts logs nothing.
            Assert.Empty(this._log);
        }

        [Fact]
        public void RefusedFormatPlaysTheClosestOneAndSaysSo() {
            var ended = false;
            using (new SilencePlayer().Start(Device(), new WaveFormat(8000, 16, 1)).Subscribe(_ => { }, e => ended = true)) {
                Assert.False(ended);
            }

            // The single message names the 48 kHz 32-bit stereo extensible format used instead of
            // the refused 8 kHz mono one.
            Assert.Equal(new[] { $"Using {new WaveFormatExtensible(48000, 32, 2)} to play silence instead of {new WaveFormat(8000, 16, 1)}" }, this._log);
        }
    }
}
