using TalriZo.Utils;

namespace TalriZo.Ipc
{
    /// <summary>
    /// Bus for changes of the connection to the front-end process.
    /// </summary>
    public class IpcStatusBus : RxBus<IpcStatus>
    {
    }
}
