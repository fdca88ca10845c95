// Stand-in for NAudio.WinMM's WaveFormatConversionStream (an ACM conversion): converts with NAudio.Core's
// sample providers.
using System;

namespace NAudio.Wave {

    public class WaveFormatConversionStream : WaveStream {

        private readonly WaveStream _sourceStream;

        private readonly IWaveProvider _converted;

        private long _position;

        /// <summary>
        /// Throws ArgumentException for a channel count or sample width it cannot convert.
        /// </summary>
        public WaveFormatConversionStream(WaveFormat targetFormat, WaveStream sourceStream) {
            this._sourceStream = sourceStream;
            this._converted = SampleConversion.Convert(sourceStream, targetFormat);
        }

        public override WaveFormat WaveFormat => this._converted.WaveFormat;

        /// <summary>
        /// The source length in the target format.
        /// </summary>
        public override long Length
            => this._sourceStream.Length / this._sourceStream.WaveFormat.BlockAlign
                * this.WaveFormat.SampleRate / this._sourceStream.WaveFormat.SampleRate * this.WaveFormat.BlockAlign;

        /// <summary>
        /// Counts the bytes read. Seeking is not supported.
        /// </summary>
        public override long Position {
            get => this._position;
            set => throw new NotSupportedException();
        }

        public override int Read(byte[] buffer, int offset, int count) {
            var read = this._converted.Read(buffer, offset, count);
            this._position += read;
            return read;
        }
    }
}
