/*
 * Dialog fragment that inflates the options list layout with MvvmCross bindings against an
 * AbstractOptionsListVModel and caps the height of its panel. NewInstance sets the view model as
 * both ViewModel and DataContext, so the layout's bindings resolve against it. OnCreateView aims
 * for 500 dp converted to pixels. When the screen is shorter than that, it uses the screen height
 * minus a top and bottom margin instead.
 */
namespace lanlaVo.Droid.cs.app.opt.ui.list
{
    using Android.OS;
    using Android.Support.V4.App;
    using Android.Util;
    using Android.Views;
    using FragmentManager = Android.Support.V4.App.FragmentManager;

    using MvvmCross.Platform;
    using MvvmCross.Droid.Support.V4;
    using MvvmCross.Droid.Support.V7.RecyclerView;
    using MvvmCross.Binding.BindingContext;
    using MvvmCross.Binding.Droid.BindingContext;

    using lanlaVo.cs.app.opt.ui.list;
    using lanlaVo.cs.app.opt.helpers;

    public class OptionsListDialogFragment : MvxDialogFragment<AbstractOptionsListVModel>
    {
        protected View mView;

        public OptionsListDialogFragment() : base() { }

        public static OptionsListDialogFragment NewInstance(AbstractOptionsListVModel view_model)
        {
            var dialog_frag = new OptionsListDialogFragment();

            dialog_frag.ViewModel = view_model;

            dialog_frag.DataContext = view_model;

            return dialog_frag;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            // Important: configure the dialog here.
            base.OnCreate(savedInstanceState);

            // Back presses and outside touches do not dismiss the dialog, so the view model's
            // Close is the way it gets closed.
            this.Cancelable = false;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Android requires window features to be requested before content is added, so this
            // comes ahead of inflation.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

            base.OnCreateView(inflater, container, savedInstanceState);

            mView = this.BindingInflate(Resource.Layout.layout_options_list_dialog, container, false);

            OPTRecyclerView recyclerView = mView.FindViewById<OPTRecyclerView>(Resource.Id.options_recycler_view);

            // Applying the Px unit leaves the value unchanged, so margin is the small margin
            // dimension in pixels, truncated to an int.
            int margin = (int)TypedValue.ApplyDimension(ComplexUnitType.Px, Resources.GetDimension(Resource.Dimension.dp_margin_small), Resources.DisplayMetrics);
            int height = 500;

            height = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, height, Resources.DisplayMetrics);

            // The second element of the returned array is used as the screen height in pixels.
            var screen_size = Mvx.Resolve<AbstractCommonActions>().GetDimension();

            // Example: at density 2, 500 dp is 1000 px; with a screen height of 900 and a margin
            // of 8, the height becomes 900 - 16 = 884.
            if(screen_size[1] < height)
            {
                height = screen_size[1] - margin * 2;// * 2 to add margin to the top n bottom
            }

            var panel = mView.FindViewById<Android.Widget.LinearLayout>(Resource.Id.panel);

            // The height is only applied when the layout contains the panel.
            if(panel != null)
                mView.FindViewById<Android.Widget.LinearLayout>(Resource.Id.panel).LayoutParameters.Height = height;

            return mView;
        }

    }
}
