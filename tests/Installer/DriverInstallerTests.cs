/*
 * Runs the built installer as a separate dotnet process, with a minimal INF written for each test,
 * and checks its exit code, standard output and standard error. TALRIZO_DEVICE_STORE points the
 * installer at a store inside the test's temporary folder. Every test therefore starts with no
 * devices, and Dispose deletes everything that was installed. The tests cover repeat installs, the
 * order of uninstall steps, and the codes returned for bad arguments or for a package still in
 * use.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace TalriZo.Tests.Installer
{
    /// <summary>
    /// Runs the built installer as a user would, each test with its own device store.
    /// </summary>
    public class DriverInstallerTests : IDisposable
    {
        /// <summary>
        /// Hardware id used by most tests; the verbatim string keeps the backslash literal.
        /// </summary>
        private const string Audio = @"ROOT\TalriZoAudio";
        private readonly string _folder = Directory.CreateTempSubdirectory("talrizo-").FullName;

        public void Dispose() => Directory.Delete(_folder, true);

        /// <summary>
        /// Writes driver.inf with one model line per hardware id given, so the INF names only those
        /// ids and an update for any other id has no match.
        /// </summary>
        private string Inf(params string[] hardwareIds)
        {
            var path = Path.Combine(_folder, "driver.inf");
            File.WriteAllLines(path, new[] { "[Version]", "Signature=\"$WINDOWS NT$\"", "[Models]" }
                .Concat(hardwareIds.Select(id => "%Device% = Install, " + id)));
            return path;
        }

        private (int Code, string Out, string Err) Run(params string[] args)
        {
            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
            // The installer DLL is expected next to the test assembly and is run through the
            // dotnet host.
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "TalriZo.DriverInstaller.dll"));
            args.ToList().ForEach(start.ArgumentList.Add);
            start.Environment["TALRIZO_DEVICE_STORE"] = Path.Combine(_folder, "store");
            using var process = Process.Start(start);
            // Standard error is read asynchronously while standard output is drained
            // synchronously, so neither pipe can fill and stall the child while the other is being
            // read.
            var err = process.StandardError.ReadToEndAsync();
            var output = process.StandardOutput.ReadToEnd();
            // ExitCode can only be read once the process has ended.
            process.WaitForExit();
            return (process.ExitCode, output, err.Result);
        }

        [Fact]
        public void InstallCreatesTheDeviceOnceAndUpdatesIt()
        {
            var inf = Inf(Audio);
            // The first install must both create the device and then update its driver. The second
            // install finds the device, skips creation and still exits 0.
            var first = Run("install", inf, Audio);
            Assert.Equal((0, ""), (first.Code, first.Err));
            Assert.Contains("Creating a device...", first.Out);
            Assert.Contains("Updating the device...", first.Out);

            var again = Run("install", inf, Audio);
            Assert.Equal((0, ""), (again.Code, again.Err));
            Assert.Contains("Device already present, no need to create it", again.Out);
        }

        [Theory]
        [InlineData(Audio)]
        [InlineData(@"ROOT\Talri'Zo")] // escaped in Program's WQL condition
        public void UninstallRemovesTheDeviceThenTheDriver(string hardwareId)
        {
            Run("install", Inf(hardwareId), hardwareId);
            var first = Run("uninstall", hardwareId);
            Assert.Equal((0, ""), (first.Code, first.Err));
            // Pins the order of steps: first the INF name is looked up, then the device is
            // removed, then the driver; oem0.inf and ROOT\MEDIA\0000 are the names expected from a
            // new store.
            Assert.Matches(@"InfName found: oem0\.inf\s+Removing device: ROOT\\MEDIA\\0000\.\.\.\s+Removing driver\.\.\.", first.Out);

            var again = Run("uninstall", hardwareId);
            // Uninstalling again is not an error: it exits 0 and only reports that no device was
            // found.
            Assert.Equal((0, "Driver not uninstalled: found no device"), (again.Code, again.Out.Trim()));
        }

        [Theory]
        [InlineData(1, "Usage:")]
        [InlineData(1, "Usage:", "install", "driver.inf")]
        [InlineData(1, "Usage:", "uninstall")]
        [InlineData(1, "Usage:", "repair", Audio)]
        [InlineData(3, "Inf file not found", "install", "missing.inf", Audio)]
        [InlineData(2, "HardwareId is empty", "install", "{inf}", " ")]
        public void MistakesExitWithTheirCode(int code, string message, params string[] args)
        {
            // "{inf}" is swapped for a freshly written INF path so that case passes the file check
            // and reaches hardware-id validation. There the id " " fails as empty with code 2,
            // while usage mistakes give 1 and a missing INF gives 3.
            var result = Run(args.Select(arg => arg == "{inf}" ? Inf(Audio) : arg).ToArray());
            Assert.Equal(code, result.Code);
            Assert.StartsWith(message, result.Err);
        }

        [Fact]
        public void UninstallFailsWhileAnotherDeviceUsesThePackage()
        {
            // One INF naming two hardware ids, so both devices share a single driver package.
            var inf = Inf(Audio, @"ROOT\TalriZoMic");
            Run("install", inf, Audio);
            Run("install", inf, @"ROOT\TalriZoMic");

            var audio = Run("uninstall", Audio);
            // The audio device is still removed, since the next uninstall finds none. Removing the
            // package, however, fails with code 100 while the mic device still uses it.
            Assert.Equal(100, audio.Code);
            Assert.StartsWith("Uninstallation failed", audio.Err);
            Assert.Contains("found no device", Run("uninstall", Audio).Out);

            // Its device gone, the other one frees the package.
            var mic = Run("uninstall", @"ROOT\TalriZoMic");
            Assert.Equal((0, ""), (mic.Code, mic.Err));
            Assert.Contains("InfName found: oem0.inf", mic.Out);
        }

        [Fact]
        public void UpdateFailsForAHardwareIdTheInfDoesNotName()
        {
            // The INF names only the mic id, so updating the audio device fails; the process still
            // exits 0 but writes the failure to standard error.
            var result = Run("install", Inf(@"ROOT\TalriZoMic"), Audio);
            Assert.Equal(0, result.Code);
            // The pattern accepts any nonzero integer, negative ones included, since the test does
            // not fix the failure code.
            Assert.Matches(@"^Failed to update the driver files: -?[1-9]\d*\s*$", result.Err);
            // A device without a driver is not listed for uninstall.
            Assert.Contains("found no device", Run("uninstall", Audio).Out);
        }
    }
}
