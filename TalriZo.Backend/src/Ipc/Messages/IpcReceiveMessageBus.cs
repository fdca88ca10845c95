/*
 * Distinct bus type for IpcJvmMessage values; adds no members to RxBus.
 */
using TalriZo.Utils;

namespace TalriZo.Ipc.Messages
{
    public class IpcReceiveMessageBus : RxBus<IpcJvmMessage>
    {
    }
}
