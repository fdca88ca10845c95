/*
 * Discards every error; AnalyticsConfig treats this type as meaning reporting is off.
 */
namespace TalriZo.Analytics.Errors
{
    public class NoOpErrorReporter : ErrorReporter
    {
        protected override void Send(ErrorValue e)
        {
        }

        public override void Dispose()
        {
        }
    }
}
