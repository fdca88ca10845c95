/*
 * Converts raw audio chunks from one wave format to another. Each chunk is written into one reused
 * memory stream and pulled through a chain of NAudio streams that is built on the first Convert
 * call. The chain wraps the raw bytes, drops 32-bit samples to 16 bits, changes the channel count,
 * and adds a general format conversion only if the format still differs from the target. Every
 * stream created is recorded in _streams so that Dispose can release them. The input array is
 * handed to ArrayPool.Return once its bytes are copied, and output segments are rented from
 * ArrayPool for the caller.
 */
using System;
using System.IO;
using System.Collections.Generic;

using NAudio.Wave;

using TalriZo.Analytics;
using TalriZo.Utils.Arrays;

namespace TalriZo.Audio.Converter {

    public class AudioConverter : IAudioConverter, IDisposable {

        private readonly WaveFormat _inputFormat;

        private readonly WaveFormat _targetFormat;

        private Stream _inputStream;

        private Stream _convertedStream;

        private bool _isInitialized;

        /// <summary>
        /// Starts empty, so a Dispose before the first Convert disposes nothing.
        /// </summary>
        private IReadOnlyCollection<Stream> _streams = Array.Empty<Stream>();

        public AudioConverter(WaveFormat inputFormat, WaveFormat targetFormat) {
            this._inputFormat = inputFormat ?? throw new ArgumentNullException(nameof(inputFormat));
            this._targetFormat = targetFormat ?? throw new ArgumentNullException(nameof(targetFormat));
        }

        /// <summary>
        /// The caller must not touch segment.Array after this call, because it is handed back to
        /// the pool straight after the copy. An empty segment returns an empty list without reading
        /// the chain.
        /// </summary>
        public List<ArraySegment<byte>> Convert(ArraySegment<byte> segment) {
            EnsureInitialized();
            WriteToInputStream(segment);
            ArrayPool.Return(segment.Array);
            if (segment.Count > 0) {
                var convertedChunks = Read(segment.Count);
                // Rewinds so that the next chunk overwrites the stream from byte 0 instead of
                // being appended after this one.
                this._inputStream.Seek(0, SeekOrigin.Begin);
                return convertedChunks;
            }

            return new List<ArraySegment<byte>>(0);
        }

        public void Dispose() {
            foreach (var stream in this._streams) {
                stream.Dispose();
            }
        }

        private void EnsureInitialized() {
            if (this._isInitialized) return;

            this._inputStream = new MemoryStream();
            this._convertedStream = CreateStreams(this._inputStream);
            this._isInitialized = true;
        }

        private Stream CreateStreams(Stream inputStream) {
            if (inputStream == null) throw new ArgumentNullException(nameof(inputStream));

            // A capacity of 5 fits the longest chain: the input stream, the raw wrapper, the
            // 32-to-16 stage, the channel stage and the format conversion.
            var streams = new List<Stream>(5) {
                inputStream
            };
            // The list is assigned before any stage is built, so if a later constructor throws,
            // the streams already built can still be reached by Dispose.
            this._streams = streams;
            WaveStream convertedStream = new RawSourceWaveStream(inputStream, this._inputFormat);
            streams.Add(convertedStream);

            if (convertedStream.WaveFormat.BitsPerSample == 32) {
                convertedStream = new Wave32To16Stream(convertedStream);
                streams.Add(convertedStream);
            }

            // Only the channel count changes here, at the source's own rate and bit depth, so the
            // last stage is left with any rate or bit change.
            if (convertedStream.WaveFormat.Channels != this._targetFormat.Channels) {
                convertedStream = CreateChannelsResampler(convertedStream);
                streams.Add(convertedStream);
            }

            // Example: for a 48000 Hz 16-bit stereo source and a 16000 Hz 16-bit mono target, the
            // channel stage gives 48000/16/1, which still differs, so a conversion stream is
            // added.
            if (!convertedStream.WaveFormat.Equals(this._targetFormat)) {
                convertedStream = new WaveFormatConversionStream(this._targetFormat, convertedStream);
                streams.Add(convertedStream);
            }

            return convertedStream;
        }

        /// <summary>
        /// If the Media Foundation resampler can't be created, the error is reported with the
        /// source format and a multiplexer is used instead.
        /// </summary>
        private WaveStream CreateChannelsResampler(WaveStream convertedStream) {
            try {
                convertedStream = CreateMediaFoundationResampler(convertedStream);
            }
            catch (Exception e) {
                Analytics.Analytics.SendException(e, $"original_format: {convertedStream.WaveFormat}");
                convertedStream = CreateMultiplexingWaveProvider(convertedStream);
            }

            return convertedStream;
        }

        /// <summary>
        /// A single input is mapped onto the target channel count.
        /// </summary>
        private WaveStream CreateMultiplexingWaveProvider(WaveStream convertedStream) {
            return new WaveProviderToWaveStream(new MultiplexingWaveProvider(new[] {
                convertedStream
            }, this._targetFormat.Channels));
        }

        private WaveStream CreateMediaFoundationResampler(WaveStream convertedStream) {
            return new WaveProviderToWaveStream(new MediaFoundationResampler(convertedStream,
                new WaveFormat(convertedStream.WaveFormat.SampleRate, convertedStream.WaveFormat.BitsPerSample,
                    this._targetFormat.Channels)));
        }

        /// <summary>
        /// The write starts at position 0 because Convert rewound the stream. Setting the length
        /// afterwards cuts off leftovers from a longer earlier chunk: after a 4096-byte chunk, a
        /// 1024-byte chunk leaves the length at 1024.
        /// </summary>
        private void WriteToInputStream(ArraySegment<byte> segment) {
            this._inputStream.Write(segment.Array, segment.Offset, segment.Count);
            this._inputStream.Seek(0, SeekOrigin.Begin);
            this._inputStream.SetLength(segment.Count);
        }

        /// <summary>
        /// Rents buffers the size of the input and keeps reading while each read fills its buffer.
        /// Example: if a 1024-byte chunk yields 512 converted bytes, the first read returns 512
        /// &lt; 1024, and one segment is returned. A read of zero ends the loop without adding a
        /// segment.
        /// </summary>
        private List<ArraySegment<byte>> Read(int inputLength) {
            var converted = new List<ArraySegment<byte>>();
            byte[] buffer;
            int read;
            do {
                buffer = ArrayPool.Get(inputLength);
                read = this._convertedStream.Read(buffer, 0, inputLength);
                if (read == 0) {
                    return converted;
                }

                converted.Add(new ArraySegment<byte>(buffer, 0, read));
            } while (read >= inputLength);

            return converted;
        }
    }
}
