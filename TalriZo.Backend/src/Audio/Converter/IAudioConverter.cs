using System;
using System.Collections.Generic;

namespace TalriZo.Audio.Converter {

    /// <summary>
    /// Converts captured chunks into the target format, one chunk per call.
    /// </summary>
    public interface IAudioConverter {
        List<ArraySegment<byte>> Convert(ArraySegment<byte> segment);
    }
}
