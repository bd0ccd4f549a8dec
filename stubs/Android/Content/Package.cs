// Stands in for Android.Content.PM.PackageManager and PackageInfo, Android.Provider.Settings.Secure, Java.Util.Locale and the Context and DisplayMetrics members that reach them (Mono.Android): the app's version from its manifest, this machine's id and locale, a phone-sized screen.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Util;

namespace Android.Content
{
	public class ContentResolver : Java.Lang.Object { }

	public static class ContextPackageMembers
	{
		extension(Context context)
		{
			public PM.PackageManager PackageManager => new PM.PackageManager();
			public ContentResolver ContentResolver => new ContentResolver();
		}

		extension(DisplayMetrics metrics)
		{
			public int WidthPixels => 720;
			public int HeightPixels => 1280;
		}
	}
}

namespace Android.Content.PM
{
	public class PackageInfo : Java.Lang.Object
	{
		public string VersionName { get; internal set; }
		public int VersionCode { get; internal set; }
	}

	public class PackageManager : Java.Lang.Object
	{
		/// <summary>The version the app's Properties/AndroidManifest.xml (copied beside the app) declares.</summary>
		public PackageInfo GetPackageInfo(string packageName, int flags)
		{
			XNamespace android = "http://schemas.android.com/apk/res/android";
			var manifest = XElement.Load(Path.Combine(Path.GetDirectoryName(ResourceTable.App.Location), "Properties", "AndroidManifest.xml"));
			return new PackageInfo { VersionName = (string)manifest.Attribute(android + "versionName"), VersionCode = (int)manifest.Attribute(android + "versionCode") };
		}
	}
}

namespace Android.Provider
{
	public static class Settings
	{
		public static class Secure
		{
			public const string AndroidId = "android_id";

			/// <summary>Only the device's id is kept: this machine's id.</summary>
			public static string GetString(ContentResolver resolver, string name) =>
				name != AndroidId ? null : File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
		}
	}
}

namespace Java.Util
{
	public class Locale : Java.Lang.Object
	{
		/// <summary>The device's locale: this machine's (LC_ALL, else LANG, as en_GB.UTF-8) when it names one, else en-US.</summary>
		public static Locale Default { get; } = new Locale(MachineTag() ?? "en-US");

		Locale(string tag) { Tag = tag; Language = tag.Split('-')[0]; }

		public string Language { get; }
		/// <summary>The language tag (en-US) the .NET culture is made from.</summary>
		internal string Tag { get; }

		static string MachineTag()
		{
			var name = new[] { "LC_ALL", "LANG" }.Select(Environment.GetEnvironmentVariable).FirstOrDefault(v => !string.IsNullOrEmpty(v));
			var tag = name?.Split('.', '@')[0].Replace('_', '-');
			return tag is null or "C" or "POSIX" ? null : tag;
		}
	}
}
