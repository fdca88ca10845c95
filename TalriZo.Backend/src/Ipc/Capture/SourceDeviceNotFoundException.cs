/*
 * An exception type carrying only a caller-supplied message, with no extra data.
 */
using System;

namespace TalriZo.Ipc.Capture
{
    public class SourceDeviceNotFoundException : Exception
    {
        public SourceDeviceNotFoundException(string message)
            : base(message)
        {
        }
    }
}
