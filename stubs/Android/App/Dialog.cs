// Stands in for the Android.App dialogs, framework fragment manager and system managers (Mono.Android): dialogs open on their activity's screen.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	/// <summary>A window over its activity; the host shows the last one open.</summary>
	public class Dialog : Java.Lang.Object, IDialogInterface
	{
		public Dialog(Context context)
		{
			Context = context;
			Window = new Window(context);
		}

		public Context Context { get; }
		public Window Window { get; }
		public bool IsShowing { get; private set; }
		public bool Cancelable { get; private set; } = true;
		public event EventHandler DismissEvent;

		Activity Owner => Context as Activity ?? ActivityStack.Top;

		public void SetCancelable(bool flag) => Cancelable = flag;

		public void SetContentView(View view)
		{
			var content = (ViewGroup)Window.DecorView;
			content.RemoveAllViews();
			if (view != null) content.AddView(view);
		}

		public void Show()
		{
			if (IsShowing) return;
			IsShowing = true;
			Owner?.Dialogs.Add(this);
			Window.DecorView.DispatchAttached();
		}

		public void Hide()
		{
			IsShowing = false;
			Owner?.Dialogs.Remove(this);
		}

		public void Dismiss()
		{
			bool wasShowing = IsShowing || Owner?.Dialogs.Contains(this) == true;
			Hide();
			if (wasShowing) DismissEvent?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>What back does to a cancelable dialog.</summary>
		public void Cancel() => Dismiss();
	}

	/// <summary>Title, message, the app's view and up to two buttons (ids android:id/button1, button2), laid out in one column.</summary>
	public class AlertDialog : Dialog
	{
		readonly TextView title, message;
		readonly LinearLayout panel;

		protected AlertDialog(Context context) : base(context)
		{
			panel = new LinearLayout(context);
			title = new TextView(context) { Id = Android.Resource.Id.Title, Visibility = ViewStates.Gone };
			message = new TextView(context) { Id = Android.Resource.Id.Message, Visibility = ViewStates.Gone };
			panel.AddView(title);
			panel.AddView(message);
			SetContentView(panel);
		}

		public void SetTitle(string text) => Show(title, text);
		public void SetMessage(string text) => Show(message, text);

		static void Show(TextView view, string text)
		{
			view.Text = text;
			view.Visibility = string.IsNullOrEmpty(text) ? ViewStates.Gone : ViewStates.Visible;
		}

		void AddButton(int id, string text, EventHandler<DialogClickEventArgs> handler)
		{
			var button = new Button(Context) { Id = id, Text = text };
			button.Click += (s, e) => { handler?.Invoke(this, new DialogClickEventArgs()); Dismiss(); };
			panel.AddView(button);
		}

		public class Builder : Java.Lang.Object
		{
			readonly Context context;
			readonly List<Action<AlertDialog>> steps = new List<Action<AlertDialog>>();

			public Builder(Context context) { this.context = context; }

			Builder Step(Action<AlertDialog> step) { steps.Add(step); return this; }
			public Builder SetTitle(string title) => Step(d => d.SetTitle(title));
			public Builder SetMessage(string message) => Step(d => d.SetMessage(message));
			public Builder SetView(View view) => Step(d => d.panel.AddView(view));
			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Step(d => d.AddButton(Android.Resource.Id.Button1, text, handler));
			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Step(d => d.AddButton(Android.Resource.Id.Button2, text, handler));

			public AlertDialog Create()
			{
				var dialog = new AlertDialog(context);
				// Steps run in the order they were called on the builder, so views sit in the
				// panel in that order; Android's alert layout puts title, message, custom view and
				// buttons in fixed places.
				foreach (var step in steps) step(dialog);
				return dialog;
			}
		}
	}

	public class ProgressDialog : AlertDialog
	{
		/// <summary>
		/// Shows no progress indicator, unlike Android's ProgressDialog, which draws a spinner or
		/// bar beside its message.
		/// </summary>
		public ProgressDialog(Context context) : base(context) { }
	}

	/// <summary>The framework fragment manager: here only the host of dialog fragments.</summary>
	public class FragmentManager : Java.Lang.Object
	{
		internal FragmentManager(Activity activity) { Activity = activity; }
		internal Activity Activity { get; }
	}

	/// <summary>A framework dialog fragment: Show opens its dialog on the manager's activity.</summary>
	public class DialogFragment : Java.Lang.Object
	{
		public DialogFragment() { }
		public DialogFragment(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }

		public Dialog Dialog { get; private set; }

		/// <summary>A fragment bound to a Java picker gets the picker's dialog.</summary>
		public virtual Dialog OnCreateDialog(Android.OS.Bundle savedInstanceState) =>
			Android.Runtime.JavaObject.Get(Handle) is JavaSide.PickerDialog picker ? picker.OnCreateDialog(Activity) : new Dialog(Activity);
		internal Activity Activity { get; private set; }

		/// <summary>
		/// The tag is ignored and no fragment transaction is made; Android adds the fragment under
		/// that tag and creates its dialog when the transaction runs.
		/// </summary>
		public void Show(FragmentManager manager, string tag)
		{
			Activity = manager.Activity;
			Dialog = OnCreateDialog(null);
			Dialog.Show();
		}

		public void Dismiss() => Dialog?.Dismiss();
	}

	public class ActivityManager : Java.Lang.Object
	{
		/// <summary>One task: the app's back stack.</summary>
		public IList<RunningTaskInfo> GetRunningTasks(int maxNum) =>
			new List<RunningTaskInfo> { new RunningTaskInfo { NumActivities = ActivityStack.Activities.Count, TopActivity = ActivityStack.Top?.ComponentName } };

		public class RunningTaskInfo : Java.Lang.Object
		{
			public int NumActivities { get; internal set; }
			public ComponentName TopActivity { get; internal set; }
		}
	}

	public class SearchManager : Java.Lang.Object
	{
		/// <summary>
		/// Always an empty SearchableInfo here; Android returns null when the activity declares no
		/// searchable configuration.
		/// </summary>
		public SearchableInfo GetSearchableInfo(ComponentName componentName) => new SearchableInfo();
	}

	public class SearchableInfo : Java.Lang.Object { }
}
