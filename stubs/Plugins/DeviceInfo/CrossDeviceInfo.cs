// Stands in for Plugin.DeviceInfo's CrossDeviceInfo: answers from this machine.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Plugin.DeviceInfo
{
	public class CrossDeviceInfo
	{
		public static CrossDeviceInfo Current { get; } = new CrossDeviceInfo();

		public PlatformID Platform => Environment.OSVersion.Platform;
		public string Model => Read("/sys/class/dmi/id/product_name", RuntimeInformation.OSDescription);
		public string Manufacturer => Read("/sys/class/dmi/id/sys_vendor", RuntimeInformation.OSDescription);
		public string DeviceName => Environment.MachineName;

		// With usingPhoneId the id is this machine's own id, so it is the same on every call; otherwise a new one.
		public string GenerateAppId(bool usingPhoneId, string prefix)
		{
			return prefix + (usingPhoneId ? Read("/etc/machine-id", Environment.MachineName) : Guid.NewGuid().ToString());
		}

		static string Read(string file, string fallback)
		{
			var text = File.Exists(file) ? File.ReadAllText(file).Trim() : "";
			return text != "" ? text : fallback;
		}
	}
}
