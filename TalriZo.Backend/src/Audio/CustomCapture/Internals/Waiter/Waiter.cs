/*
 * Base for the blocking step of a capture loop; a true result lets the worker run.
 */
namespace TalriZo.Audio.CustomCapture.Internals.Waiter {

    internal abstract class Waiter {

        public abstract bool Wait();
    }
}
