// Stands in for Android.Content (Mono.Android): Context, Intent, receivers and dialog interfaces, kept in memory.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public const string ActivityService = "activity", LayoutInflaterService = "layout_inflater", TelephonyService = "phone",
			SearchService = "search", InputMethodService = "input_method", PrintService = "print";

		internal static readonly HashSet<string> GrantedPermissions = new HashSet<string>();

		public Resources Resources => Resources.Instance;
		/// <summary>
		/// Gives the app assembly's name, where Android gives the package named in the manifest.
		/// </summary>
		public string PackageName => ResourceTable.App?.GetName().Name;

		public virtual Java.Lang.Object GetSystemService(string name)
		{
			switch (name)
			{
				case LayoutInflaterService: return new Android.Views.LayoutInflater(this);
				case TelephonyService: return Android.Telephony.TelephonyManager.Instance;
				case SearchService: return new SearchManager();
				case InputMethodService: return new Android.Views.InputMethods.InputMethodManager();
				case ActivityService: return new ActivityManager();
				case PrintService: return new Android.Print.PrintManager();
				default: return null;
			}
		}

		/// <summary>
		/// A permission counts as granted only once it is added to this in-memory set; Android
		/// answers from the grants the user and system have made.
		/// </summary>
		public Permission CheckSelfPermission(string permission) => GrantedPermissions.Contains(permission) ? Permission.Granted : Permission.Denied;

		public virtual void StartActivity(Intent intent) => ActivityStack.Start(this as Activity, intent, -1);
	}

	public class ContextWrapper : Context { }

	[Flags]
	public enum ActivityFlags
	{
		GrantReadUriPermission = 0x1, GrantWriteUriPermission = 0x2, NoHistory = 0x40000000, SingleTop = 0x20000000,
		NewTask = 0x10000000, ClearTop = 0x4000000, NewDocument = 0x80000, ClearTask = 0x8000
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionEdit = "android.intent.action.EDIT", ActionView = "android.intent.action.VIEW";

		public Intent() { }
		public Intent(string action) { Action = action; }
		public Intent(Context context, Type type) { Component = type; }

		/// <summary>The activity class this intent starts, when it names one.</summary>
		public Type Component { get; }
		public string Action { get; }
		public ActivityFlags Flags { get; private set; }
		public Android.Net.Uri Data { get; private set; }
		public string Type { get; private set; }
		public Android.OS.Bundle Extras { get; private set; }

		public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
		public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }

		Android.OS.Bundle Put() => Extras ?? (Extras = new Android.OS.Bundle());
		public Intent PutExtra(string name, int value) { Put().PutInt(name, value); return this; }
		public Intent PutExtra(string name, string value) { Put().PutString(name, value); return this; }
		public int GetIntExtra(string name, int defaultValue) => Extras?.GetInt(name, defaultValue) ?? defaultValue;
		public string GetStringExtra(string name) => Extras?.GetString(name);
	}

	public class ComponentName : Java.Lang.Object
	{
		internal ComponentName(Type type) { ClassName = type.FullName; }
		public string ClassName { get; }
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive(Context context, Intent intent);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class BroadcastReceiverAttribute : Attribute
	{
		public bool Enabled { get; set; }
	}

	public interface IDialogInterface : Android.Runtime.IJavaObject
	{
		void Dismiss();
	}

	public interface IDialogInterfaceOnCancelListener : Android.Runtime.IJavaObject { }
	public interface IDialogInterfaceOnDismissListener : Android.Runtime.IJavaObject { }

	public class DialogClickEventArgs : EventArgs { }
}

namespace Android.Content.PM
{
	public enum Permission { Denied = -1, Granted = 0 }
	public enum ScreenOrientation { Unspecified = -1, Portrait = 1 }
	public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }
	[Flags] public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }
}

namespace Android.Net
{
	public class Uri : Java.Lang.Object
	{
		readonly string text;
		internal Uri(string text) { this.text = text; }
		public override string ToString() => text;
	}
}
