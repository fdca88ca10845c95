// Stand-in for NAudio.Wasapi's MMDevice: the one endpoint device, whose mix format and signal come
// from the WAV file named by TALRIZO_ENDPOINT_WAV, or 48 kHz stereo 32-bit float silence without it.
using System;
using System.IO;

using NAudio.Wave;

namespace NAudio.CoreAudioApi {

    public class MMDevice {

        private const string SignalFileVariable = "TALRIZO_ENDPOINT_WAV";

        internal MMDevice(DataFlow dataFlow) {
            this.DataFlow = dataFlow;
            this.ID = $"stand-in-endpoint:{dataFlow}";
            var path = Environment.GetEnvironmentVariable(SignalFileVariable);
            if (string.IsNullOrEmpty(path)) {
                this.FriendlyName = "Stand-in endpoint (silence)";
                this.MixFormat = new WaveFormatExtensible(48000, 32, 2);
                this.IsSilent = true;
                this.Signal = new byte[this.MixFormat.AverageBytesPerSecond / 100];
                return;
            }

            this.FriendlyName = $"Stand-in endpoint ({Path.GetFileName(path)})";
            using (var reader = new WaveFileReader(path))
            using (var signal = new MemoryStream()) {
                this.MixFormat = new WaveFormatExtensible(reader.WaveFormat.SampleRate, reader.WaveFormat.BitsPerSample,
                    reader.WaveFormat.Channels);
                reader.CopyTo(signal);
                this.Signal = signal.ToArray();
            }
        }

        public string ID { get; }

        public string FriendlyName { get; }

        public DataFlow DataFlow { get; }

        /// <summary>
        /// A new client on each get.
        /// </summary>
        public AudioClient AudioClient => new AudioClient(this);

        internal WaveFormatExtensible MixFormat { get; }

        /// <summary>
        /// What the endpoint plays, in the mix format, looped at its end.
        /// </summary>
        internal byte[] Signal { get; }

        internal bool IsSilent { get; }
    }
}
