/*
 * Defines a three-way event sync mode and turns it into a yes-or-no flag, where Auto gives the
 * same result as Enabled.
 */
using System;

namespace TalriZo.Settings
{
    public enum UseEventSyncStatus
    {
        Auto,
        Disabled,
        Enabled
    }

    public static class UseEventSyncStatusExtensions
    {
        public static bool ToBool(this UseEventSyncStatus status)
        {
            switch (status)
            {
                // Auto yields true, so a caller of ToBool cannot tell Auto from Enabled.
                case UseEventSyncStatus.Auto:
                    return true;
                case UseEventSyncStatus.Disabled:
                    return false;
                case UseEventSyncStatus.Enabled:
                    return true;
                // Reached only by values cast from integers outside the three named members, such
                // as (UseEventSyncStatus)3.
                default:
                    throw new ArgumentOutOfRangeException(nameof(status), status, null);
            }
        }
    }
}
