/*
 * Text input that suggests tables by name. Suggestions appear after one typed character, and the
 * adapter is rebuilt from ITableService.GetAllTables whenever the view is attached to a window.
 * The adapter keeps the full list in BaseList, while its displayed items are replaced by each
 * filter pass. The filter matches tables whose Name starts with the typed text, ignoring case.
 * Matches are turned into Java objects to cross the Filter's background-to-UI-thread hand-off,
 * then turned back into Table objects before they are published.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Platform;
using lanlaVo.cs.services.restaurant;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.Droid.cs.app.opt.helpers;

namespace lanlaVo.Droid.cs.views_fragments.restaurant.tables
{
	public class TableAutoCompleteInput : AutoCompleteTextView
	{
		public TableAutoCompleteInput(Context context) : base(context)
		{
			Initialize();
		}

		public TableAutoCompleteInput(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
		}

		public TableAutoCompleteInput(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
			Initialize();
		}

		public TableAutoCompleteInput(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
			Initialize();
		}

		public TableAutoCompleteInput(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes, Resources.Theme popupTheme) : base(context, attrs, defStyleAttr, defStyleRes, popupTheme)
		{
			Initialize();
		}

		protected TableAutoCompleteInput(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			Initialize();
		}

		private void Initialize()
		{
			// A threshold of 1 shows suggestions as soon as one character is typed.
			Threshold = 1;
		}

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();

			// Each attach fetches the current tables and replaces the previous adapter.
			var table_service = Mvx.Resolve<ITableService>();
			Adapter = new TableAdapter(Context, Android.Resource.Layout.SimpleListItem1, Android.Resource.Id.Text1, table_service.GetAllTables());
		}
	}

	internal class TableAdapter : ArrayAdapter<Table>
	{
		/// <summary>
		/// The full, unfiltered list. SetItems changes only the displayed items, so every filter
		/// pass starts again from all tables.
		/// </summary>
		public List<Table> BaseList = new List<Table>();

		public TableAdapter(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
		{
		}

		public TableAdapter(Context context, int textViewResourceId, IList<Table> objects) : base(context, textViewResourceId, objects)
		{
			Initialize(objects);
		}

		public TableAdapter(Context context, int resource, int textViewResourceId, IList<Table> objects) : base(context, resource, textViewResourceId, objects)
		{
			Initialize(objects);
		}

		/// <summary>
		/// Each access returns a new filter bound to this adapter.
		/// </summary>
		public override Filter Filter => new TableFilter(this);

		private void Initialize(IList<Table> base_items)
		{
			BaseList.AddRange(base_items);
		}

		public void SetItems(Table[] items)
		{
			Clear();
			// The array is passed as a non-generic ICollection to the ArrayAdapter's AddAll.
			AddAll((System.Collections.ICollection)items);
			NotifyDataSetChanged();
		}
	}

	internal class TableFilter : Filter
	{
		/// <summary>
		/// Held weakly so the filter does not keep the adapter alive. If the adapter has been
		/// collected, both methods skip their work.
		/// </summary>
		private WeakReference<TableAdapter> Adapter = null;

		public TableFilter(TableAdapter adapter)
		{
			Adapter = new WeakReference<TableAdapter>(adapter);
		}

		protected override FilterResults PerformFiltering(Java.Lang.ICharSequence constraint)
		{
			var results = new FilterResults();
			var matches = new List<Table>();

			TableAdapter adapter = null;
			Adapter.TryGetTarget(out adapter);

			// A null or empty constraint, or a collected adapter, gives zero matches, so the list
			// shows nothing.
			if (adapter != null && constraint != null && constraint.Length() > 0)
			{
				// Escaping makes characters such as "." or "+" match literally. For example, "T1"
				// matches "t12" but not "AT1".
				string prefix = Regex.Escape(constraint.ToString());
				for (int i = 0, count = adapter.BaseList.Count; i < count; i++)
				{
					var table = adapter.BaseList[i];
					if (table != null && Regex.IsMatch(table.Name, "^" + prefix, RegexOptions.IgnoreCase))
					{
						matches.Add(table);
					}
				}
			}

			// FilterResults.Values must hold a Java object, so each Table is converted and the set
			// is wrapped as a Java array.
			results.Values = Java.Lang.Object.FromArray(matches.Select(t => AndroidConvert.ToJavaObject(t)).ToArray());
			results.Count = matches.Count;

			constraint?.Dispose();

			return results;
		}

		protected override void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results)
		{
			TableAdapter adapter = null;
			Adapter.TryGetTarget(out adapter);

			if (adapter != null)
			{
				// The Java array is disposed once its contents have been copied into .NET Table
				// objects.
				using (var values = results.Values)
				{
					// The Java objects are converted back to Table objects and replace the
					// displayed items.
					adapter.SetItems(values.ToArray<Java.Lang.Object>().Select(o => AndroidConvert.ToNetObject<Table>(o)).ToArray());
				}
				adapter.NotifyDataSetChanged();
			}

			// Both the constraint and the results are released here after publishing.
			constraint?.Dispose();
			results?.Dispose();
		}
	}
}
