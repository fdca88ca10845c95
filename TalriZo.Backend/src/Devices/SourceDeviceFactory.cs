/*
 * Builds SourceDevice snapshots from NAudio devices, reading the mix format through a temporary
 * audio client and caching friendly names by device id. An unsupported-format error leaves sample
 * rate and channels null, while other errors propagate.
 */
using NAudio.CoreAudioApi;
using System;
using System.Collections.Concurrent;
using TalriZo.Errors;
using TalriZo.Utils;

namespace TalriZo.Devices {
  public class SourceDeviceFactory {
    public SourceDevice Create(MMDevice device, bool isSystemDefault) {
      if (device == null) {
        throw new ArgumentNullException(nameof(device));
      }

      using (var audioClient = device.AudioClient) {
        int? sampleRate = null;
        int? channels = null;

        string friendlyName = GetFriendlyNameSafe(device);

        try {
          var format = audioClient.MixFormat;
          sampleRate = format.SampleRate;
          channels = format.Channels;
        } catch (Exception e) when (e.IsUnsupportedFormat()) {
          Logger.Warn($"Failed to query the { nameof(device.AudioClient.MixFormat) } of the audio device: {friendlyName}");
        }

        return new SourceDevice(device.ID, device.DataFlow, friendlyName, isSystemDefault, sampleRate, channels, device);
      }
    }

    /// <summary>
    /// Shared across calls and threads. The first name resolved for an id, including the fallback
    /// name, is kept for the factory's lifetime.
    /// </summary>
    private readonly ConcurrentDictionary<string, string> _idToNameCache = new ConcurrentDictionary<string, string>();

    private string GetFriendlyNameSafe(MMDevice device) {
      // Blank ids bypass the cache and get the placeholder name.
      if (string.IsNullOrWhiteSpace(device.ID)) {
        return "Unknown device";
      }

      return _idToNameCache.GetOrAdd(
        device.ID, (string _) => {
          try {
            return device.FriendlyName;
          } catch (Exception e) {
            Analytics.Analytics.SendException(e);
            return "Unknown device";
          }
        }
      );
    }
  }
}
