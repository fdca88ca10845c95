/*
 * Tests for the converters from AudioConverterFactory. ConvertAll feeds chunks one at a time
 * through pooled arrays and concatenates the output. A continuous 1 kHz tone checks that
 * resampling keeps its pitch and amplitude across chunk borders. Random 16-bit chunks check output
 * size and segment count for each conversion path. A four-channel input exercises the fallback
 * that keeps the first two channels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;

using NAudio.Wave;

using TalriZo.Audio.Converter;
using TalriZo.Network;
using TalriZo.Utils.Arrays;

using Xunit;

namespace TalriZo.Tests.Audio {

    // The multiplexing fallback reports the refusal through Analytics.
    [Collection("StaticState")]
    public class AudioConverterTests {

        /// <summary>
        /// Converts the chunks one by one and joins what comes back, returning the pooled arrays.
        /// </summary>
        private static byte[] ConvertAll(IAudioConverter converter, IEnumerable<byte[]> chunks, List<int> segmentCounts = null) {
            var output = new MemoryStream();
            foreach (var chunk in chunks) {
                // The pool may return a larger array, so the segment spans only chunk.Length bytes
                // of it.
                var pooled = ArrayPool.Get(chunk.Length);
                chunk.CopyTo(pooled, 0);
                var segments = converter.Convert(new ArraySegment<byte>(pooled, 0, chunk.Length));
                // One count per input chunk. ChunkComesBackWholeInTheTargetFormat expects exactly
                // one entry.
                segmentCounts?.Add(segments.Count);
                foreach (var segment in segments) {
                    output.Write(segment.Array, segment.Offset, segment.Count);
                    ArrayPool.Return(segment.Array);
                }
            }
            return output.ToArray();
        }

        /// <summary>
        /// Chunks of 441 frames (no whole number of cycles) of a 1 kHz tone at 48 kHz stereo float.
        /// </summary>
        private static IEnumerable<byte[]> ToneChunks(int count) {
            for (var c = 0; c < count; c++) {
                var samples = new float[441 * 2];
                for (var i = 0; i < samples.Length; i++) {
                    // The frame index c * 441 + i / 2 continues across chunks, so the tone has no
                    // seam. The i / 2 is there because the two interleaved channels share one
                    // frame; for example, c = 1, i = 0 gives frame 441.
                    samples[i] = 0.5f * (float)Math.Sin(2 * Math.PI * 1000 * (c * 441 + i / 2) / 48000.0);
                }
                var bytes = new byte[samples.Length * 4];
                Buffer.BlockCopy(samples, 0, bytes, 0, bytes.Length);
                yield return bytes;
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TurnsStereoFloatInto441KhzMono16BitKeepingTheTone(bool fromConfig) {
            var input = WaveFormat.CreateIeeeFloatWaveFormat(48000, 2);
            var factory = new AudioConverterFactory();
            var converter = fromConfig
                ? factory.Create(input, new ProtoClientConfig { SampleRate = 44100, Bits = 16, Channels = 1 })
                : factory.Create(input, 44100, 16, 1);

            var bytes = ConvertAll(converter, ToneChunks(20));

            var samples = new short[bytes.Length / 2];
            Buffer.BlockCopy(bytes, 0, samples, 0, bytes.Length);
            // 20 chunks × 441 frames at 48 kHz resampled to 44.1 kHz gives at most 8820 × 44100 /
            // 48000 = 8103 samples. The lower bound of 8000 allows the resampler to hold some
            // frames back.
            Assert.InRange(samples.Length, 8000, 20 * 441 * 44100 / 48000);
            var rises = Enumerable.Range(1, samples.Length - 1).Where(i => samples[i - 1] < 0 && samples[i] >= 0).ToList();
            // Counts upward zero crossings: (rises − 1) whole cycles over the sample distance
            // between the first and last rise, scaled by 44100 per second.
            var frequency = (rises.Count - 1) * 44100.0 / (rises.Last() - rises.First());
            Assert.InRange(frequency, 995, 1005);
            // Its whole amplitude stays at 1 kHz: a gap or a jump between chunks would spread it.
            var tone = samples.Skip(441).Select((v, i) => v * Complex.FromPolarCoordinates(1, -2 * Math.PI * 1000 * i / 44100))
                .Aggregate(Complex.Zero, (sum, v) => sum + v);
            // Skips the first 441 samples and correlates the rest with a 1 kHz complex
            // exponential. Twice the magnitude over N is the tone's amplitude; 0.5 of 16-bit full
            // scale is about 16383.
            Assert.InRange(2 * tone.Magnitude / (samples.Length - 441), 15500, 16500);
        }

        /// <summary>
        /// Each row takes other stages: none, channels only, channels and rate.
        /// </summary>
        [Theory]
        [InlineData(48000, 2, 1.0)]
        [InlineData(48000, 1, 2.0)]
        [InlineData(8000, 1, 12.0)]
        public void ChunkComesBackWholeInTheTargetFormat(int rate, int channels, double ratio) {
            var input = new WaveFormat(rate, 16, channels);
            // One tenth of a second of 16-bit input.
            var chunk = new byte[input.AverageBytesPerSecond / 10];
            new Random(1).NextBytes(chunk);
            var segmentCounts = new List<int>();

            var bytes = ConvertAll(new AudioConverterFactory().Create(input, 48000, 16, 2), new[] { chunk }, segmentCounts);

            // Ratios for the three rows: 48 kHz stereo stays 1×, mono to stereo is 2×, and 8 kHz
            // mono to 48 kHz stereo is 6 × 2 = 12×. Up to 3% may be held back by the resampler.
            Assert.InRange(bytes.Length, chunk.Length * ratio * 0.97, chunk.Length * ratio);
            // The test expects ceil(ratio) segments, for example 12 for 8 kHz mono.
            Assert.Equal((int)Math.Ceiling(ratio), segmentCounts.Single());
            if (ratio == 1.0) {
                // With no stage needed, the bytes pass through unchanged.
                Assert.Equal(chunk, bytes);
            }
        }

        [Fact]
        public void ChannelsThatMediaFoundationRefusesAreTakenInOrder() {
            // Four channels are not mono or stereo, so the stand-in's Media Foundation refuses them.
            var chunk = Enumerable.Range(0, 480 * 4).SelectMany(i => BitConverter.GetBytes((short)i)).ToArray();

            var bytes = ConvertAll(new AudioConverterFactory().Create(new WaveFormat(48000, 16, 4), 48000, 16, 2), new[] { chunk });

            // Only channels 0 and 1 of each frame are expected, in frame order.
            var firstTwo = Enumerable.Range(0, 480).SelectMany(f => new[] { f * 4, f * 4 + 1 });
            Assert.Equal(firstTwo.SelectMany(i => BitConverter.GetBytes((short)i)), bytes);
        }
    }
}
