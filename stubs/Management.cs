/*
 * Stand-in for the System.Management (WMI) members that GetCpuID and GetDiskVolumeSerialNumber
 * call; Mono's own throws NotImplementedException. It reads this machine: Win32_Processor's
 * ProcessorId from /proc/cpuinfo and a logical disk's VolumeSerialNumber from /etc/machine-id.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
	public class ManagementObject
	{
		private Hashtable properties = new Hashtable();

		public ManagementObject()
		{
		}

		public ManagementObject(string path)
		{
		}

		/// <summary>
		/// Ignores the constructor path and sets only VolumeSerialNumber; System.Management loads
		/// the object the path names.
		/// </summary>
		public void Get()
		{
			string id = File.ReadAllText("/etc/machine-id").Trim().ToUpper();
			properties["VolumeSerialNumber"] = id.Substring(0, 8);
		}

		public object this[string propertyName]
		{
			get { return properties[propertyName]; }
			set { properties[propertyName] = value; }
		}

		public object GetPropertyValue(string propertyName)
		{
			return properties[propertyName];
		}
	}

	public class ManagementObjectCollection : ArrayList
	{
	}

	public class ManagementClass
	{
		public ManagementClass(string path)
		{
		}

		/// <summary>
		/// Returns one processor object whatever the path, unlike System.Management, which returns
		/// the named class's instances.
		/// </summary>
		public ManagementObjectCollection GetInstances()
		{
			string info = File.ReadAllText("/proc/cpuinfo");
			int family = int.Parse(Field(info, "cpu family"));
			int model = int.Parse(Field(info, "model"));
			int stepping = int.Parse(Field(info, "stepping"));
			int flags = Field(info, "flags").Split(' ').Length;
			ManagementObject processor = new ManagementObject();
			processor["ProcessorId"] = String.Format("{0:X8}{1:X8}", (family << 8) | (model << 4) | stepping, flags);
			ManagementObjectCollection moc = new ManagementObjectCollection();
			moc.Add(processor);
			return moc;
		}

		private static string Field(string info, string name)
		{
			Match m = Regex.Match(info, "^" + name + @"\s*:\s*(.*)$", RegexOptions.Multiline);
			return m.Success ? m.Groups[1].Value.Trim() : "0";
		}
	}
}
