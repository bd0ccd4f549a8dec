// Stands in for the Android.Widget adapter views and adapters (Mono.Android): lists, grids and spinners hold a row view per adapter item.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public interface IListAdapter : IJavaObject
	{
		int Count { get; }
		Java.Lang.Object GetItem(int position);
		long GetItemId(int position);
		View GetView(int position, View convertView, ViewGroup parent);
	}

	public interface ISpinnerAdapter : IListAdapter
	{
		View GetDropDownView(int position, View convertView, ViewGroup parent);
	}

	public interface IFilterable : IJavaObject
	{
		Filter Filter { get; }
	}

	public enum ScrollState { Idle = 0, TouchScroll = 1, Fling = 2 }

	/// <summary>Shows one child per adapter item (a spinner: the selected one), rebuilt when the adapter's data changes.</summary>
	public class AdapterView : ViewGroup
	{
		IListAdapter adapter;

		public AdapterView(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
		public AdapterView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		public IListAdapter Adapter
		{
			get => adapter;
			set
			{
				(adapter as BaseAdapter)?.Observers.Remove(Refresh);
				adapter = value;
				(adapter as BaseAdapter)?.Observers.Add(Refresh);
				Refresh();
			}
		}

		public int SelectedItemPosition { get; private set; } = -1;
		public event EventHandler<ItemSelectedEventArgs> ItemSelected;
		public event EventHandler<ItemClickEventArgs> ItemClick;

		/// <summary>Selects an item; as on Android, the listeners hear of it on the main thread afterwards.</summary>
		public void SetSelection(int position)
		{
			if (position == SelectedItemPosition || adapter == null || position < 0 || position >= adapter.Count) return;
			SelectedItemPosition = position;
			if (this is AbsSpinner) Refresh();
			Looper.MainLooper.Post(() => ItemSelected?.Invoke(this, new ItemSelectedEventArgs(position)));
		}

		/// <summary>A tap on a row.</summary>
		public virtual bool PerformItemClick(View view, int position, long id)
		{
			ItemClick?.Invoke(this, new ItemClickEventArgs(view, position));
			return ItemClick != null;
		}

		internal void Refresh()
		{
			RemoveAllViews();
			if (adapter == null) return;
			int count = adapter.Count;
			if (this is AbsSpinner)
			{
				if (SelectedItemPosition >= count) SelectedItemPosition = -1;
				if (SelectedItemPosition < 0 && count > 0) { SetSelection(0); return; }
				if (SelectedItemPosition >= 0) AddView(adapter.GetView(SelectedItemPosition, null, this));
				return;
			}
			for (int i = 0; i < count; i++)
				AddView(adapter.GetView(i, null, this));
		}

		public class ItemSelectedEventArgs : EventArgs
		{
			public ItemSelectedEventArgs(int position) { Position = position; }
			public int Position { get; }
		}

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(View view, int position) { View = view; Position = position; }
			public View View { get; }
			public int Position { get; }
		}

		public interface IOnItemClickListener : IJavaObject { void OnItemClick(AdapterView parent, View view, int position, long id); }
	}

	public class AbsListView : AdapterView
	{
		public AbsListView(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
		public AbsListView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		public int CheckedItemPosition { get; private set; } = -1;
		/// <summary>
		/// The position is recorded whatever the choice mode. On Android, SetItemChecked does
		/// nothing while the list's choice mode is none.
		/// </summary>
		public void SetItemChecked(int position, bool value)
		{
			if (value) CheckedItemPosition = position;
			else if (CheckedItemPosition == position) CheckedItemPosition = -1;
		}

		public override bool PerformItemClick(View view, int position, long id)
		{
			// Every click records the checked row in this stub. Android only records it when the
			// list has a choice mode set.
			CheckedItemPosition = position;
			return base.PerformItemClick(view, position, id);
		}

		public interface IOnScrollListener : IJavaObject
		{
			void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);
			void OnScrollStateChanged(AbsListView view, [GeneratedEnum] ScrollState scrollState);
		}
	}

	public class ListView : AbsListView
	{
		public ListView(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
		public ListView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
	}

	public class ExpandableListView : ListView
	{
		public ExpandableListView(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
		public ExpandableListView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
	}

	public class GridView : AbsListView
	{
		public GridView(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
		public GridView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
		public GridView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs) { }

		public int NumColumns { get; set; } = 1;
	}

	public class AbsSpinner : AdapterView
	{
		public AbsSpinner(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
	}

	public class Spinner : AbsSpinner
	{
		public Spinner(Context context, IAttributeSet attrs = null) : base(context, attrs) { }
	}

	public abstract class BaseAdapter : Java.Lang.Object, ISpinnerAdapter
	{
		internal readonly List<Action> Observers = new List<Action>();

		public BaseAdapter() { }
		public BaseAdapter(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem(int position);
		public abstract long GetItemId(int position);
		public abstract View GetView(int position, View convertView, ViewGroup parent);
		public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);

		/// <summary>The views showing this adapter rebuild their rows.</summary>
		public void NotifyDataSetChanged() { foreach (var refresh in Observers.ToList()) refresh(); }
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		public BaseAdapter() { }
		public abstract T this[int position] { get; }
		public override Java.Lang.Object GetItem(int position) => new Android.Text.SpannedString(this[position]?.ToString());
	}

	/// <summary>Rows show each item's text in the text view of the given layout.</summary>
	public class ArrayAdapter : BaseAdapter, IFilterable
	{
		private protected readonly IList items;
		readonly int resource, textViewResourceId;

		public ArrayAdapter(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { items = new ArrayList(); }
		public ArrayAdapter(Context context, int resource, int textViewResourceId, IList items)
		{
			Context = context;
			this.resource = resource;
			this.textViewResourceId = textViewResourceId;
			this.items = items;
		}

		public Context Context { get; }
		public override int Count => items.Count;
		public override Java.Lang.Object GetItem(int position) => new Android.Text.SpannedString(items[position]?.ToString());
		public override long GetItemId(int position) => position;
		/// <summary>
		/// This stub has no filter. Android's ArrayAdapter returns a filter that matches items by
		/// the start of their text.
		/// </summary>
		public virtual Filter Filter => null;

		public void Clear() { items.Clear(); NotifyDataSetChanged(); }
		public void AddAll(ICollection collection) { foreach (var item in collection) items.Add(item); NotifyDataSetChanged(); }

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var view = convertView ?? LayoutInflater.From(Context).Inflate(resource, parent, false);
			var text = textViewResourceId == 0 ? view as TextView : view.FindViewById<TextView>(textViewResourceId);
			text.Text = items[position]?.ToString();
			return view;
		}
	}

	public class ArrayAdapter<T> : ArrayAdapter
	{
		public ArrayAdapter(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
		public ArrayAdapter(Context context, int resource, IList<T> objects) : base(context, resource, 0, new List<T>(objects)) { }
		public ArrayAdapter(Context context, int resource, int textViewResourceId, IList<T> objects) : base(context, resource, textViewResourceId, new List<T>(objects)) { }

		public new T GetItem(int position) => (T)items[position];
	}

	/// <summary>Filters run at once on the calling thread: PerformFiltering, then PublishResults.</summary>
	public abstract class Filter : Java.Lang.Object
	{
		protected abstract FilterResults PerformFiltering(Java.Lang.ICharSequence constraint);
		protected abstract void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results);

		internal void Run(string text)
		{
			var constraint = new Android.Text.SpannedString(text);
			// Android's Filter runs PerformFiltering on a background thread and calls
			// PublishResults later on the main thread. This stub does both synchronously, in
			// order.
			PublishResults(constraint, PerformFiltering(constraint));
		}

		public class FilterResults : Java.Lang.Object
		{
			public Java.Lang.Object Values { get; set; }
			public int Count { get; set; }
		}
	}
}
