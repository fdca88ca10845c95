// Stand-in for System.Management (WMI, Windows only): answers Win32_PnPSignedDriver from the
// stand-in device store and Win32_OperatingSystem from this machine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Nefarius.Utilities.DeviceManagement.Extensions;

namespace System.Management
{
    public class SelectQuery
    {
        /// <summary>
        /// Takes a class name, or a whole "SELECT ... FROM class [WHERE condition]" query.
        /// </summary>
        public SelectQuery(string queryOrClassName)
        {
            var query = Regex.Match(queryOrClassName, @"^\s*SELECT\s.*?\sFROM\s+(\w+)(?:\s+WHERE\s+(.*))?$",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            ClassName = query.Success ? query.Groups[1].Value : queryOrClassName;
            Condition = query.Groups[2].Success ? query.Groups[2].Value : null;
        }

        internal string ClassName { get; }

        public string Condition { get; set; }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private readonly SelectQuery _query;

        public ManagementObjectSearcher(string queryString) : this(new SelectQuery(queryString))
        {
        }

        public ManagementObjectSearcher(SelectQuery query)
        {
            _query = query;
        }

        /// <summary>
        /// Win32_PnPSignedDriver lists each device that has a driver; the one condition read is
        /// Property = 'value', the value escaped as in WQL (\\ and \').
        /// </summary>
        public ManagementObjectCollection Get()
        {
            var objects = _query.ClassName switch
            {
                "Win32_PnPSignedDriver" => DeviceStore.Devices()
                    .Where(device => device.InfName != "")
                    .Select(device => new ManagementObject(
                        ("DeviceID", device.InstanceId), ("HardWareID", device.HardwareId), ("InfName", device.InfName))),
                "Win32_OperatingSystem" => new[] { new ManagementObject(("Caption", RuntimeInformation.OSDescription)) },
                _ => throw new NotSupportedException("No stand-in for the WMI class " + _query.ClassName),
            };

            if (_query.Condition != null)
            {
                var condition = Regex.Match(_query.Condition, @"^\s*(\w+)\s*=\s*'((?:[^'\\]|\\.)*)'\s*$");
                if (!condition.Success)
                {
                    throw new NotSupportedException("No stand-in for the WQL condition " + _query.Condition);
                }

                var value = Regex.Replace(condition.Groups[2].Value, @"\\(.)", "$1");
                objects = objects.Where(o => string.Equals(o[condition.Groups[1].Value]?.ToString(), value, StringComparison.OrdinalIgnoreCase));
            }

            return new ManagementObjectCollection(objects.ToList());
        }

        /// <summary>
        /// Holds no WMI handle, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> _objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            _objects = objects;
        }

        public IEnumerator GetEnumerator() => _objects.GetEnumerator();

        public void Dispose()
        {
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> _properties = new(StringComparer.OrdinalIgnoreCase);

        internal ManagementObject(params (string Name, object Value)[] properties)
        {
            foreach (var (name, value) in properties)
            {
                _properties[name] = value;
            }
        }

        public object this[string propertyName] => GetPropertyValue(propertyName);

        /// <summary>
        /// A property the object lacks throws KeyNotFoundException from the dictionary here, unlike
        /// System.Management, which throws ManagementException.
        /// </summary>
        public object GetPropertyValue(string propertyName) => _properties[propertyName];
    }
}
