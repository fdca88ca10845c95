/*
 * WASAPI reference-time units of 100 ns: 10,000,000 per second and 10,000 per millisecond.
 */
namespace TalriZo.Audio.Wasapi {

    public static class WasapiCaptureConstants {

        public const long RefTimesPerSec = 10000000;

        public const long RefTimesPerMs = 10000;
    }
}
