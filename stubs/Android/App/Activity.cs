// Stands in for Android.App.Activity and its attributes (Mono.Android): a screen with a window, menu, dialogs and a lifecycle run by the back stack.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	public enum Result { Canceled = 0, Ok = -1 }

	public class Activity : ContextWrapper
	{
		public Activity()
		{
			Window = new Window(this);
			Window.DecorView.DispatchAttached();
			FragmentManager = new FragmentManager(this);
		}

		public Intent Intent { get; set; }
		public string Title { get; set; }
		public Window Window { get; }
		public FragmentManager FragmentManager { get; }
		public bool IsFinishing { get; internal set; }
		public ComponentName ComponentName => new ComponentName(GetType());
		public View CurrentFocus => View.Focused;
		public LayoutInflater LayoutInflater => new LayoutInflater(this);
		public MenuInflater MenuInflater => new MenuInflater(this);

		/// <summary>The options menu built by OnCreateOptionsMenu once the activity first resumes.</summary>
		internal IMenu OptionsMenu;
		internal readonly List<Dialog> Dialogs = new List<Dialog>();
		internal Activity ResultTo;
		internal int RequestCode = -1;
		internal Result ResultCode = Result.Canceled;
		internal Intent ResultData;
		internal ActivityStack.State State;

		ViewGroup Content => (ViewGroup)Window.DecorView;

		public virtual void SetContentView(int layoutResID)
		{
			Content.RemoveAllViews();
			LayoutInflater.Inflate(layoutResID, Content, true);
		}

		public virtual void SetContentView(View view)
		{
			Content.RemoveAllViews();
			Content.AddView(view);
		}

		public View FindViewById(int id) => Window.DecorView.FindViewById(id);
		public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

		/// <summary>Runs at once on the main thread, else queues the action for it.</summary>
		public void RunOnUiThread(Action action)
		{
			if (Looper.MainLooper.IsCurrentThread) action();
			else Looper.MainLooper.Post(action);
		}

		public void StartActivityForResult(Intent intent, int requestCode) => ActivityStack.Start(this, intent, requestCode);
		public void SetResult(Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }
		/// <summary>
		/// Does nothing in this stub; on Android it sets the enter and exit animations for the
		/// transition just started or finished.
		/// </summary>
		public void OverridePendingTransition(int enterAnim, int exitAnim) { }

		/// <summary>Closes the activity; the back stack tears it down on the main thread.</summary>
		public virtual void Finish()
		{
			if (IsFinishing) return;
			IsFinishing = true;
			Looper.MainLooper.Post(() => ActivityStack.Destroy(this));
		}

		public virtual void OnBackPressed() => Finish();

		protected virtual void OnCreate(Bundle savedInstanceState) { }
		public virtual void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState) => OnCreate(savedInstanceState);
		protected virtual void OnPostCreate(Bundle savedInstanceState) { }
		protected virtual void OnStart() { }
		protected virtual void OnResume() { }
		protected virtual void OnPause() { }
		protected virtual void OnStop() { }
		protected virtual void OnDestroy() { }
		protected virtual void OnNewIntent(Intent intent) { }
		protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
		public virtual void OnConfigurationChanged(Configuration newConfig) { }
		public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
		public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

		/// <summary>Passes a lifecycle step on to the fragments (FragmentActivity has them).</summary>
		internal virtual void Dispatch(ActivityStack.State state) { }

		/// <summary>
		/// The saved state passed here is always null; Android passes the bundle saved before the
		/// activity was recreated.
		/// </summary>
		internal void PerformCreate() { State = ActivityStack.State.Created; OnCreate(null); }
		internal void PerformPostCreate() => OnPostCreate(null);
		internal void PerformStart() { OnStart(); Dispatch(State = ActivityStack.State.Started); }
		internal void PerformResume() { OnResume(); Dispatch(State = ActivityStack.State.Resumed); }
		internal void PerformPause() { Dispatch(State = ActivityStack.State.Started); OnPause(); }
		internal void PerformStop() { Dispatch(State = ActivityStack.State.Created); OnStop(); }
		internal void PerformDestroy() { Dispatch(State = ActivityStack.State.Destroyed); OnDestroy(); }
		internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);
		internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public string Theme { get; set; }
		public bool MainLauncher { get; set; }
		public bool NoHistory { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
		public LaunchMode LaunchMode { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
		public SoftInput WindowSoftInputMode { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute(string[] actions) { Actions = actions; }
		public string[] Actions { get; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute { }

	public class Service : ContextWrapper { }

	/// <summary>The app's process: Context is the one application object.</summary>
	public class Application : ContextWrapper
	{
		static Application instance;
		public static Context Context => instance ?? (instance = new Application());
	}
}
