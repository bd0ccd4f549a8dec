// Stands in for the support libraries' views (Android.Support V4 view/widget/content, V7 appcompat/widget, Design): view groups with the state the app reads back.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.View
{
	using View = Android.Views.View;

	/// <summary>Base of the pager adapters: the pager asks it for the page objects around the current page.</summary>
	public abstract class PagerAdapter : Java.Lang.Object
	{
		internal event Action Changed;

		public PagerAdapter() { }
		public PagerAdapter(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		public abstract int Count { get; }
		public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);
		public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;
		/// <summary>
		/// Throws .NET's NotSupportedException here, where Android's PagerAdapter throws Java's
		/// UnsupportedOperationException when this method isn't overridden.
		/// </summary>
		public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => throw new NotSupportedException();
		public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) { }
		public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object) { }
		public virtual void StartUpdate(ViewGroup container) { }
		public virtual void FinishUpdate(ViewGroup container) { }
		public void NotifyDataSetChanged() => Changed?.Invoke();
	}

	/// <summary>Holds the pages within OffscreenPageLimit of the current one; only the current page's view is visible.</summary>
	public class ViewPager : ViewGroup
	{
		PagerAdapter adapter;
		readonly Dictionary<int, Java.Lang.Object> pages = new Dictionary<int, Java.Lang.Object>();
		int current, limit = 1;
		bool queued;

		public ViewPager(Context context, IAttributeSet attrs = null) : base(context, attrs) { }

		public PagerAdapter Adapter
		{
			get => adapter;
			set
			{
				Clear();
				if (adapter != null) adapter.Changed -= Reset;
				adapter = value;
				current = 0;
				if (adapter != null) adapter.Changed += Reset;
				Populate();
			}
		}

		public int OffscreenPageLimit { get => limit; set { limit = Math.Max(1, value); Populate(); } }
		public int CurrentItem { get => current; set => SetCurrentItem(value, true); }
		internal event Action PagesChanged;
		readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener>();

		public void AddOnPageChangeListener(IOnPageChangeListener listener) => listeners.Add(listener);
		/// <summary>
		/// Both arguments are ignored in this stub; Android calls the transformer on each page as
		/// the pager scrolls.
		/// </summary>
		public void SetPageTransformer(bool reverseDrawingOrder, IPageTransformer transformer) { }

		public void SetCurrentItem(int item, bool smoothScroll)
		{
			item = Math.Max(0, Math.Min(item, (adapter?.Count ?? 1) - 1));
			if (item == current) return;
			current = item;
			Populate();
			// OnPageSelected is the only listener method this stub calls, and smoothScroll is
			// ignored; Android also reports scrolling through OnPageScrolled and
			// OnPageScrollStateChanged.
			foreach (var l in listeners.ToList()) l.OnPageSelected(item);
		}

		void Clear()
		{
			if (adapter == null || pages.Count == 0) return;
			adapter.StartUpdate(this);
			foreach (var p in pages) adapter.DestroyItem(this, p.Key, p.Value);
			pages.Clear();
			adapter.FinishUpdate(this);
		}

		void Reset() { Clear(); Populate(); }

		/// <summary>Like a layout pass, runs on the main thread after the change.</summary>
		void Populate()
		{
			if (queued || adapter == null) return;
			queued = true;
			Post(() =>
			{
				queued = false;
				if (adapter == null) return;
				current = Math.Max(0, Math.Min(current, adapter.Count - 1));
				adapter.StartUpdate(this);
				foreach (var p in pages.Where(p => Math.Abs(p.Key - current) > limit || p.Key >= adapter.Count).ToList())
				{
					adapter.DestroyItem(this, p.Key, p.Value);
					pages.Remove(p.Key);
				}
				for (int i = Math.Max(0, current - limit); i < Math.Min(adapter.Count, current + limit + 1); i++)
					if (!pages.ContainsKey(i)) pages[i] = adapter.InstantiateItem(this, i);
				if (pages.TryGetValue(current, out var primary)) adapter.SetPrimaryItem(this, current, primary);
				adapter.FinishUpdate(this);
				foreach (var child in Children)
					child.Visibility = primary != null && adapter.IsViewFromObject(child, primary) ? ViewStates.Visible : ViewStates.Gone;
				PagesChanged?.Invoke();
			});
		}

		public interface IOnPageChangeListener : IJavaObject
		{
			void OnPageScrollStateChanged(int state);
			void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
			void OnPageSelected(int position);
		}

		public interface IPageTransformer : IJavaObject { void TransformPage(View page, float position); }
	}

	public static class MenuItemCompat
	{
		public static IMenuItem SetOnActionExpandListener(IMenuItem item, IOnActionExpandListener listener)
		{
			((MenuItem)item).ExpandListener = listener;
			return item;
		}

		public interface IOnActionExpandListener : IJavaObject
		{
			bool OnMenuItemActionCollapse(IMenuItem item);
			bool OnMenuItemActionExpand(IMenuItem item);
		}
	}
}

namespace Android.Support.V4.Widget
{
	public class DrawerLayout : ViewGroup
	{
		public DrawerLayout(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
	}

	public class NestedScrollView : FrameLayout
	{
		public NestedScrollView(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
		/// <summary>
		/// Does nothing in this stub; Android scrolls the view to the given position.
		/// </summary>
		public void SmoothScrollTo(int x, int y) { }
	}
}

namespace Android.Support.V4.Content
{
	public static class FileProvider
	{
		/// <summary>
		/// The whole escaped absolute path goes after the authority, unlike Android's FileProvider,
		/// which maps the file through its configured path roots and throws
		/// IllegalArgumentException for a file outside them.
		/// </summary>
		public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) =>
			new Android.Net.Uri("content://" + authority + "/" + Uri.EscapeDataString(file.AbsolutePath));
	}
}

namespace Android.Support.V7.App
{
	public class AppCompatActivity : Android.Support.V4.App.FragmentActivity
	{
		public ActionBar SupportActionBar { get; private set; }
		public void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar) => SupportActionBar = toolbar == null ? null : new ActionBar(toolbar);
	}

	/// <summary>The action bar shown by a toolbar: its title is the toolbar's.</summary>
	public class ActionBar : Java.Lang.Object
	{
		readonly Android.Support.V7.Widget.Toolbar toolbar;
		internal ActionBar(Android.Support.V7.Widget.Toolbar toolbar) { this.toolbar = toolbar; }

		public string Title { get => toolbar.Title; set => toolbar.Title = value; }
		/// <summary>
		/// Ignored here; Android shows or hides the up arrow in the action bar.
		/// </summary>
		public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) { }
	}

	public class ActionBarDrawerToggle : Java.Lang.Object
	{
		public bool DrawerIndicatorEnabled { get; set; } = true;
	}
}

namespace Android.Support.V7.Widget
{
	public class Toolbar : ViewGroup
	{
		public Toolbar(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
		public string Title { get; set; }
	}

	/// <summary>A search field: its text box has the app's id search_src_text.</summary>
	public class SearchView : LinearLayout
	{
		public SearchView(Context context, IAttributeSet attrs = null) : base(context, attrs)
		{
			AddView(new EditText(context) { Id = Android.Content.Res.ResourceTable.Id("id", "search_src_text") });
		}

		public void SetSearchableInfo(SearchableInfo searchable) { }
	}

	public class GridLayout : ViewGroup
	{
		public GridLayout(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
	}

	public class AppCompatSpinner : Spinner
	{
		public AppCompatSpinner(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
	}

	public class RecyclerView : ViewGroup
	{
		public RecyclerView(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
		public RecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs) { }
		public RecyclerView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
	}
}

namespace Android.Support.V7.Widget.Helper { /// <summary>Placeholder: the app imports this namespace only.</summary>
	public static class NamespacePlaceholder { } }

namespace Android.Preferences { /// <summary>Placeholder: the app imports this namespace only.</summary>
	public static class NamespacePlaceholder { } }

namespace Android.Support.Design.Widget
{
	public class CoordinatorLayout : ViewGroup
	{
		public CoordinatorLayout(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
	}

	public class AppBarLayout : LinearLayout
	{
		public AppBarLayout(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
	}

	public class FloatingActionButton : ImageButton
	{
		public FloatingActionButton(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
	}

	/// <summary>One tab (a text view) per page of the pager; tapping a tab shows its page.</summary>
	public class TabLayout : LinearLayout
	{
		Android.Support.V4.View.ViewPager pager;

		public TabLayout(Context context, IAttributeSet attrs = null) : base(context, attrs) { }

		public int SelectedTabPosition => pager?.CurrentItem ?? -1;

		public void SetupWithViewPager(Android.Support.V4.View.ViewPager viewPager)
		{
			pager = viewPager;
			pager.PagesChanged += () =>
			{
				RemoveAllViews();
				for (int i = 0; i < (pager.Adapter?.Count ?? 0); i++)
				{
					int position = i;
					var tab = new TextView(Context) { Text = pager.Adapter.GetPageTitleFormatted(i)?.ToString() };
					tab.Click += (s, e) => pager.CurrentItem = position;
					AddView(tab);
				}
			};
		}
	}

	public class CollapsingToolbarLayout : FrameLayout
	{
		public CollapsingToolbarLayout(Context context, IAttributeSet attrs = null) : base(context, attrs) { }

		public bool TitleEnabled { get; set; }
		public string Title { get; set; }
		public int ExpandedTitleGravity { get; set; }
		public int CollapsedTitleGravity { get; set; }
		public void SetCollapsedTitleTextColor(Color color) { }
		public void SetCollapsedTitleTextAppearance(int resId) { }
	}

	public class TextInputEditText : EditText
	{
		public TextInputEditText(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
	}

	public class TextInputLayout : LinearLayout
	{
		public TextInputLayout(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
		/// <summary>
		/// Only stored in this stub; Android's TextInputLayout shows the text under the field and
		/// turns ErrorEnabled on when a non-empty error is set.
		/// </summary>
		public string Error { get; set; }
		public bool ErrorEnabled { get; set; }
	}
}
