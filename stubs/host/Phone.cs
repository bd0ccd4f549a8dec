// The phone the host plays: boots the app through the Android stand-in, runs typed commands and writes the screen as text (tests drive it too).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Telephony;
using Android.Views;
using Android.Widget;
using Com.Github.Sundeepk.Compactcalendarview;
using Com.Mikepenz.Materialdrawer;
using Com.Mikepenz.Materialdrawer.Model;
using MikePhil.Charting.Charts;
using MikePhil.Charting.Data;

namespace AndroidHost
{
	public class Phone
	{
		public const string Help = @"tap ID [N]        tap a view or menu item (N: row N of a list, tab N, radio button N)
type ID TEXT      type text into a field
                  (where an id is shown twice, ID may be a path: child_count_wrapper/action_plus, period_items:1)
submit ID         press the keyboard's action key in a field
pick ID N         pick item N of a spinner or list
answer BUTTON     answer the open dialog: a button by id (button1, button2) or text
answer TEXT       type the text into the open prompt and press its first button
date [ID] DATE    pick a day (yyyy-MM-dd) in the open date picker, or tap it in calendar view ID
time HH:MM        pick a time in the open time picker
back              the back key
menu NAME|N       open a drawer menu item by name or position
call NUMBER       an incoming call from NUMBER, answered; the app comes back on top
hangup            the call ends
notify K=V ...    a notification with these extras is tapped
token TEXT        the phone is issued a new push token
(empty line)      run the app's queue and show the screen again
help, quit
";

		/// <summary>How long the main thread must stay idle (no work, no replies arriving) before the screen is written.</summary>
		public int SettleMillis { get; set; } = 1000;

		Type launcher;
		Dictionary<int, string> ids;
		int toastsShown, logShown;

		/// <summary>Creates the app's data folder and starts the activity marked MainLauncher; returns the screen when the main thread first
		/// idles (the splash while it loads), then when it settles.</summary>
		public string Boot()
		{
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify));
			var app = Assembly.Load("lanlaVo.Droid");
			launcher = app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
			var resource = app.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Id") != null);
			ids = new Dictionary<int, string>();
			foreach (var f in resource.GetNestedType("Id").GetFields().Concat(typeof(Android.Resource.Id).GetFields()))
				ids.TryAdd((int)f.GetValue(null), f.DeclaringType == typeof(Android.Resource.Id) ? f.Name.ToLowerInvariant() : f.Name);
			ids.Remove(Android.Resource.Id.Content);
			toastsShown = logShown = 0;
			Device.Start(launcher);
			return Screen() + Step(() => { });
		}

		/// <summary>Delivers one command line as the phone would, runs the main thread until idle and returns the screen.</summary>
		public string Run(string command)
		{
			var words = command.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			string verb = words.FirstOrDefault() ?? "", rest = words.Length > 1 ? words[1].Trim() : "";
			var args = rest.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			return Step(() =>
			{
				switch (verb)
				{
					case "": break;
					case "tap" when args.Length == 2: case "pick": Device.Select(args[0], int.Parse(args[1])); break;
					case "tap": Device.Tap(rest); break;
					case "type": Device.Type(args[0], args.ElementAtOrDefault(1) ?? ""); break;
					case "submit": Device.Submit(rest); break;
					case "answer": Answer(rest); break;
					case "date" when args.Length == 2: ((CompactCalendarView)(Device.Find(args[0]) ?? throw new ArgumentException($"No view '{args[0]}' is shown"))).ClickDay(DateTime.Parse(args[1], CultureInfo.InvariantCulture)); break;
					case "date": Device.PickDate(DateTime.Parse(rest, CultureInfo.InvariantCulture)); break;
					case "time": var time = TimeSpan.Parse(rest, CultureInfo.InvariantCulture); Device.PickTime(time.Hours, time.Minutes); break;
					case "back": Device.Back(); break;
					case "menu": Menu(rest); break;
					case "call": Call(rest); break;
					case "hangup": Device.PhoneState(CallState.Idle, ""); break;
					case "token": Firebase.Iid.FirebaseInstanceId.Instance.Refresh(rest); break;
					case "notify":
						var intent = new Intent(Application.Context, launcher);
						foreach (var pair in rest.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=', 2)))
							intent.PutExtra(pair[0], pair.ElementAtOrDefault(1) ?? "");
						Application.Context.StartActivity(intent);
						break;
					default: throw new ArgumentException($"Unknown command '{verb}' (help lists them)");
				}
			});
		}


		/// <summary>Taps the open dialog's button with that id or text, else types the text into its field and presses its first button.</summary>
		void Answer(string answer)
		{
			var root = Device.OpenDialog?.Window.DecorView ?? throw new ArgumentException("No dialog is open");
			var button = Device.ShownViews(root).OfType<Button>().FirstOrDefault(b => IdName(b.Id) == answer || b.Text.Equals(answer, StringComparison.OrdinalIgnoreCase));
			if (button != null) { button.PerformClick(); return; }
			((EditText)Device.ShownViews(root).FirstOrDefault(v => v is EditText) ?? throw new ArgumentException("The dialog has no such button and no text field")).Text = answer;
			Device.ShownViews(root).OfType<Button>().First().PerformClick();
		}

		static void Menu(string name)
		{
			var drawer = Drawer.Of(Device.TopActivity) ?? throw new ArgumentException("This screen has no drawer");
			var items = drawer.DrawerItems.OfType<PrimaryDrawerItem>().ToList();
			var item = int.TryParse(name, out int n) ? items.ElementAtOrDefault(n) : items.FirstOrDefault(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase));
			drawer.SetSelection((item ?? throw new ArgumentException($"No drawer item '{name}'")).Identifier);
		}

		/// <summary>The phone rings, its call screen covers the app, the call is answered and the user goes back to the app.</summary>
		static void Call(string number)
		{
			Device.PhoneState(CallState.Ringing, number);
			Application.Context.StartActivity(new Intent(Application.Context, typeof(CallScreen)));
			Device.PhoneState(CallState.Offhook, number);
			Device.RunUntilIdle();
			(Device.TopActivity as CallScreen)?.Finish();
		}

		/// <summary>The phone's own call screen, another app's activity.</summary>
		class CallScreen : Activity { }

		/// <summary>Runs the action and the main thread until idle; a crash is written and the queue goes on.</summary>
		string Step(Action action, int settleMillis = -1)
		{
			var text = new StringBuilder();
			try { action(); } catch (Exception e) { text.AppendLine("! " + Describe(e)); }
			while (true)
				try { Device.RunUntilIdle(settleMillis < 0 ? SettleMillis : settleMillis); break; }
				catch (Exception e) { text.AppendLine("! crash: " + Describe(e)); }
			return text.Append(Screen()).ToString();
		}

		static string Describe(Exception e)
		{
			while (e.InnerException != null && (e is TargetInvocationException || e is AggregateException)) e = e.InnerException;
			return $"{e.GetType().Name}: {e.Message} {e.StackTrace?.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => !l.StartsWith("at System."))}";
		}

		/// <summary>The top activity and its views, its menu and drawer, the open dialog, and the toasts and log lines new since the last step.</summary>
		public string Screen()
		{
			var text = new StringBuilder();
			var top = Device.TopActivity;
			text.AppendLine($"== {top?.GetType().Name ?? "(no screen)"}{Quote(top?.Title)}");
			if (top != null) Write(text, top.Window.DecorView, 1);
			var menu = Device.Menu;
			var items = Enumerable.Range(0, menu?.Size() ?? 0).Select(i => menu.GetItem(i)).ToList();
			if (items.Count > 0) text.AppendLine("menu: " + string.Join(", ", items.Select(i => IdName(i.ItemId) + Quote(i.Title))));
			foreach (var item in items.Where(i => i.ActionView != null))
			{
				// A list or spinner in the toolbar goes by its item's id, so that pick can name it.
				if (item.ActionView is AdapterView && item.ActionView.Id == -1) item.ActionView.Id = item.ItemId;
				Write(text, item.ActionView, 1);
			}
			var drawer = Drawer.Of(top);
			if (drawer != null) text.AppendLine("drawer: " + string.Join(", ", drawer.DrawerItems.OfType<PrimaryDrawerItem>().Select(i => i.Name)));
			if (Device.OpenDialog != null) { text.AppendLine("-- dialog"); Write(text, Device.OpenDialog.Window.DecorView, 1); }
			foreach (var toast in Device.Toasts.Skip(toastsShown)) text.AppendLine("toast: " + toast);
			foreach (var line in Device.Log.Skip(logShown)) text.AppendLine("log: " + line);
			toastsShown = Device.Toasts.Count;
			logShown = Device.Log.Count;
			return text.ToString();
		}

		/// <summary>One line per visible view that has an id or shows something; plain containers only pass their depth on,
		/// a plain list row its number (#N) to its first line.</summary>
		void Write(StringBuilder text, View view, int depth, string row = "")
		{
			if (view.Visibility != ViewStates.Visible) return;
			var parent = view.Parent as ViewGroup;
			bool isRow = parent is AdapterView || parent is RadioGroup || parent is Android.Support.Design.Widget.TabLayout;
			if (isRow) row = $"#{IndexOf(parent, view)} ";
			var state = State(view);
			int start = text.Length;
			if (ids.ContainsKey(view.Id) || state != null)
			{
				text.Append(' ', depth * 2).Append(row).Append(IdName(view.Id)).Append(' ').Append(view.GetType().Name).Append(state)
					.Append(view.Background is Android.Graphics.Drawables.ColorDrawable bg ? " bg=" + bg.Color : "").Append(view.Alpha < 1 ? " dimmed" : "")
					.AppendLine(view.Enabled ? "" : " disabled");
				row = "";
				depth++;
			}
			for (int i = 0; i < (view as ViewGroup)?.ChildCount; i++)
			{
				int before = text.Length;
				Write(text, ((ViewGroup)view).GetChildAt(i), depth, row);
				if (text.Length > before) row = "";
			}
			if (isRow && text.Length == start) text.Append(' ', depth * 2).Append(row).AppendLine(view.GetType().Name);
		}

		static int IndexOf(ViewGroup parent, View child) => Enumerable.Range(0, parent.ChildCount).First(i => parent.GetChildAt(i) == child);

		static string State(View view)
		{
			switch (view)
			{
				case CompoundButton c: return (c.Checked ? " [x]" : " [ ]") + Quote(c.Text);
				case TextView t:
					var shown = (t.Text != "" ? Quote(t.Text) : t.Hint != null ? $" ({t.Hint})" : "") + Quote(t.Error, " error=");
					return shown != "" ? shown : null;
				case AbsSpinner s: return $" selected={s.SelectedItemPosition}";
				case ImageView i when i.Image is int drawable && drawable != 0: return " " + i.Resources.GetResourceEntryName(drawable);
				case AdapterView a: return $" {a.Adapter?.Count ?? 0} rows";
				case Android.Support.V7.Widget.Toolbar bar: return Quote(bar.Title);
				case CompactCalendarView calendar: return $" {calendar.CurrentDate:yyyy-MM-dd}";
				case PieChart pie: return " " + string.Join(" ", pie.Data?.DataSets.SelectMany(d => d.Values).Select(e => $"{e.Label}={e.Value}") ?? new string[0]);
				case BarChart bar: return " " + string.Join(" ", bar.Data?.DataSets.OfType<BarDataSet>().SelectMany(d => d.Values).Select(e => $"{e.X}:{e.Y}") ?? new string[0]);
				default: return null;
			}
		}

		string IdName(int id) => ids.TryGetValue(id, out var name) ? name : "-";

		static string Quote(string text, string prefix = " ") => string.IsNullOrEmpty(text) ? "" : $"{prefix}\"{text.Replace("\n", " / ")}\"";
	}
}
