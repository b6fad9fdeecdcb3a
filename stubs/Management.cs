// Stand-in for WMI (System.Management), a Windows service that Linux lacks.
// Win32_PhysicalMedia: each device under /sys/block (or the folder SYSFS_BLOCK names),
// in name order, that has a serial file becomes one object with that SerialNumber.
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        public ManagementObjectSearcher(string query) { }

        public IEnumerable<ManagementObject> Get()
        {
            string[] devices = Directory.GetDirectories(Environment.GetEnvironmentVariable("SYSFS_BLOCK") ?? "/sys/block");
            Array.Sort(devices, StringComparer.Ordinal);
            foreach (string device in devices)
            {
                //virtio disks have serial, NVMe and SCSI disks device/serial
                string serial = Path.Combine(device, "serial");
                if (!File.Exists(serial)) serial = Path.Combine(device, "device", "serial");
                if (File.Exists(serial)) yield return new ManagementObject(File.ReadAllText(serial));
            }
        }
    }

    public class ManagementObject
    {
        private readonly string serialNumber;

        public ManagementObject(string serialNumber) { this.serialNumber = serialNumber; }

        public object GetPropertyValue(string name) { return serialNumber; }
    }
}
