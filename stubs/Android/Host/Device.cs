// The host side of the Android stand-in: what a phone's user and system do to the app (start, run the main thread, tap, type, back, calls).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Telephony;
using Android.Views;
using Android.Widget;

namespace AndroidHost
{
	public static class Device
	{
		/// <summary>Toasts shown, oldest first.</summary>
		public static List<string> Toasts { get; } = new List<string>();
		/// <summary>Log lines and what the system did for the app (files printed, intents to other apps, pages loaded).</summary>
		public static List<string> Log { get; } = new List<string>();

		/// <summary>Makes this thread the main thread with the culture of the device's locale (as Xamarin.Android sets it when the app
		/// starts), loads the app's resources from the launcher's assembly and starts the launcher
		/// on a clear screen (no activities, queued work, toasts or log from an earlier start); the
		/// launcher is created, what it queues waits for RunUntilIdle.</summary>
		public static void Start(Type launcher)
		{
			ResourceTable.App = launcher.Assembly;
			Looper.MainLooper.Attach(true);
			CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo(Java.Util.Locale.Default.Tag);
			ActivityStack.Activities.Clear();
			Toasts.Clear();
			Log.Clear();
			ActivityStack.Start(null, new Intent(Application.Context, launcher), -1);
			Looper.MainLooper.RunPending();
		}

		/// <summary>Runs the main thread's queue (delayed work included) until nothing is left and nothing arrives for settleMillis.</summary>
		public static void RunUntilIdle(int settleMillis = 0) => Looper.MainLooper.RunUntilIdle(settleMillis);

		public static Activity TopActivity => ActivityStack.Top;
		public static Dialog OpenDialog => TopActivity?.Dialogs.LastOrDefault(d => d.IsShowing);
		public static IMenu Menu => TopActivity?.OptionsMenu;

		/// <summary>A shown view of the open dialog, else of the screen, else a menu action view, by id name (the app's or android's),
		/// or by a path of id names (wrapper/button), each name with :K for its K-th match (list:1), where an id is shown twice.</summary>
		public static View Find(string idName)
		{
			var roots = new[] { OpenDialog?.Window.DecorView, TopActivity?.Window.DecorView }
				.Concat(MenuItems.Select(i => i.ActionView)).Where(r => r != null);
			View found = null;
			foreach (var step in idName.Split('/'))
			{
				var name = step.Split(':');
				int id = IdOf(name[0]);
				var views = found != null ? ShownViews(found).Skip(1) : roots.Where(Shown).SelectMany(ShownViews);
				found = views.Where(v => v.Id == id).ElementAtOrDefault(name.Length > 1 ? int.Parse(name[1]) : 0);
				if (found == null) return null;
			}
			return found;
		}

		static int IdOf(string idName) =>
			ResourceTable.Id("id", idName) is int id && id != 0 ? id :
			(int?)typeof(Android.Resource.Id).GetFields().FirstOrDefault(f => f.Name.Equals(idName, StringComparison.OrdinalIgnoreCase))?.GetValue(null) ?? 0;

		static bool Shown(View v) => v.Visibility == ViewStates.Visible && (v.Parent as View == null || Shown((View)v.Parent));

		/// <summary>The view and the views inside it, depth first, leaving out what is not visible.</summary>
		public static IEnumerable<View> ShownViews(View v) => v.Visibility != ViewStates.Visible ? Enumerable.Empty<View>()
			: new[] { v }.Concat((v as ViewGroup)?.Children.SelectMany(ShownViews) ?? Enumerable.Empty<View>());

		static IEnumerable<MenuItem> MenuItems => (Menu as Android.Views.Menu)?.Items ?? Enumerable.Empty<MenuItem>();

		static View Get(string idName) => Find(idName) ?? throw new ArgumentException($"No view '{idName}' is shown");

		/// <summary>Taps a view, or else the options menu item with that id (an item with an action view expands).</summary>
		public static void Tap(string idName)
		{
			var view = Find(idName);
			if (view != null) { if (view.Enabled) view.PerformClick(); return; }
			var item = MenuItems.FirstOrDefault(i => i.ItemId == IdOf(idName)) ?? throw new ArgumentException($"No view or menu item '{idName}' is shown");
			if (item.ExpandListener?.OnMenuItemActionExpand(item) == false) return;
			TopActivity.OnOptionsItemSelected(item);
		}

		/// <summary>Types text into a text field, replacing what it held.</summary>
		public static void Type(string idName, string text) => ((TextView)Get(idName)).Type(text);

		/// <summary>Presses the keyboard's action key (search, done) in a text field.</summary>
		public static void Submit(string idName) { var t = (TextView)Get(idName); t.OnEditorAction(t.ImeOptions); }

		/// <summary>Picks item <paramref name="position"/> of a spinner, list, grid or auto-complete field, or taps that child (a tab).</summary>
		public static void Select(string idName, int position)
		{
			var view = Get(idName);
			if (view is AutoCompleteTextView auto) { auto.Text = auto.Adapter.GetItem(position).ToString(); return; }
			if (!(view is AdapterView list)) { ((ViewGroup)view).GetChildAt(position).PerformClick(); return; }
			if (list is AbsSpinner)
			{
				(list.Adapter as ISpinnerAdapter)?.GetDropDownView(position, null, list).PerformClick();
				list.SetSelection(position);
			}
			else list.PerformItemClick(list.GetChildAt(position), position, list.Adapter.GetItemId(position));
		}

		/// <summary>The back key: closes the open dialog if it may be cancelled, else goes to the activity.</summary>
		public static void Back()
		{
			var dialog = OpenDialog;
			if (dialog != null) { if (dialog.Cancelable) dialog.Cancel(); return; }
			TopActivity?.OnBackPressed();
		}

		/// <summary>Picks a day in the open date picker and confirms it.</summary>
		public static void PickDate(DateTime date) => OpenPicker<JavaSide.DatePickerDialog>().Pick(date.Year, date.Month - 1, date.Day);

		/// <summary>Picks a time of day in the open time picker and confirms it.</summary>
		public static void PickTime(int hour, int minute) => OpenPicker<JavaSide.TimePickerDialog>().Pick(hour, minute);

		static T OpenPicker<T>() where T : JavaSide.PickerDialog =>
			(OpenDialog as JavaSide.PickerDialog.Screen)?.Picker as T ?? throw new InvalidOperationException($"No {typeof(T).Name} is open");

		/// <summary>The phone's call state changes: the PHONE_STATE broadcast goes to the app's receivers, then the state to its listeners.</summary>
		public static void PhoneState(CallState state, string number) => Looper.MainLooper.Post(() =>
		{
			TelephonyManager.Instance.Change(state, number, () =>
			{
				var intent = new Intent("android.intent.action.PHONE_STATE");
				intent.PutExtra("state", state.ToString().ToUpperInvariant()).PutExtra("incoming_number", number);
				foreach (var type in ResourceTable.App.GetTypes().Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t) && !t.IsAbstract
					&& t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action))))
					((BroadcastReceiver)Activator.CreateInstance(type, true)).OnReceive(Application.Context, intent);
			});
		});
	}
}
