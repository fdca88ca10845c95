// Stand-in for NAudio.Wasapi's Core Audio enumerations (DataFlow, Role, AudioClientShareMode,
// AudioClientStreamFlags, AudioClientBufferFlags), with the Windows SDK values.
using System;

namespace NAudio.CoreAudioApi {

    public enum DataFlow {
        Render = 0,
        Capture = 1
    }

    public enum Role {
        Console = 0,
        Multimedia = 1
    }

    public enum AudioClientShareMode {
        Shared = 0,
        Exclusive = 1
    }

    [Flags]
    public enum AudioClientStreamFlags {
        None = 0,
        Loopback = 0x20000,
        EventCallback = 0x40000
    }

    [Flags]
    public enum AudioClientBufferFlags {
        None = 0,
        Silent = 0x2
    }
}
