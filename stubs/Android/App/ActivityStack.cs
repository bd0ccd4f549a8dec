// Stands in for Android's activity manager (Mono.Android host side): the back stack that starts, resumes and finishes activities.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.Views;

namespace Android.App
{
	static class ActivityStack
	{
		internal enum State { Initialized, Created, Started, Resumed, Destroyed }

		internal static readonly List<Activity> Activities = new List<Activity>();

		internal static Activity Top => Activities.LastOrDefault(a => !a.IsFinishing);

		internal static void Start(Activity caller, Intent intent, int requestCode)
		{
			if (intent.Component == null)
			{
				// An intent naming no activity class is only logged here; Android resolves it to a
				// matching activity, possibly in another app, and starts it.
				AndroidHost.Device.Log.Add($"intent to another app: {intent.Action} {intent.Data} {intent.Type}");
				return;
			}
			OS.Looper.MainLooper.Post(() => Launch(caller, intent, requestCode));
		}

		static ActivityAttribute Attr(Type type) => type.GetCustomAttribute<ActivityAttribute>() ?? new ActivityAttribute();

		/// <summary>Applies the launch mode and flags, then creates the activity and runs it up to resumed.</summary>
		static void Launch(Activity caller, Intent intent, int requestCode)
		{
			var type = intent.Component;
			var attr = Attr(type);
			var flags = intent.Flags;
			if (flags.HasFlag(ActivityFlags.ClearTask))
				foreach (var a in Activities.ToList()) Remove(a);
			var existing = Activities.LastOrDefault(a => a.GetType() == type && !a.IsFinishing);
			bool singleTop = attr.LaunchMode != LaunchMode.Multiple || flags.HasFlag(ActivityFlags.SingleTop);
			if (existing != null && (flags.HasFlag(ActivityFlags.ClearTop) || attr.LaunchMode == LaunchMode.SingleTask))
			{
				foreach (var a in Activities.Skip(Activities.IndexOf(existing) + 1).ToList()) Remove(a);
				if (!singleTop) Remove(existing);
			}
			var top = Top;
			if (top != null && top == existing && singleTop)
			{
				if (top.State == State.Resumed) top.PerformPause();
				top.PerformNewIntent(intent);
				Resume(top);
				return;
			}
			if (top?.State == State.Resumed) top.PerformPause();

			var activity = (Activity)Activator.CreateInstance(type, true);
			activity.Intent = intent;
			activity.Title = attr.Label;
			activity.ResultTo = caller;
			activity.RequestCode = requestCode;
			Activities.Add(activity);
			activity.PerformCreate();
			if (!activity.IsFinishing)
			{
				activity.PerformStart();
				activity.PerformPostCreate();
				Resume(activity);
			}
			if (top != null && !top.IsFinishing)
			{
				top.PerformStop();
				if (Attr(top.GetType()).NoHistory || top.Intent?.Flags.HasFlag(ActivityFlags.NoHistory) == true) Remove(top);
			}
		}

		static void Resume(Activity activity)
		{
			if (activity.State < State.Started) activity.PerformStart();
			activity.PerformResume();
			if (activity.OptionsMenu == null)
			{
				activity.OptionsMenu = new Menu();
				activity.OnCreateOptionsMenu(activity.OptionsMenu);
			}
		}

		/// <summary>Runs the rest of the activity's lifecycle down to destroyed and takes it off the stack.</summary>
		static void Remove(Activity activity)
		{
			activity.IsFinishing = true;
			if (activity.State == State.Resumed) activity.PerformPause();
			if (activity.State >= State.Started) activity.PerformStop();
			if (activity.State != State.Destroyed) activity.PerformDestroy();
			Activities.Remove(activity);
		}

		/// <summary>A finished activity goes; when it was on top, its caller gets the result and comes back.</summary>
		internal static void Destroy(Activity activity)
		{
			if (activity.State == State.Destroyed) return;
			bool wasTop = Activities.LastOrDefault() == activity;
			Remove(activity);
			var top = Top;
			if (!wasTop || top == null) return;
			if (activity.RequestCode >= 0 && activity.ResultTo == top)
				top.PerformActivityResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
			Resume(top);
		}
	}
}
