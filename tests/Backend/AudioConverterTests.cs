/*
 * Tests the float-to-16-bit PCM converter at an unchanged rate and channel count. It checks the
 * scaling of each sample, that separate chunks convert independently, and that an empty segment
 * gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NAudio.Wave;
using TalriZo.Audio.Converter;
using TalriZo.Network;
using Xunit;

namespace TalriZo.Tests.Backend
{
    public class AudioConverterTests
    {
        /// <summary>
        /// The samples follow one float that is not part of the segment.
        /// </summary>
        private static ArraySegment<byte> Floats(params float[] samples)
        {
            // One extra float ahead of the samples puts the segment at offset 4, so the converter
            // must honor Offset.
            var bytes = new byte[(samples.Length + 1) * 4];
            Buffer.BlockCopy(samples, 0, bytes, 4, samples.Length * 4);
            return new ArraySegment<byte>(bytes, 4, samples.Length * 4);
        }

        private static short[] Shorts(List<ArraySegment<byte>> chunks)
        {
            var bytes = chunks.SelectMany(c => c).ToArray();
            var shorts = new short[bytes.Length / 2];
            Buffer.BlockCopy(bytes, 0, shorts, 0, bytes.Length);
            return shorts;
        }

        [Fact]
        public void TurnsFloatChunksIntoPcmOfTheSameRateAndChannels()
        {
            var converter = new AudioConverterFactory().Create(WaveFormat.CreateIeeeFloatWaveFormat(48000, 2),
                new ProtoClientConfig {SampleRate = 48000, Bits = 16, Channels = 2});

            var first = converter.Convert(Floats(0.5f, -0.5f, 1f, 0f));
            var second = converter.Convert(Floats(0.25f, -1f));

            // Samples scale by 32767 and truncate: 0.5 → 16383 (from 16383.5), 1 → 32767, and −1 →
            // −32767 rather than −32768.
            Assert.Equal(new short[] {16383, -16383, 32767, 0}, Shorts(first));
            // 0.25 × 32767 = 8191.75 truncates to 8191. The second chunk shows no carry-over from
            // the first.
            Assert.Equal(new short[] {8191, -32767}, Shorts(second));
        }

        [Fact]
        public void AnEmptySegmentGivesAnEmptyList()
        {
            var converter = new AudioConverterFactory().Create(WaveFormat.CreateIeeeFloatWaveFormat(44100, 1), 44100, 16, 1);

            // The result is an empty list, not null.
            Assert.Empty(converter.Convert(new ArraySegment<byte>(Array.Empty<byte>())));
        }
    }
}
