/*
 * Distinct bus type for IpcBackendMessage values; adds no members to RxBus.
 */
using TalriZo.Utils;

namespace TalriZo.Ipc.Messages
{
    public class IpcSendMessageBus : RxBus<IpcBackendMessage>
    {
    }
}
