using System;
using System.IO;

using NAudio.Wave;

namespace TalriZo.Tests.Audio {

    /// <summary>
    /// A 16-bit WAV file for the stand-in endpoint to play, named by TALRIZO_ENDPOINT_WAV until
    /// disposed (so its tests are in the StaticState collection). Its samples count up, so every
    /// byte tells where in the signal it came from.
    /// </summary>
    public sealed class EndpointSignal : IDisposable {

        private readonly string _path;

        public EndpointSignal(int sampleRate, int channels, int samples, string name = "endpoint") {
            this._path = Path.Combine(Path.GetTempPath(), $"{name}-{Guid.NewGuid():N}.wav");
            this.Format = new WaveFormat(sampleRate, 16, channels);
            this.Bytes = new byte[samples * 2];
            for (var i = 0; i < samples; i++) {
                BitConverter.GetBytes((short)i).CopyTo(this.Bytes, i * 2);
            }
            using (var writer = new WaveFileWriter(this._path, this.Format)) {
                writer.Write(this.Bytes, 0, this.Bytes.Length);
            }
            Environment.SetEnvironmentVariable("TALRIZO_ENDPOINT_WAV", this._path);
        }

        public WaveFormat Format { get; }

        public byte[] Bytes { get; }

        public void Dispose() {
            Environment.SetEnvironmentVariable("TALRIZO_ENDPOINT_WAV", null);
            File.Delete(this._path);
        }
    }
}
