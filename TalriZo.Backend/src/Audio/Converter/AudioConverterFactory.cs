/*
 * Builds AudioConverter instances whose target is a PCM WaveFormat made from a sample rate, bit
 * depth and channel count, taken from a ProtoClientConfig or passed in directly.
 */
using NAudio.Wave;

using TalriZo.Network;

namespace TalriZo.Audio.Converter {

    public class AudioConverterFactory {

        public IAudioConverter Create(WaveFormat inputFormat, ProtoClientConfig config)
            => new AudioConverter(inputFormat, CreateTargetFormat(config.SampleRate, config.Bits, config.Channels));

        public IAudioConverter Create(WaveFormat inputFormat, int sampleRate, int bits, int channels)
            => new AudioConverter(inputFormat, CreateTargetFormat(sampleRate, bits, channels));

        private static WaveFormat CreateTargetFormat(int sampleRate, int bits, int channels)
            => new WaveFormat(sampleRate, bits, channels);
    }
}
