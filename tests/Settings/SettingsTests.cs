/*
 * Covers the in-memory IAppSettings implementation and how ToBool maps each UseEventSyncStatus,
 * Auto counting as enabled.
 */
using System;
using TalriZo.Settings;
using Xunit;

namespace TalriZo.Tests.Settings
{
    public class SettingsTests
    {
        [Fact]
        public void MemorySettingsServeTheBufferLengthsGiven()
        {
            // Arguments are the event-sync status, then the buffer lengths with and without event
            // sync: 20 and 0 here.
            var settings = new MemoryAppSettings(UseEventSyncStatus.Disabled, 20, 0);
            IAppSettings app = settings;

            Assert.Equal((20, 0), (app.BufferLengthInMsWithEventSync, app.BufferLengthInMsWithoutEventSync));
            Assert.False(settings.AudioCaptureUseEventSync.ToBool());
        }

        [Theory]
        [InlineData(UseEventSyncStatus.Auto, true)]
        [InlineData(UseEventSyncStatus.Disabled, false)]
        [InlineData(UseEventSyncStatus.Enabled, true)]
        public void ToBoolIsFalseOnlyWhenDisabled(UseEventSyncStatus status, bool expected)
        {
            Assert.Equal(expected, status.ToBool());
        }

        [Fact]
        public void ToBoolRefusesValuesOutsideTheEnum()
        {
            // Casting 3 gives a value outside the declared members, which ToBool rejects instead
            // of treating it as enabled.
            Assert.Throws<ArgumentOutOfRangeException>(() => ((UseEventSyncStatus) 3).ToBool());
        }
    }
}
