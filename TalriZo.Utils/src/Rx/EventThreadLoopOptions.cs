using System.Threading;

namespace TalriZo.Utils.Rx
{
    /// <summary>
    /// Settings of the dedicated thread behind an event-loop scheduler.
    /// </summary>
    public class EventThreadLoopOptions
    {
        public string Name { get; set; }

        public ThreadPriority Priority { get; set; } = ThreadPriority.Normal;
    }
}
