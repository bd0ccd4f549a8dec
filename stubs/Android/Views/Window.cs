// Stands in for Android.Views Window, menus and the input method manager (Mono.Android): in-memory screen parts.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Widget;

namespace Android.Views
{
	[Flags] public enum WindowManagerFlags { DrawsSystemBarBackgrounds = int.MinValue }
	public enum WindowFeatures { NoTitle = 1 }
	[Flags] public enum SoftInput { StateHidden = 2, StateVisible = 4, StateAlwaysVisible = 5, AdjustResize = 16 }
	[Flags] public enum GravityFlags { Left = 3, CenterHorizontal = 1, CenterVertical = 16, Center = 17, Bottom = 80 }

	/// <summary>A screen's window: its root view holds the content (id android:id/content).</summary>
	public class Window : Java.Lang.Object
	{
		internal Window(Context context)
		{
			// In this stub the decor view itself carries the content id. On Android the content
			// frame is a descendant of the decor view.
			DecorView = new FrameLayout(context) { Id = Android.Resource.Id.Content };
		}

		public View DecorView { get; }

		public void AddFlags(WindowManagerFlags flags) { }
		public void SetStatusBarColor(Color color) { }
		/// <summary>
		/// This stub accepts every feature. Android returns whether the feature is supported.
		/// </summary>
		public bool RequestFeature(WindowFeatures feature) => true;
		public void SetBackgroundDrawable(Drawable drawable) { }
		public void SetSoftInputMode(SoftInput mode) { }
	}

	public interface IMenu : IJavaObject
	{
		IMenuItem FindItem(int id);
		int Size();
		IMenuItem GetItem(int index);
	}

	public interface IMenuItem : IJavaObject
	{
		int ItemId { get; }
		string Title { get; }
		View ActionView { get; }
		IMenuItem SetTitle(string title);
		IMenuItem SetIcon(Drawable icon);
	}

	sealed class Menu : Java.Lang.Object, IMenu
	{
		internal readonly List<MenuItem> Items = new List<MenuItem>();
		public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);
		public int Size() => Items.Count;
		public IMenuItem GetItem(int index) => Items[index];
	}

	sealed class MenuItem : Java.Lang.Object, IMenuItem
	{
		public int ItemId { get; internal set; }
		public string Title { get; private set; }
		public View ActionView { get; internal set; }
		internal Android.Support.V4.View.MenuItemCompat.IOnActionExpandListener ExpandListener;
		public IMenuItem SetTitle(string title) { Title = title; return this; }
		/// <summary>
		/// The icon is ignored in this stub; Android sets it on the item.
		/// </summary>
		public IMenuItem SetIcon(Drawable icon) => this;
	}

	public class MenuInflater : Java.Lang.Object
	{
		const string AndroidNs = "{http://schemas.android.com/apk/res/android}", AppNs = "{http://schemas.android.com/apk/res-auto}";
		readonly Context context;
		internal MenuInflater(Context context) { this.context = context; }

		/// <summary>Adds the items of Resources/menu/&lt;name&gt;.xml, with their action views.</summary>
		public void Inflate(int menuRes, IMenu menu)
		{
			foreach (var e in ResourceTable.Xml(menuRes).Descendants("item"))
			{
				string Attr(string name) => ResourceTable.Resolve((e.Attribute(AndroidNs + name) ?? e.Attribute(AppNs + name))?.Value);
				var item = new MenuItem { ItemId = ResourceTable.Id("id", Attr("id")?.Split('/').Last()) };
				item.SetTitle(Attr("title"));
				if (Attr("actionViewClass") is string cls)
					item.ActionView = (View)Activator.CreateInstance(LayoutInflater.TypeOf(cls), context, null);
				else if (Attr("actionLayout") is string layout)
					item.ActionView = LayoutInflater.From(context).Inflate(ResourceTable.Id("layout", layout.Split('/').Last()), null);
				((Menu)menu).Items.Add(item);
			}
		}
	}
}

namespace Android.Views.InputMethods
{
	public enum ShowFlags { Implicit = 1 }
	[Flags] public enum HideSoftInputFlags { None = 0 }
	public enum ImeAction { Unspecified = 0, Done = 6, Search = 3 }

	/// <summary>There is no soft keyboard: the host types into views.</summary>
	public class InputMethodManager : Java.Lang.Object
	{
		public bool ShowSoftInput(View view, ShowFlags flags) => true;
		public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => true;
	}
}
