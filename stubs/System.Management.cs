// Stand-in for System.Management and the WMI service outside Windows (see README.md).
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public enum PutType { UpdateOrCreate }

    public class PutOptions
    {
        public PutType Type { get; set; }
    }

    public class ManagementPath
    {
        private readonly string path;
        public ManagementPath(string path) { this.path = path; }
        public override string ToString() => path;
    }

    public class ManagementClass
    {
        private readonly string className;
        public ManagementClass(string className) { this.className = className; }
        public ManagementObject CreateInstance() => new ManagementObject(className);
    }

    public class ManagementObject
    {
        private readonly string className;
        private readonly Dictionary<string, object> properties = new();
        internal ManagementObject(string className) { this.className = className; }

        public object this[string propertyName]
        {
            set { properties[propertyName] = value; }
        }

        /// <summary>
        /// Unlike System.Management, which commits the instance to WMI, this stub ignores options
        /// and writes Key=Value lines to a file under WMI_REPOSITORY or the temp folder.
        /// </summary>
        public ManagementPath Put(PutOptions options)
        {
            string name = (string)properties["Name"];
            string repository = Environment.GetEnvironmentVariable("WMI_REPOSITORY") ?? Path.GetTempPath();
            string folder = Path.Combine(repository, "root", "cimv2", className);
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, name), properties.Select(p => p.Key + "=" + p.Value));
            return new ManagementPath($"\\\\.\\root\\cimv2:{className}.Name=\"{name}\"");
        }
    }
}
