/*
 * Lets the caller pick the audio client stream flags for the custom WASAPI capture base: the
 * constructor stores the flag, and the override returns it whenever the base asks.
 */
using TalriZo.Audio.CustomCapture;
using NAudio.CoreAudioApi;
using NAudio.Wave;

namespace TalriZo.Audio {
  public class LowLatencyCapture : CustomWasapiCapture {
    private readonly AudioClientStreamFlags _flag;

    public LowLatencyCapture(MMDevice device, AudioClientStreamFlags flag, bool useEventSync, int audioBufferInMilliseconds, WaveFormat suggestedFormat)
      : base(device, useEventSync, audioBufferInMilliseconds, suggestedFormat) {
      _flag = flag;
    }
    protected override AudioClientStreamFlags GetAudioClientStreamFlags() {
      return _flag;
    }
  }
}
