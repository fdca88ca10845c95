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
                samples = new WdlResamplingSampleProvider(samples, targetFormat.SampleRate);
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
}
