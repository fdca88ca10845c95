/*
 * Stores audio capture settings in memory: a sync mode and two buffer lengths in milliseconds, one
 * for use with event sync and one without, all fixed at construction and read-only afterwards.
 */
namespace TalriZo.Settings
{
    public interface IAppSettings
    {
        int BufferLengthInMsWithEventSync { get; }
        int BufferLengthInMsWithoutEventSync { get; }
    }
    
    public class MemoryAppSettings : IAppSettings
    {
        public MemoryAppSettings(UseEventSyncStatus audioCaptureUseEventSync,
                                 int bufferLengthInMsWithEventSync,
                                 int bufferLengthInMsWithoutEventSync)
        {
            AudioCaptureUseEventSync = audioCaptureUseEventSync;
            BufferLengthInMsWithEventSync = bufferLengthInMsWithEventSync;
            BufferLengthInMsWithoutEventSync = bufferLengthInMsWithoutEventSync;
        }

        /// <summary>
        /// Not part of IAppSettings, so code holding only the interface sees the two buffer lengths
        /// but never this mode.
        /// </summary>
        public UseEventSyncStatus AudioCaptureUseEventSync { get; }
        public int BufferLengthInMsWithEventSync { get; }
        public int BufferLengthInMsWithoutEventSync { get; }
    }
}
