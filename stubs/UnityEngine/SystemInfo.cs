// Stand-in for Unity's engine: SystemInfo, read from this machine.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static int processorCount
        {
            get { return Environment.ProcessorCount; }
        }

        // MHz: the top frequency the kernel reports, else the current one of /proc/cpuinfo, else 0.
        public static int processorFrequency
        {
            get
            {
                try
                {
                    const string maxFrequency = "/sys/devices/system/cpu/cpu0/cpufreq/cpuinfo_max_freq";
                    if (File.Exists(maxFrequency))
                        return (int)(long.Parse(File.ReadAllText(maxFrequency).Trim()) / 1000);
                    if (File.Exists("/proc/cpuinfo"))
                    {
                        string line = File.ReadLines("/proc/cpuinfo").FirstOrDefault(l => l.StartsWith("cpu MHz"));
                        if (line != null)
                            return (int)double.Parse(line.Substring(line.IndexOf(':') + 1).Trim(), System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                catch (Exception e) when (e is IOException || e is FormatException || e is UnauthorizedAccessException)
                {
                }
                return 0;
            }
        }

        // MB of memory this process may use.
        public static int systemMemorySize
        {
            get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); }
        }

        // MB; no graphics device is used here.
        public static int graphicsMemorySize
        {
            get { return 0; }
        }
    }
}
