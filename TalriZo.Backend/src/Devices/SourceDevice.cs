/*
 * Immutable snapshot of one audio endpoint: its id, flow direction, display name, system-default
 * status and mix format, together with the underlying device, which must not be null.
 */
using NAudio.CoreAudioApi;

namespace TalriZo.Devices {
  public class SourceDevice {
    public SourceDevice(string id, DataFlow dataFlow, string displayName, bool isSystemDefault, int? sampleRate, int? channels, MMDevice realDevice) {
      Id = id;
      DataFlow = dataFlow;
      DisplayName = displayName;
      IsSystemDefault = isSystemDefault;
      SampleRate = sampleRate;
      Channels = channels;
      RealDevice = realDevice ?? throw new System.ArgumentNullException(nameof(realDevice));
    }

    public string Id { get; }

    public DataFlow DataFlow { get; }

    public string DisplayName { get; }

    public MMDevice RealDevice { get; }

    public bool IsSystemDefault { get; }

    /// <summary>
    /// Null when the mix format is unknown.
    /// </summary>
    public int? SampleRate { get; }
    public int? Channels { get; }
  }
}
