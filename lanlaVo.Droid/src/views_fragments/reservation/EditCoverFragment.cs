/*
 * Shows a single editable value whose view model is built through NavigationHelper from a variable
 * name, an initial value, an optional image name and an optional postfix label. When the view
 * model carries an image name, the matching drawable is placed in the layout's image view.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using lanlaVo.cs.app.opt.helpers.utils;
using lanlaVo.cs.view_models.reservation;
using lanlaVo.Droid.cs.app.opt.core.fragment;

namespace lanlaVo.Droid.cs.views_fragments.reservation
{
	public class EditCoverFragment : BaseFragment<EditCoverVModel>
	{
		protected override int LayoutId => Resource.Layout.fragment_edit_cover;

		public static EditCoverFragment NewInstance(string var_name, int init_value, string img = null, string postfix_label = null)
		{
			var fragment = new EditCoverFragment();
			// The anonymous object carries the four factory arguments under their parameter names,
			// which is how NavigationHelper receives them for the new view model.
			var view_model = (EditCoverVModel)NavigationHelper.MakeViewModel(typeof(EditCoverVModel), new { var_name, init_value, img, postfix_label });
			fragment.ViewModel = view_model;
			fragment.DataContext = view_model;

			return fragment;
		}

		private ImageView img = null;

		/// <summary>
		/// Private, so instances come only from NewInstance, which attaches the view model.
		/// </summary>
		private EditCoverFragment()
		{
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = base.OnCreateView(inflater, container, savedInstanceState);

			img = view.FindViewById<ImageView>(Resource.Id.img);
			if (!string.IsNullOrEmpty(ViewModel.ImgName))
			{
				// GetIdentifier returns 0 when no drawable has this name, so the check below
				// leaves the image view with its layout default.
				int res_id = Resources.GetIdentifier(ViewModel.ImgName, "drawable", Context.PackageName);
				if (res_id > 0)
				{
					var drawable = Resources.GetDrawable(res_id);
					img.SetImageDrawable(drawable);
				}
			}

			return view;
		}

		public override void OnStart()
		{
			base.OnStart();
		}

		public override void OnViewModelSet()
		{
			base.OnViewModelSet();
		}
	}
}
