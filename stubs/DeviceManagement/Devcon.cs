// Stand-in for Nefarius.Utilities.DeviceManagement's Devcon (SetupAPI, Windows only): installs INFs
// and creates, updates and removes devices in the stand-in device store.
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Nefarius.Utilities.DeviceManagement.Extensions;

namespace Nefarius.Utilities.DeviceManagement.PnP
{
    /// <summary>
    /// A failing call returns false and leaves its Win32 error code for Marshal.GetLastWin32Error.
    /// </summary>
    public static class Devcon
    {
        private const int ErrorFileNotFound = 2;
        private const int ErrorNoSuchDevinst = unchecked((int)0xE000020B);
        private const int ErrorNoCompatDrivers = unchecked((int)0xE0000228);
        private const int ErrorInfInUseByDevices = unchecked((int)0xE000023D);

        /// <summary>
        /// Stages the INF in the driver store.
        /// </summary>
        public static bool Install(string fullInfPath, out bool rebootRequired)
        {
            rebootRequired = false;
            if (!File.Exists(fullInfPath))
            {
                return Fail(ErrorFileNotFound);
            }

            DeviceStore.Stage(fullInfPath);
            return true;
        }

        public static bool FindInDeviceClassByHardwareId(Guid target, string hardwareId) =>
            DeviceStore.Devices().Any(device => device.ClassGuid == target && Same(device.HardwareId, hardwareId));

        /// <summary>
        /// Adds a root-enumerated device, ROOT\className\NNNN, with the hardware ID given as node.
        /// </summary>
        public static bool Create(string className, Guid classGuid, string node)
        {
            var n = 0;
            while (DeviceStore.Find($@"ROOT\{className}\{n:D4}") != null)
            {
                n++;
            }

            DeviceStore.Save(new Device($@"ROOT\{className}\{n:D4}", classGuid, node, ""));
            return true;
        }

        /// <summary>
        /// Stages the INF and installs it on every device with the hardware ID. Fails when no device
        /// has that ID, or when the INF names it in none of its models lines
        /// ("description = install section, hardware ID[, ...]").
        /// </summary>
        public static bool Update(string hardwareId, string fullInfPath, out bool rebootRequired)
        {
            rebootRequired = false;
            if (!File.Exists(fullInfPath))
            {
                return Fail(ErrorFileNotFound);
            }

            var devices = DeviceStore.Devices().Where(device => Same(device.HardwareId, hardwareId)).ToList();
            if (devices.Count == 0)
            {
                return Fail(ErrorNoSuchDevinst);
            }

            var named = File.ReadLines(fullInfPath)
                .Select(line => line.Split(';')[0].Split('=', 2))
                .Where(parts => parts.Length == 2)
                .SelectMany(parts => parts[1].Split(',').Skip(1))
                .Any(id => Same(id.Trim(), hardwareId));
            if (!named)
            {
                return Fail(ErrorNoCompatDrivers);
            }

            var infName = DeviceStore.Stage(fullInfPath);
            foreach (var device in devices)
            {
                DeviceStore.Save(device with { InfName = infName });
            }

            return true;
        }

        public static bool Remove(Guid classGuid, string instanceId, out bool rebootRequired)
        {
            rebootRequired = false;
            if (DeviceStore.Find(instanceId)?.ClassGuid != classGuid)
            {
                return Fail(ErrorNoSuchDevinst);
            }

            DeviceStore.Delete(instanceId);
            return true;
        }

        /// <summary>
        /// Removes the staged package oemInfName from the driver store; fullInfPath is not needed
        /// to find it. Unless forceDelete, a package that a device still uses stays.
        /// </summary>
        public static void DeleteDriver(string oemInfName, string fullInfPath, bool forceDelete)
        {
            var path = Path.Combine(DeviceStore.DriverStore, oemInfName);
            if (!File.Exists(path))
            {
                throw new Win32Exception(ErrorFileNotFound, $"The driver package {oemInfName} is not in the driver store");
            }

            if (!forceDelete && DeviceStore.Devices().Any(device => Same(device.InfName, oemInfName)))
            {
                throw new Win32Exception(ErrorInfInUseByDevices, $"The driver package {oemInfName} is in use by a device");
            }

            File.Delete(path);
        }

        private static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        private static bool Fail(int error)
        {
            // Console.Error's first use makes P/Invoke calls that clear the last error on Unix
            // (not on Windows): opened first, it leaves the code for the caller's message.
            _ = Console.Error;
            Marshal.SetLastPInvokeError(error);
            return false;
        }
    }
}
