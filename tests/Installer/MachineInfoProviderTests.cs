/*
 * Checks that the single value from the observable GetInfo carries the runtime's machine name and
 * OS description, blocking on Wait to receive it.
 */
using System;
using System.Reactive.Linq;
using System.Runtime.InteropServices;
using TalriZo.Utils;
using Xunit;

namespace TalriZo.Tests.Installer
{
    public class MachineInfoProviderTests
    {
        [Fact]
        public void GetInfoNamesThisMachineAndItsSystem()
        {
            var info = new MachineInfoProvider().GetInfo().Wait();
            Assert.Equal(Environment.MachineName, info.Name);
            Assert.Equal(RuntimeInformation.OSDescription, info.OperatingSystem);
        }
    }
}
