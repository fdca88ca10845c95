// Stand-in for NAudio.Wasapi's MediaFoundationResampler (Media Foundation's resampler): converts with
// NAudio.Core's sample providers.
namespace NAudio.Wave {

    public class MediaFoundationResampler : IWaveProvider {

        private readonly IWaveProvider _converted;

        /// <summary>
        /// Throws ArgumentException for a channel count or sample width it cannot convert.
        /// </summary>
        public MediaFoundationResampler(IWaveProvider sourceProvider, WaveFormat outputFormat) {
            this._converted = SampleConversion.Convert(sourceProvider, outputFormat);
        }

        public WaveFormat WaveFormat => this._converted.WaveFormat;

        public int Read(byte[] buffer, int offset, int count) => this._converted.Read(buffer, offset, count);
    }
}
