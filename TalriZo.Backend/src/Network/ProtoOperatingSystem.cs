/*
 * Operating system values for protocol messages. OriginalName gives each value's schema name,
 * numbered from Unknown = 0 in declaration order.
 */
using Google.Protobuf.Reflection;

namespace TalriZo.Network {

    public enum ProtoOperatingSystem {
        [OriginalName("UNKNOWN")] Unknown,
        [OriginalName("WINDOWS")] Windows,
        [OriginalName("LINUX")] Linux,
        [OriginalName("MAC_OS")] MacOs,
        [OriginalName("IOS")] Ios,
        [OriginalName("ANDROID")] Android,
        [OriginalName("ANDROID_TV")] AndroidTv
    }
}
