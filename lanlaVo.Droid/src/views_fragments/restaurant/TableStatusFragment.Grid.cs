/*
 * Grid of table statuses bound to a TableStatusVModel. Loading starts when the view is created and
 * runs again on each later start once a first load has completed. The model's events toggle a
 * loading indicator, and after a successful load the fragment finds the selected table by Id and
 * sends its position back to the model. Item-selected events from the model mark that grid cell as
 * checked. The grid uses an adapter that sizes each cell's height from a screen dimension divided
 * by the column count, less twice the item margin.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Util;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using lanlaVo.cs.app.opt.helpers;
using lanlaVo.cs.view_holders.restaurant;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.Droid.cs.app.opt.core.fragment;

namespace lanlaVo.Droid.cs.views_fragments.restaurant
{
	public class TableStatusFragment : BaseFragment
	{
		protected TbStatusGridView listview;

		protected ViewGroup loading_wrapper;

		protected ViewGroup container;

		protected override int LayoutId => Resource.Layout.fragment_table_status;

		/// <summary>
		/// Casts the base ViewModel, so it throws if a different model type was attached.
		/// </summary>
		public TableStatusVModel VM => (TableStatusVModel)ViewModel;

		/// <summary>
		/// Stays false until the first LoadCompleteHandler, so OnStart does not repeat the load
		/// that OnCreateView has just started.
		/// </summary>
		protected bool Loaded { get; set; } = false;

		protected TableStatusFragment()
		{
		}

		public static TableStatusFragment NewInstance(TableStatusVModel view_model)
		{
			var fragment = new TableStatusFragment();
			fragment.ViewModel = view_model;
			fragment.DataContext = view_model;
			Bundle arguments = new Bundle();
			fragment.Arguments = arguments;

			return fragment;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// The base class inflates the layout into mView, and its return value is not used.
			base.OnCreateView(inflater, container, savedInstanceState);
			this.container = container;

			listview = mView.FindViewById<TbStatusGridView>(Resource.Id.listview);
			loading_wrapper = mView.FindViewById<ViewGroup>(Resource.Id.loading_wrapper);

			// Each view creation starts a load, including when the view is recreated after a
			// configuration change.
			VM.Load();

			return mView;
		}

		public override void OnStart()
		{
			base.OnStart();
			if (Loaded)
			{
				VM.Load();
			}
		}

		public override void OnViewModelSet()
		{
			base.OnViewModelSet();

			// Handlers are attached here, so the model must be set before loading or selection
			// events are raised.
			VM.LoadStartHandler += LoadStartHandler;
			VM.LoadCompleteHandler += LoadCompleteHandler;
			VM.SuccessHandler += ProcessData;
			VM.SelectionChangedAction = SelectionChangedAction;
			VM.ItemSelectedEvts += delegate (object sender, TableStatusItemSelectedEvt evt)
			{
				// Moves the grid's checked cell to the position the model reports.
				listview.SetItemChecked(evt.Position, true);
			};
		}

		public void LoadStartHandler(object sender, TbStatusLoadStartEvt evt)
		{
			// The null check covers events that arrive before the view exists.
			if (loading_wrapper != null) loading_wrapper.Visibility = ViewStates.Visible;
		}

		public void LoadCompleteHandler(object sender, TbStatusLoadCompletedEvt evt)
		{
			Loaded = true;
			if (loading_wrapper != null) loading_wrapper.Visibility = ViewStates.Gone;
		}

		/// <summary>
		/// Searches the tables in order for one whose Item.Id equals the selected table's Id. For
		/// example, with ids 4, 7 and 9 and selected id 7, the position is 1. When there is no
		/// selection or no match, the position stays -1 and the model is not told anything.
		/// </summary>
		public void ProcessData(object sender, TbStatusLoadSuccessEvt evt)
		{
			int selected_pos = -1;
			if (VM.SelectedTable != null)
			{
				int pos = 0;
				foreach (AbTableItemViewHolder table in VM.Tables)
				{
					if (table.Item.Id == VM.SelectedTable.Item.Id)
					{
						selected_pos = pos;
						break;
					}
					pos++;
				}
			}

			if (selected_pos >= 0)
			{
				VM.SetSelectedItemPosition(selected_pos);
			}
		}

		public override void OnConfigurationChanged(Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);
			// The column count comes from a resource that can differ by configuration, for example
			// after a rotation.
			listview.NumColumns = Context.Resources.GetInteger(Resource.Integer.table_status_columns);
		}

		public void SelectionChangedAction(int pos, AbTableItemViewHolder view_holder)
		{
		}

		public void Load()
		{
			// Does nothing when no view model is attached.
			VM?.Load();
		}
	}

	public class TbStatusGridView : MvxGridView
	{
		/// <summary>
		/// Every grid built from layout XML uses TbStatusAdapter for its cells.
		/// </summary>
		public TbStatusGridView(Context context, IAttributeSet attrs) : base(context, attrs, new TbStatusAdapter(context))
		{
		}
	}

	public class TbStatusAdapter : MvxAdapter
	{
		public TbStatusAdapter(Context context) : base(context)
		{
		}

		public TbStatusAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
		{
		}

		protected override View GetBindableView(View convertView, object source, ViewGroup parent, int templateId)
		{
			var view = base.GetBindableView(convertView, source, parent, templateId);

			var item_view = view.FindViewById<View>(Resource.Id.table_item_wrapper);
			if (item_view != null)
			{
				// dimension[0] comes from the shared AbstractCommonActions service.
				int[] dimension = Mvx.Resolve<AbstractCommonActions>().GetDimension();
				int columns = Context.Resources.GetInteger(Resource.Integer.table_status_columns);
				var layout_params = item_view.LayoutParameters;

				// Example: with dimension[0] = 1080 and 4 columns, the height is 270. With an 8 px
				// item margin, it becomes 270 − 16 = 254.
				int height = (int)Math.Floor((double)dimension[0] / columns);
				// ApplyDimension with the Px unit returns the pixel size unchanged, so the margin
				// is the resource value doubled, once for each side.
				int margin = (int)TypedValue.ApplyDimension(ComplexUnitType.Px, Context.Resources.GetDimensionPixelSize(Resource.Dimen.table_item_margin), Context.Resources.DisplayMetrics) * 2;
				height -= margin;

				// The height is written only when it differs, so recycled views that are already
				// sized are left alone.
				if (height != layout_params.Height)
				{
					layout_params.Height = height;
				}
			}

			return view;
		}
	}
}
