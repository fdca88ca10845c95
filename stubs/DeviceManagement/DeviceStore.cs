// Stand-in for the Windows device manager (the driver store and the device tree behind SetupAPI and
// WMI), which exists only on Windows: keeps staged INFs and device instances as plain files in the
// folder named by TALRIZO_DEVICE_STORE (default: TalriZo/DeviceStore under the user's local
// application data), so what one run installs is seen by the next.
// It sits in the Extensions namespace, which Program imports: a namespace reaches another
// assembly only through a type in it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Nefarius.Utilities.DeviceManagement.Extensions
{
    /// <summary>
    /// A device instance: its instance ID, class, hardware ID and the staged INF (oemN.inf)
    /// installed on it, empty while it has no driver.
    /// </summary>
    internal record Device(string InstanceId, Guid ClassGuid, string HardwareId, string InfName);

    internal static class DeviceStore
    {
        private static string Root =>
            Environment.GetEnvironmentVariable("TALRIZO_DEVICE_STORE") is { Length: > 0 } root
                ? root
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TalriZo", "DeviceStore");

        internal static string DriverStore => Directory.CreateDirectory(Path.Combine(Root, "DriverStore")).FullName;

        private static string DevicesFolder => Directory.CreateDirectory(Path.Combine(Root, "Devices")).FullName;

        /// <summary>
        /// Each device is a file of three lines (class GUID, hardware ID, INF name), named by its
        /// instance ID with '#' in place of each backslash.
        /// </summary>
        private static string DeviceFile(string instanceId) => Path.Combine(DevicesFolder, instanceId.Replace('\\', '#'));

        internal static List<Device> Devices() =>
            Directory.GetFiles(DevicesFolder)
                .Select(path => Find(Path.GetFileName(path).Replace('#', '\\')))
                .ToList();

        internal static Device Find(string instanceId)
        {
            var path = DeviceFile(instanceId);
            if (!File.Exists(path))
            {
                return null;
            }

            var lines = File.ReadAllLines(path);
            return new Device(instanceId, Guid.Parse(lines[0]), lines[1], lines[2]);
        }

        internal static void Save(Device device) =>
            File.WriteAllLines(DeviceFile(device.InstanceId), new[] { device.ClassGuid.ToString(), device.HardwareId, device.InfName });

        internal static void Delete(string instanceId) => File.Delete(DeviceFile(instanceId));

        /// <summary>
        /// Copies the INF into the driver store as oemN.inf with the first free N, and returns that
        /// name; an INF already staged keeps the name of its copy.
        /// </summary>
        internal static string Stage(string fullInfPath)
        {
            var content = File.ReadAllBytes(fullInfPath);
            var staged = Directory.GetFiles(DriverStore, "oem*.inf")
                .FirstOrDefault(path => File.ReadAllBytes(path).AsSpan().SequenceEqual(content));
            if (staged != null)
            {
                return Path.GetFileName(staged);
            }

            var n = 0;
            while (File.Exists(Path.Combine(DriverStore, $"oem{n}.inf")))
            {
                n++;
            }

            File.WriteAllBytes(Path.Combine(DriverStore, $"oem{n}.inf"), content);
            return $"oem{n}.inf";
        }
    }
}
