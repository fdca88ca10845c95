using System.Threading;

namespace TalriZo.Threads {

    /// <summary>
    /// Raises the calling thread to the highest priority and later restores the one it had.
    /// </summary>
    public class ThreadPrioritizer : IThreadPrioritizer {

        private ThreadPriority _previousPriority;

        public void StartPrioritization() {
            this._previousPriority = Thread.CurrentThread.Priority;
            Thread.CurrentThread.Priority = ThreadPriority.Highest;
        }

        public void StopPrioritization() {
            Thread.CurrentThread.Priority = this._previousPriority;
        }
    }
}
