/*
 * Contract with paired start and stop calls that bracket a stretch of work run with raised
 * priority.
 */
namespace TalriZo.Threads {

    public interface IThreadPrioritizer {
        void StartPrioritization();
        void StopPrioritization();
    }
}
