namespace TalriZo.Ipc
{
    /// <summary>
    /// Whether the connection to the front-end process can carry messages.
    /// </summary>
    public enum IpcStatus
    {
        Ready,
        NotReady
    }
}
