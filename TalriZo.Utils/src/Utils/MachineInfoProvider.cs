/*
 * Builds a MachineInfo from the machine name and the operating system caption read through WMI,
 * and emits it as a single-value observable. If the query fails or returns no caption, the version
 * becomes "Unknown version".
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Security.Principal;
using Microsoft.Win32;
using System.Management;

namespace TalriZo.Utils
{
	public class MachineInfo
	{
		public string Name { get; set; }
		public string OperatingSystem { get; set; }
	}
	public class MachineInfoProvider
	{
        /// <summary>
        /// Defer postpones the work, so each subscription runs a fresh WMI query rather than
        /// GetInfo itself doing it.
        /// </summary>
        public IObservable<MachineInfo> GetInfo() =>
            Observable.Defer(() =>
            {
                var machineInfo = new MachineInfo
                {
                    Name = Environment.MachineName,
                    OperatingSystem = GetVersion()
                };
                return Observable.Return(machineInfo);
            });

	    private static string GetVersion()
	    {
	        object caption = null;

	        try
	        {
	            // Queries the OS caption through WMI; any failure, including a missing WMI
	            // service, gives the fallback text.
	            using (var wmi = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem"))
	            using (var objects = wmi.Get())
	            {
	                // Takes the Caption of the first result; with no results, FirstOrDefault
	                // leaves caption null.
	                caption = objects.OfType<ManagementObject>()
	                                 .Select(t => t.GetPropertyValue("Caption"))
	                                 .FirstOrDefault();
	            }
	        }
	        catch (Exception)
	        {
	            // ignored
	        }

            return caption?.ToString() ?? "Unknown version";
	    }
	}
}
