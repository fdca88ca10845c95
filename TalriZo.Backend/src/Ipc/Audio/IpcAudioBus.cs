/*
 * An RxBus that carries lists of byte segments, built by passing null to the base constructor.
 */
using System;
using System.Collections.Generic;
using TalriZo.Utils;

namespace TalriZo.Ipc.Audio
{
    public class IpcAudioBus : RxBus<List<ArraySegment<byte>>>
    {
        public IpcAudioBus()
            : base(null)
        {
        }
    }
}
