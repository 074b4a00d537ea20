// Stand-in for WMI's System.Management off Windows, where Mono's throws NotImplementedException: only the members
// that NameAID calls, answering Win32_Processor.ProcessorId and Win32_ComputerSystem.TotalPhysicalMemory from this machine.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        public ManagementObjectCollection Get()
        {
            ManagementObject managementObject = new ManagementObject();
            // The query is never parsed: one ending in neither class name still yields one object
            // with no properties, where WMI would run the WQL and return the matching instances.
            if (queryString.EndsWith(" Win32_Processor", StringComparison.OrdinalIgnoreCase))
            {
                managementObject.properties["ProcessorId"] = ProcessorId();
            }
            if (queryString.EndsWith(" Win32_ComputerSystem", StringComparison.OrdinalIgnoreCase))
            {
                Match memTotal = Regex.Match(File.ReadAllText("/proc/meminfo"), @"^MemTotal:\s*(\d+) kB", RegexOptions.Multiline);
                managementObject.properties["TotalPhysicalMemory"] = ulong.Parse(memTotal.Groups[1].Value) * 1024;
            }
            return new ManagementObjectCollection(managementObject);
        }

        // 16 hex digits: Arm's MIDR_EL1, or on x86 CPUID leaf 1's EAX packed from /proc/cpuinfo; null when neither is readable.
        private static string ProcessorId()
        {
            const string midr = "/sys/devices/system/cpu/cpu0/regs/identification/midr_el1";
            if (File.Exists(midr))
            {
                return Convert.ToUInt64(File.ReadAllText(midr).Trim(), 16).ToString("X16");
            }
            Match cpu = Regex.Match(File.Exists("/proc/cpuinfo") ? File.ReadAllText("/proc/cpuinfo") : "", @"^cpu family\s*:\s*(\d+)\s+^model\s*:\s*(\d+)[\s\S]*?^stepping\s*:\s*(\d+)", RegexOptions.Multiline);
            if (!cpu.Success)
            {
                return null;
            }
            int family = int.Parse(cpu.Groups[1].Value);
            int model = int.Parse(cpu.Groups[2].Value);
            int stepping = int.Parse(cpu.Groups[3].Value);
            // The upper eight hex digits are always zero here, whereas WMI's x86 ProcessorId
            // carries CPUID leaf 1's EDX feature flags there.
            int eax = stepping | (model & 0xF) << 4 | Math.Min(family, 0xF) << 8 | (model >> 4) << 16 | Math.Max(family - 0xF, 0) << 20;
            return eax.ToString("X16");
        }
    }

    public class ManagementObjectCollection
    {
        private readonly ManagementBaseObject[] objects;

        internal ManagementObjectCollection(params ManagementBaseObject[] objects)
        {
            this.objects = objects;
        }

        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator(objects);
        }

        public class ManagementObjectEnumerator
        {
            private readonly ManagementBaseObject[] objects;

            private int index = -1;

            internal ManagementObjectEnumerator(ManagementBaseObject[] objects)
            {
                this.objects = objects;
            }

            public ManagementBaseObject Current
            {
                get
                {
                    return objects[index];
                }
            }

            public bool MoveNext()
            {
                index++;
                return index < objects.Length;
            }

            public void Dispose()
            {
            }
        }
    }

    public class ManagementBaseObject
    {
        internal readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string propertyName]
        {
            get
            {
                return properties[propertyName];
            }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
    }
}
