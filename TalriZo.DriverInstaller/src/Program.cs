/*
 * Command-line tool that installs or removes a driver for a device identified by a hardware ID.
 * Main checks the argument count for the chosen verb and hands off to Install or Uninstall, whose
 * return value becomes the exit code. Install installs the driver package, creates a device in the
 * classGuid class only when none with that hardware ID exists, then updates it and merges the
 * reboot flags. Uninstall finds matching devices through a WMI query, removes each one through
 * RemoveDevice, then deletes the driver package named by the first match.
 */
using Nefarius.Utilities.DeviceManagement.Extensions;
using Nefarius.Utilities.DeviceManagement.PnP;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using static ErrorCodes;

class Program
{
    static readonly Guid classGuid = Guid.Parse("4d36e96c-e325-11ce-bfc1-08002be10318");

    static int Main(string[] args)
    {
        // Prints the usage text to stderr, using the running process name so the text matches
        // however the executable was named.
        void PrintUsage()
        {
            var name = Process.GetCurrentProcess().ProcessName;
            // Trim strips the leading newline and trailing indentation of the verbatim string.
            Console.Error.WriteLine($@"
        Usage:
        - {name}.exe install pathToInfFile hardwareId
        - {name}.exe uninstall hardwareId
        ".Trim());
        }

        if (args.Length == 0)
        {
            PrintUsage();
            return WrongUsage;
        }

        // Argument counts include the verb, so "install a.inf ID" has three entries and "uninstall
        // ID" has two.
        switch (args[0])
        {
            case "install":
                if (args.Length is not 3)
                {
                    PrintUsage();
                    return WrongUsage;
                }

                return Install(args[1], args[2]);

            case "uninstall":
                if (args.Length is not 2)
                {
                    PrintUsage();
                    return WrongUsage;
                }

                return Uninstall(args[1]);

            default:
                PrintUsage();
                return WrongUsage;
        }
    }

    static int Install(string infFilePath, string hardwareId)
    {
        if (!File.Exists(infFilePath))
        {
            Console.Error.WriteLine("Inf file not found: " + infFilePath);
            return InputFileNotFound;
        }

        if (string.IsNullOrWhiteSpace(hardwareId))
        {
            Console.Error.WriteLine("HardwareId is empty");
            return InvalidArgs;
        }

        Console.WriteLine("Installing driver " + hardwareId + "...");
        // A failed install is only logged; execution continues to device creation and update.
        if (!Devcon.Install(infFilePath, out bool rebootRequired))
        {
            Console.Error.WriteLine($"Installation failed: {Marshal.GetLastWin32Error()}");
        }

        // Now creating device
        if (!Devcon.FindInDeviceClassByHardwareId(classGuid, hardwareId))
        {
            Console.WriteLine("Creating a device...");
            // Creation is skipped when a matching device is found, so rerunning install does not
            // add a second device.
            if (!Devcon.Create("MEDIA", classGuid, hardwareId))
            {
                Console.Error.WriteLine($"Failed to create the device: {Marshal.GetLastWin32Error()}");
            }
        }
        else
        {
            Console.WriteLine("Device already present, no need to create it");
        }

        Console.WriteLine("Updating the device...");
        // Update runs whether the device was just created or already present.
        if (!Devcon.Update(hardwareId, infFilePath, out bool reboot))
        {
            Console.Error.WriteLine($"Failed to update the driver files: {Marshal.GetLastWin32Error()}");
        }
        // Either step can require a reboot, so the flags are combined.
        rebootRequired |= reboot;

        if (rebootRequired)
        {
            Console.WriteLine("Reboot required");
        }

        // Only the input checks return nonzero; failures in the Devcon steps are logged but still
        // return 0.
        return 0;
    }

    internal static List<ManagementObject> FindObjectsFromHardwareId(string hardwareId)
    {
        // Backslashes and single quotes are escaped for the WQL string literal, e.g. ROOT\X
        // becomes ROOT\\X; a null ID gives an empty literal.
        var escapedHardwareId = hardwareId?.Replace("\\", "\\\\").Replace("'", "\\'");
        ManagementObjectSearcher sameHardwareDeviceSearcher =
                new ManagementObjectSearcher(
                    new SelectQuery("Win32_PnPSignedDriver")
                    {
                        Condition = $"HardWareID = '{escapedHardwareId}'"
                    }
                );

        return sameHardwareDeviceSearcher.Get().Cast<ManagementObject>().ToList();
    }

    static int Uninstall(string hardwareId)
    {
        var objs = FindObjectsFromHardwareId(hardwareId);

        // No matching device counts as success.
        if (objs.Count == 0)
        {
            Console.WriteLine("Driver not uninstalled: found no device");
            return 0;
        }

        // The package name comes from the first match only and is used after all devices are
        // removed.
        var infName = objs.First()["InfName"].ToString();
        Console.WriteLine("InfName found: " + infName);

        // remove all devices that use this hardwareId (should be one) for sanity
        foreach (var deviceId in objs.Select(t => t["DeviceID"].ToString()))
        {
            RemoveDevice(deviceId);
        }

        // remove the driver from DriverStore
        try
        {
            Console.WriteLine("Removing driver...");
            // Only Win32Exception is caught here; other exceptions propagate out of Uninstall.
            Devcon.DeleteDriver(infName, null, false);
        }
        catch (Win32Exception e)
        {
            Console.Error.WriteLine("Uninstallation failed: " + e.Message);
            return UnknownUninstallationFailure;
        }

        return 0;
    }

    static void RemoveDevice(string deviceId)
    {
        Console.WriteLine("Removing device: " + deviceId + "...");
        try
        {
            // Every exception is caught and logged, so one failing device does not stop the
            // removal loop in Uninstall.
            if (!Devcon.Remove(classGuid, deviceId, out bool reboot))
            {
                Console.Error.WriteLine($"Failed to remove device: {Marshal.GetLastWin32Error()}");
            }

            if (reboot)
            {
                Console.WriteLine("Reboot required");
            }
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(
                "Remove failed. The device could already be removed: " + e.Message);
        }
    }
}
