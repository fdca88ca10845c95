// Stand-in for the converters of Media Foundation (NAudio.Wasapi's MediaFoundationResampler) and ACM
// (NAudio.WinMM's WaveFormatConversionStream): the code both share, on NAudio.Core's sample providers.
using System;

using NAudio.Wave.SampleProviders;

namespace NAudio.Wave {

    internal static class SampleConversion {

        /// <summary>
        /// Converts the channel count (mono and stereo), then the rate, then the sample width
        /// (16 or 24-bit PCM, or 32-bit float).
        /// </summary>
        public static IWaveProvider Convert(IWaveProvider source, WaveFormat targetFormat) {
            var samples = source.ToSampleProvider();
            if (samples.WaveFormat.Channels != targetFormat.Channels) {
                if (samples.WaveFormat.Channels == 2 && targetFormat.Channels == 1) {
                    samples = new StereoToMonoSampleProvider(samples);
                }
                else if (samples.WaveFormat.Channels == 1 && targetFormat.Channels == 2) {
                    samples = new MonoToStereoSampleProvider(samples);
                }
                else {
                    throw new ArgumentException($"Cannot convert {samples.WaveFormat.Channels} channels to {targetFormat.Channels}");
                }
            }

            if (samples.WaveFormat.SampleRate != targetFormat.SampleRate) {
                samples = new BufferedResampler(samples, targetFormat.SampleRate);
            }

            if (targetFormat.Encoding == WaveFormatEncoding.IeeeFloat && targetFormat.BitsPerSample == 32) {
                return new SampleToWaveProvider(samples);
            }
            if (targetFormat.Encoding == WaveFormatEncoding.Pcm && targetFormat.BitsPerSample == 16) {
                return new SampleToWaveProvider16(samples);
            }
            if (targetFormat.Encoding == WaveFormatEncoding.Pcm && targetFormat.BitsPerSample == 24) {
                return new SampleToWaveProvider24(samples);
            }
            throw new ArgumentException($"Cannot convert to {targetFormat}");
        }
    }

    /// <summary>
    /// Hands WdlResamplingSampleProvider only input already read from the source, as a short read
    /// of its source breaks its output. A few frames stay behind for the next read.
    /// </summary>
    internal class BufferedResampler : ISampleProvider {

        private const int ReserveFrames = 8;

        private readonly ISampleProvider _source;

        private readonly ISampleProvider _resampler;

        private float[] _input = new float[0];

        private int _inputCount;

        public BufferedResampler(ISampleProvider source, int sampleRate) {
            this._source = source;
            this._resampler = new WdlResamplingSampleProvider(new Input(this), sampleRate);
        }

        public WaveFormat WaveFormat => this._resampler.WaveFormat;

        public int Read(float[] buffer, int offset, int count) {
            var channels = this.WaveFormat.Channels;
            var frames = (long)(count / channels);
            Fill((int)(frames * this._source.WaveFormat.SampleRate / this.WaveFormat.SampleRate + 1 + ReserveFrames) * channels);
            var ready = (long)(this._inputCount / channels - ReserveFrames) * this.WaveFormat.SampleRate / this._source.WaveFormat.SampleRate;
            frames = Math.Min(frames, ready);
            return frames > 0 ? this._resampler.Read(buffer, offset, (int)frames * channels) : 0;
        }

        private void Fill(int samples) {
            if (this._input.Length < samples) {
                Array.Resize(ref this._input, samples);
            }
            int read;
            while (this._inputCount < samples
                   && (read = this._source.Read(this._input, this._inputCount, samples - this._inputCount)) > 0) {
                this._inputCount += read;
            }
        }

        /// <summary>
        /// What the resampler reads: the buffered input, from its start.
        /// </summary>
        private class Input : ISampleProvider {

            private readonly BufferedResampler _owner;

            public Input(BufferedResampler owner) {
                this._owner = owner;
            }

            public WaveFormat WaveFormat => this._owner._source.WaveFormat;

            public int Read(float[] buffer, int offset, int count) {
                var read = Math.Min(count, this._owner._inputCount);
                Array.Copy(this._owner._input, 0, buffer, offset, read);
                Array.Copy(this._owner._input, read, this._owner._input, 0, this._owner._inputCount - read);
                this._owner._inputCount -= read;
                return read;
            }
        }
    }
}
