/*
 * Wraps an IWaveProvider as a forward-only WaveStream so that it can be chained like the
 * converter's other stages. Position counts the bytes read so far. Length reports int.MaxValue,
 * and setting Position throws.
 */
using System;

using NAudio.Wave;

namespace TalriZo.Audio.Converter {

    public class WaveProviderToWaveStream : WaveStream {

        private readonly IWaveProvider _source;

        private long _position;

        public WaveProviderToWaveStream(IWaveProvider source)
            => this._source = source;

        public override WaveFormat WaveFormat => this._source.WaveFormat;

        public override long Length => int.MaxValue;

        public override long Position {
            get => this._position;
            set => throw new NotImplementedException();
        }

        public override int Read(byte[] buffer, int offset, int count) {
            int read = this._source.Read(buffer, offset, count);
            this._position += read;
            return read;
        }
    }
}
