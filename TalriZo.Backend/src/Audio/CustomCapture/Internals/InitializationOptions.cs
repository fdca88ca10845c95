/*
 * Per-start settings used to check a format and initialize an audio client; the buffer length is
 * in milliseconds.
 */
using NAudio.CoreAudioApi;
using NAudio.Wave;

namespace TalriZo.Audio.CustomCapture.Internals {

    internal class InitializationOptions {

        public bool UseEventSync { get; set; }

        public AudioClientShareMode ShareMode { get; set; }

        public long AudioBufferMillisecondsLength { get; set; }

        public WaveFormat WaveFormat { get; set; }

        public AudioClientStreamFlags Flags { get; set; }
    }
}
