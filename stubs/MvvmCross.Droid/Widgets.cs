// Stands in for MvvmCross.Binding.Droid.Views and the support-library Mvx widgets: adapters whose rows are item templates bound to their items, and the bindable lists.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Plugins.DownloadCache;

namespace MvvmCross.Binding.Droid.Views
{
	public interface IMvxAdapter : ISpinnerAdapter
	{
		IEnumerable ItemsSource { get; set; }
		int ItemTemplateId { get; set; }
		int DropDownItemTemplateId { get; set; }
		object GetRawItem(int position);
		int GetPosition(object item);
	}

	public interface IMvxLayoutInflaterHolder
	{
		LayoutInflater LayoutInflater { get; }
	}

	public interface IMvxListItemView
	{
		int TemplateId { get; }
		View Content { get; }
		object DataContext { get; set; }
	}

	// One row per item: the item template bound to the item; the rows are rebuilt when the items change.
	public class MvxAdapter : BaseAdapter, IMvxAdapter
	{
		readonly List<MvxListItemView> _rows = new List<MvxListItemView>();
		IEnumerable _itemsSource;

		public MvxAdapter(Context context) : this(context, new MvxAndroidBindingContext(() => context)) { }

		public MvxAdapter(Context context, IMvxAndroidBindingContext bindingContext)
		{
			Context = context;
			BindingContext = bindingContext;
		}

		protected MvxAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public Context Context { get; }
		public IMvxAndroidBindingContext BindingContext { get; }
		public int ItemTemplateId { get; set; }
		public int DropDownItemTemplateId { get; set; }
		internal event Action Changed;

		public IEnumerable ItemsSource
		{
			get => _itemsSource;
			set
			{
				if (_itemsSource is INotifyCollectionChanged old) old.CollectionChanged -= OnCollectionChanged;
				_itemsSource = value;
				if (value is INotifyCollectionChanged changing) changing.CollectionChanged += OnCollectionChanged;
				OnCollectionChanged(this, null);
			}
		}

		// The rows shown are rebuilt: the old ones stop following their items.
		void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => MvxMainThread.Run(() =>
		{
			foreach (var row in _rows) row.ClearBindings();
			_rows.Clear();
			NotifyDataSetChanged();
			Changed?.Invoke();
		});

		IList Items => _itemsSource as IList ?? _itemsSource?.Cast<object>().ToList() ?? new List<object>();

		public override int Count => Items.Count;
		public virtual object GetRawItem(int position) => position >= 0 && position < Items.Count ? Items[position] : null;
		public int GetPosition(object item) => Items.IndexOf(item);
		// Items are .NET objects, read with GetRawItem.
		public override Java.Lang.Object GetItem(int position) => null;
		public override long GetItemId(int position) => position;

		public override View GetView(int position, View convertView, ViewGroup parent)
			=> GetBindableView(convertView, GetRawItem(position), parent, ItemTemplateId);

		public override View GetDropDownView(int position, View convertView, ViewGroup parent)
			=> GetBindableView(convertView, GetRawItem(position), parent, DropDownItemTemplateId == 0 ? ItemTemplateId : DropDownItemTemplateId);

		protected virtual View GetBindableView(View convertView, object source, ViewGroup parent, int templateId)
		{
			if (convertView is IMvxListItemView row && row.TemplateId == templateId)
			{
				row.DataContext = source;
				return convertView;
			}
			var view = CreateBindableView(source, parent, templateId);
			if (view is MvxListItemView created) _rows.Add(created);
			return (View)view;
		}

		protected virtual IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
			=> new MvxListItemView(Context, BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
	}

	// A row: the template inflated with its bindings against the row's item.
	public class MvxListItemView : FrameLayout, IMvxListItemView
	{
		readonly MvxAndroidBindingContext _binding;

		public MvxListItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(context)
		{
			TemplateId = templateId;
			_binding = new MvxAndroidBindingContext(() => context, dataContext);
			Content = _binding.BindingInflate(templateId == 0 ? Android.Resource.Layout.SimpleListItem1 : templateId, this, false);
			AddView(Content);
			ShowText();
		}

		public int TemplateId { get; }
		public View Content { get; }

		public object DataContext
		{
			get => _binding.DataContext;
			set
			{
				_binding.DataContext = value;
				ShowText();
			}
		}

		internal void ClearBindings() => _binding.ClearAllBindings();

		// A template of Android's own (one text view, nothing bound) shows the item's text.
		void ShowText()
		{
			if (Content is TextView text && text.Id == Android.Resource.Id.Text1) text.Text = DataContext?.ToString();
		}
	}

	// Expanded groups, each followed by its children: group rows from the group template, child rows from the item template.
	public class MvxExpandableListAdapter : MvxAdapter
	{
		public MvxExpandableListAdapter(Context context) : base(context) { }
		public MvxExpandableListAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext) { }
		protected MvxExpandableListAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public int GroupTemplateId { get; set; }

		public virtual int GetChildrenCount(int groupPosition) => (base.GetRawItem(groupPosition) as IEnumerable)?.Cast<object>().Count() ?? 0;
		public virtual object GetRawItem(int groupPosition, int position) => (base.GetRawItem(groupPosition) as IEnumerable)?.Cast<object>().ElementAtOrDefault(position);

		/// <summary>
		/// Groups cannot be collapsed here: every group row is followed by all of its children, so
		/// Count is the number of groups plus all their children. For example, two groups with 3
		/// and 0 children give (1+3)+(1+0) = 5, and position 4 lands on the second group's row.
		/// MvvmCross's adapter is an expandable list adapter that keeps separate group and child
		/// counts.
		/// </summary>
		public override int Count => Enumerable.Range(0, base.Count).Sum(group => 1 + GetChildrenCount(group));

		public override object GetRawItem(int position)
		{
			var (group, child) = Locate(position);
			return child < 0 ? base.GetRawItem(group) : GetRawItem(group, child);
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
			=> GetBindableView(convertView, GetRawItem(position), parent, Locate(position).Child < 0 ? GroupTemplateId : ItemTemplateId);

		(int Group, int Child) Locate(int position)
		{
			for (int group = 0; group < base.Count; group++)
			{
				if (position == 0) return (group, -1);
				int children = GetChildrenCount(group);
				if (position <= children) return (group, position - 1);
				position -= children + 1;
			}
			return (-1, -1);
		}
	}

	static class MvxItemTemplates
	{
		// The adapter with the item templates the layout names (local:MvxItemTemplate="@layout/x" and the like), else those it had.
		internal static T WithTemplates<T>(this T adapter, Context context, IAttributeSet attrs) where T : IMvxAdapter
		{
			adapter.ItemTemplateId = Template(context, attrs, "MvxItemTemplate", adapter.ItemTemplateId);
			adapter.DropDownItemTemplateId = Template(context, attrs, "MvxDropDownItemTemplate", adapter.DropDownItemTemplateId);
			if (adapter is MvxExpandableListAdapter expandable)
				expandable.GroupTemplateId = Template(context, attrs, "MvxGroupItemTemplate", expandable.GroupTemplateId);
			return adapter;
		}

		static int Template(Context context, IAttributeSet attrs, string name, int fallback)
			=> attrs?.GetAttributeValue(null, name) is string value ? context.Resources.GetIdentifier(value.Split('/').Last(), "layout", context.PackageName) : fallback;
	}

	public class MvxListView : ListView
	{
		public MvxListView(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapter(context)) { }
		public MvxListView(Context context, IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs) { Adapter = adapter.WithTemplates(context, attrs); }
	}

	public class MvxGridView : GridView
	{
		public MvxGridView(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapter(context)) { }
		public MvxGridView(Context context, IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs) { Adapter = adapter.WithTemplates(context, attrs); }
	}

	public class MvxSpinner : Spinner
	{
		public MvxSpinner(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapter(context)) { }
		public MvxSpinner(Context context, IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs) { Adapter = adapter.WithTemplates(context, attrs); }
	}

	public class MvxExpandableListView : ExpandableListView
	{
		public MvxExpandableListView(Context context, IAttributeSet attrs) : this(context, attrs, new MvxExpandableListAdapter(context)) { }
		public MvxExpandableListView(Context context, IAttributeSet attrs, MvxExpandableListAdapter adapter) : base(context, attrs) { Adapter = adapter.WithTemplates(context, attrs); }
		protected MvxExpandableListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	public class MvxRadioGroup : RadioGroup
	{
		/// <summary>
		/// This is only a plain RadioGroup. MvvmCross's MvxRadioGroup also fills itself with
		/// buttons from an ItemsSource through an item template, and this stub has no ItemsSource.
		/// </summary>
		public MvxRadioGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public class MvxImageView : ImageView
	{
		string _imageUrl;

		public MvxImageView(Context context) : base(context) { }
		public MvxImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public MvxImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
		public MvxImageView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
		protected MvxImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		// "res:name" shows the drawable of that name; another URL the image the image cache fetches for it.
		public string ImageUrl
		{
			get => _imageUrl;
			set
			{
				_imageUrl = value;
				if (value == null) SetImageDrawable(null);
				else if (value.StartsWith("res:")) SetImageResource(Resources.GetIdentifier(value.Substring(4), "drawable", Context.PackageName));
				else Mvx.Resolve<IMvxImageCache<Bitmap>>().RequestImage(value).ContinueWith(image =>
				{
					if (image.Status == TaskStatus.RanToCompletion) MvxMainThread.Run(() => { if (_imageUrl == value) SetImageBitmap(image.Result); });
				});
			}
		}
	}
}

namespace MvvmCross.Droid.Support.V7.AppCompat.Widget { /// <summary>Placeholder: the app imports this namespace only.</summary>
	public static class NamespacePlaceholder { } }

namespace MvvmCross.Droid.Support.V7.RecyclerView
{
	public interface IMvxRecyclerAdapter : IMvxAdapter
	{
	}

	public class MvxRecyclerAdapter : MvxAdapter, IMvxRecyclerAdapter
	{
		public MvxRecyclerAdapter(Context context) : base(context) { }
	}

	// A row per item (the item template bound to it); tapping a row runs ItemClick with its item.
	public class MvxRecyclerView : Android.Support.V7.Widget.RecyclerView
	{
		public MvxRecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public MvxRecyclerView(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
		public MvxRecyclerView(Context context, IAttributeSet attrs, int defStyle) : this(context, attrs, defStyle, new MvxRecyclerAdapter(context)) { }

		public MvxRecyclerView(Context context, IAttributeSet attrs, int defStyle, IMvxRecyclerAdapter adapter) : base(context, attrs, defStyle)
		{
			Adapter = adapter.WithTemplates(context, attrs);
			// The rows are not recycled or laid out by a layout manager. On every change of the
			// items, ShowRows removes all child views and adds one row per item, all at once.
			// MvvmCross's MvxRecyclerAdapter is a RecyclerView adapter that binds rows through
			// view holders as they scroll into view. Here, Adapter is a separate property and is
			// never set as the RecyclerView's own adapter.
			if (adapter is MvxAdapter changing) changing.Changed += ShowRows;
		}

		public IMvxRecyclerAdapter Adapter { get; }
		public ICommand ItemClick { get; set; }

		public IEnumerable ItemsSource
		{
			get => Adapter?.ItemsSource;
			set => Adapter.ItemsSource = value;
		}

		void ShowRows()
		{
			RemoveAllViews();
			for (int i = 0; i < Adapter.Count; i++)
			{
				var row = Adapter.GetView(i, null, this);
				var item = Adapter.GetRawItem(i);
				row.Click += (s, e) => MvxFullBinding.Execute(ItemClick, item);
				AddView(row);
			}
		}
	}
}
