/*
 * Shows the countries of a CountryListSelector view model in a spinner and writes the user's pick
 * back to its SelectedCounty. NewInstance hands the view model to the fragment directly, as both
 * ViewModel and DataContext. OnCreateView hooks the spinner's selection event after the base class
 * has produced the view. CountryListSpinner swaps in CountryListAdapter, which, after the base
 * adapter builds each row or drop-down row, looks up a round flag drawable named after the
 * country's Id and puts it into the row's country_flag image, if the row has one.
 */
using lanlaVo.Droid.cs.app.opt.core.fragment;
using lanlaVo.cs.app.opt.models.location;
using lanlaVo.cs.app.opt.view_models.location;
using Android.OS;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Android.Widget;


/*
     * Fragment to list all Country which can be choose to choose product delivery address
     */

namespace lanlaVo.Droid.cs.app.opt.layouts.fragments.location
{
    public class CountryListFragment : BaseFragment<CountryListSelector>
    {
        protected override int LayoutId => Resource.Layout.layout_press_item_list_country;
        private MvxSpinner spinner = null;

        /// <summary>
        /// The view model is set on the instance rather than passed through the bundle, which stays
        /// empty.
        /// </summary>
        public static CountryListFragment NewInstance(CountryListSelector selector_vmodel)
        {
            CountryListFragment fragment = new CountryListFragment();
            fragment.ViewModel = selector_vmodel;
            fragment.DataContext = selector_vmodel;

            Bundle bundle = new Bundle();
            fragment.Arguments = bundle;

            return fragment;
        }

        public CountryListFragment()
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View mView = base.OnCreateView(inflater, container, savedInstanceState);
            // The layout must have a view with id dropdown, because the handler below dereferences
            // spinner.
            spinner = mView.FindViewById<MvxSpinner>(Resource.Id.dropdown);

            spinner.ItemSelected += (sender, args) =>
            {
                // Specify the selected item
                Country selected_item = null;

                // If the selection is different from the one already selected
                if (!(args.Position < 0))
                { 
                    // A negative Position means no item. Otherwise the position indexes
                    // ViewModel.Countries, so the spinner items must follow that list's order.
                    var item = ViewModel.Countries[args.Position];
                    // Writes only when nothing is selected yet or the Id differs, so the spinner
                    // re-reporting the current country leaves SelectedCounty as it is.
                    if (ViewModel.SelectedCounty == null || !ViewModel.SelectedCounty.Id.Equals(item.Id))
                    {
                        selected_item = item;
                        ViewModel.SelectedCounty = selected_item;
                    }
                }
            };


            return mView;
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
        }

    }

    #region MVX ADAPTER

    /// <summary>
    /// Registered under this Java name so that layout XML can use CountryListSpinner as a tag.
    /// </summary>
    [Android.Runtime.RegisterAttribute("CountryListSpinner")]
    public class CountryListSpinner : MvxSpinner
    {
        /// <summary>
        /// Uses Android's stock simple spinner item and drop-down layouts for the rows.
        /// </summary>
        public CountryListSpinner(Android.Content.Context context, Android.Util.IAttributeSet attrs) :
                base(context, attrs, new CountryListAdapter(context) {
                ItemTemplateId = Android.Resource.Layout.SimpleSpinnerItem,
                DropDownItemTemplateId = Android.Resource.Layout.SimpleSpinnerDropDownItem
            })
        {
        }

        /// <summary>
        /// Builds its own CountryListAdapter rather than using the adapter argument.
        /// </summary>
        public CountryListSpinner(Android.Content.Context context, Android.Util.IAttributeSet attrs, MvvmCross.Binding.Droid.Views.IMvxAdapter adapter)
                : base(context, attrs, new CountryListAdapter(context))
        {
        }
    }

    public class CountryListAdapter : MvvmCross.Binding.Droid.Views.MvxAdapter
    {
        public CountryListAdapter(Android.Content.Context context) : base(context)
        {
        }

        public CountryListAdapter(Android.Content.Context context, IMvxAndroidBindingContext bindingContext) : 
                base(context, bindingContext)
        {
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            View view = base.GetDropDownView(position, convertView, parent);

            // Runs after the base adapter has built and bound the row, so the flag is applied to
            // the view that is actually returned.
            ProcessView(view, GetRawItem(position));

            return view;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = base.GetView(position, convertView, parent);

            ProcessView(view, GetRawItem(position));

            return view;
        }

        // Widget view view_group with Id => Resource.Id.country_flag
        // Set item flag
        private void ProcessView(View view, object raw_item)
        {
            if (raw_item != null && (raw_item is Country) )
            {
                Country country = (Country)raw_item;

                // Set flag image
                ImageView flag_view = view.FindViewById<ImageView>(Resource.Id.country_flag);
                // Null when the row layout has no country_flag view, as with the stock simple
                // spinner rows, which hold only a text view.
                if (flag_view != null)
                {
                    // For example, an Id of fr gives flag_round_fr_20, which is looked up among
                    // this package's drawables.
                    string flag_name_res = "flag_round_" + country.Id + "_20";
                    int res_id = Context.Resources.GetIdentifier(flag_name_res, "drawable", Context.PackageName);

                    // GetIdentifier returns 0 when no such drawable exists; the image is then left
                    // untouched.
                    if (res_id > 0)
                    {
                        var d = Context.Resources.GetDrawable(res_id);

                        flag_view.SetImageDrawable(d);
                    }
                }
            }
        }

    }

    #endregion

}
