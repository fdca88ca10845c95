using System;

namespace TalriZo.Errors
{
    /// <summary>
    /// Recognises Core Audio failures by the HRESULT the exception carries.
    /// </summary>
    public static class AudioClientExceptionExtensions
    {
        private const int AudclntEDeviceInvalidated = unchecked((int) 0x88890004);
        private const int AudclntEUnsupportedFormat = unchecked((int) 0x88890008);

        public static bool IsDeviceInvalidated(this Exception ex) => ex.HResult == AudclntEDeviceInvalidated;

        public static bool IsUnsupportedFormat(this Exception ex) => ex.HResult == AudclntEUnsupportedFormat;
    }
}
