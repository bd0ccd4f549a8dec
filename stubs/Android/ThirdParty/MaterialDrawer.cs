// Stands in for the Mikepenz material drawer binding (Com.Mikepenz.Materialdrawer): a side menu that keeps its items and raises their clicks.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Views;
using Com.Mikepenz.Materialdrawer.Model;
using Com.Mikepenz.Materialdrawer.Model.Interfaces;

namespace Com.Mikepenz.Materialdrawer
{
	public class Drawer : Java.Lang.Object
	{
		static readonly ConditionalWeakTable<Activity, Drawer> drawers = new ConditionalWeakTable<Activity, Drawer>();

		readonly IOnDrawerItemClickListener itemClickListener;
		readonly IOnDrawerNavigationListener navigationListener;

		internal Drawer(DrawerBuilder b)
		{
			DrawerItems = b.Items.ToList();
			StickyHeader = b.Header;
			CurrentSelection = b.Selected;
			itemClickListener = b.ItemClickListener;
			navigationListener = b.NavigationListener;
			if (b.Toggle) ActionBarDrawerToggle = new ActionBarDrawerToggle();
			if (b.Activity != null) drawers.AddOrUpdate(b.Activity, this);
		}

		/// <summary>The drawer last built for an activity (null when it has none).</summary>
		public static Drawer Of(Activity activity) => activity != null && drawers.TryGetValue(activity, out var d) ? d : null;

		public IList<IDrawerItem> DrawerItems { get; }
		public View StickyHeader { get; }
		public long CurrentSelection { get; private set; }
		public ActionBarDrawerToggle ActionBarDrawerToggle { get; }
		public bool IsDrawerOpen { get; private set; }

		public void OpenDrawer() => IsDrawerOpen = true;
		public void CloseDrawer() => IsDrawerOpen = false;

		/// <summary>Selects the item with this identifier; with fireOnClick the click listener hears it, and the drawer closes unless the listener consumed it.</summary>
		public void SetSelection(long identifier, bool fireOnClick = true)
		{
			var item = DrawerItems.FirstOrDefault(i => i.Identifier == identifier && i is PrimaryDrawerItem);
			if (item == null) return;
			CurrentSelection = identifier;
			// The listener gets null for the view, where the library passes the view of the
			// selected item.
			if (fireOnClick && itemClickListener?.OnItemClick(null, DrawerItems.IndexOf(item), item) == true) return;
			CloseDrawer();
		}

		/// <summary>A tap on the toolbar's navigation icon: the listener hears it while the drawer indicator is off, otherwise the drawer opens or closes.</summary>
		public void ClickNavigation(View view = null)
		{
			if (ActionBarDrawerToggle?.DrawerIndicatorEnabled == false && navigationListener?.OnNavigationClickListener(view) == true) return;
			IsDrawerOpen = !IsDrawerOpen;
		}

		public interface IOnDrawerItemClickListener : IJavaObject
		{
			bool OnItemClick(View view, int position, IDrawerItem drawerItem);
		}

		public interface IOnDrawerNavigationListener : IJavaObject
		{
			bool OnNavigationClickListener(View clickedView);
		}
	}

	public class DrawerBuilder : Java.Lang.Object
	{
		internal IList<IDrawerItem> Items = new List<IDrawerItem>();
		internal View Header;
		internal Activity Activity;
		internal bool Toggle;
		internal long Selected = -1;
		internal Drawer.IOnDrawerItemClickListener ItemClickListener;
		internal Drawer.IOnDrawerNavigationListener NavigationListener;

		public DrawerBuilder WithDrawerItems(IList<IDrawerItem> items) { Items = items; return this; }
		public DrawerBuilder WithStickyHeader(View header) { Header = header; return this; }
		/// <summary>
		/// This method, WithActionBarDrawerToggleAnimated and WithDrawerLayout all ignore their
		/// argument. The library ties the drawer to the toolbar, animates the toggle icon and uses
		/// the given layout.
		/// </summary>
		public DrawerBuilder WithToolbar(Android.Support.V7.Widget.Toolbar toolbar) => this;
		public DrawerBuilder WithActivity(Activity activity) { Activity = activity; return this; }
		public DrawerBuilder WithActionBarDrawerToggle(bool toggle) { Toggle = toggle; return this; }
		public DrawerBuilder WithActionBarDrawerToggleAnimated(bool animated) => this;
		public DrawerBuilder WithSelectedItem(long identifier) { Selected = identifier; return this; }
		public DrawerBuilder WithDrawerLayout(int layoutRes) => this;
		public DrawerBuilder WithOnDrawerItemClickListener(Drawer.IOnDrawerItemClickListener listener) { ItemClickListener = listener; return this; }
		public DrawerBuilder WithOnDrawerNavigationListener(Drawer.IOnDrawerNavigationListener listener) { NavigationListener = listener; return this; }

		public Drawer Build() => new Drawer(this);
	}
}

namespace Com.Mikepenz.Materialdrawer.Model.Interfaces
{
	public interface IDrawerItem : IJavaObject
	{
		long Identifier { get; }
	}
}

namespace Com.Mikepenz.Materialdrawer.Model
{
	public class DividerDrawerItem : Java.Lang.Object, IDrawerItem
	{
		public long Identifier => -1;
	}

	/// <summary>A selectable item with a name and an icon.</summary>
	public class PrimaryDrawerItem : Java.Lang.Object, IDrawerItem
	{
		public long Identifier { get; private set; } = -1;
		public string Name { get; private set; }
		public int Icon { get; private set; }

		public PrimaryDrawerItem WithIdentifier(long identifier) { Identifier = identifier; return this; }
		public PrimaryDrawerItem WithName(string name) { Name = name; return this; }
		public PrimaryDrawerItem WithIcon(int iconRes) { Icon = iconRes; return this; }
	}
}

namespace MaterialDrawer { /// <summary>Placeholder: the app imports this namespace only.</summary>
	public static class NamespacePlaceholder { } }
