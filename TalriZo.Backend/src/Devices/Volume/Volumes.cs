namespace TalriZo.Devices.Volume {
  /// <summary>
  /// Contains a snapshot of the mute and volume levels of a device
  /// </summary>
  public class Volumes {
    public Volumes(double mainVolume, bool isMuted) {
      MainVolume = mainVolume;
      IsMuted = isMuted;
    }

    /// <summary>
    /// Muted and volume are independent; a muted device still reports its volume level.
    /// </summary>
    public bool IsMuted { get; }
    public double MainVolume { get; }
  }
}
