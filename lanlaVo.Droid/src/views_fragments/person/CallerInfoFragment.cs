/*
 * Fragment that shows caller information for one area code and phone number, built only through
 * NewInstance, which creates the CallerInfoVModel. Its view wires a floating add button to the
 * view model's RequestAdd command and nests a ReservationPageListFragment fed by the view model's
 * RsvnsListVModel.
 */
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Shared.Attributes;
using lanlaVo.cs.app.opt.helpers.utils;
using lanlaVo.cs.view_models.person;
using lanlaVo.Droid.cs.app.opt.core.fragment;
using lanlaVo.Droid.cs.views_fragments.reservation;

namespace lanlaVo.Droid.cs.views_fragments.person
{
    public class CallerInfoFragment : BaseFragment<CallerInfoVModel>
    {
        private static readonly string TAG_RSVNS_LIST = "rsvns_list";

        protected override int LayoutId => Resource.Layout.fragment_caller_info;

        private ReservationPageListFragment fragment = null;

        private FloatingActionButton action_add = null;

        /// <summary>
        /// The constructor is private, so within this code NewInstance is the only way to create
        /// the fragment, and it always sets the view model.
        /// </summary>
        private CallerInfoFragment() { }


        public static CallerInfoFragment NewInstance(string area_code, string tel)
        {
            CallerInfoFragment fragment = new CallerInfoFragment();
            {
                Bundle args = new Bundle();
                fragment.Arguments = args;

                // The area code and number are passed as an anonymous object, whose properties
                // become the view model's Init parameters.
                CallerInfoVModel view_model = (CallerInfoVModel)NavigationHelper.MakeViewModel(typeof(CallerInfoVModel), new { area_code, tel });
                fragment.ViewModel = view_model;
                fragment.DataContext = view_model;
            }
            return fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View v = base.OnCreateView(inflater, container, savedInstanceState);


            action_add = v.FindViewById<FloatingActionButton>(Resource.Id.action_add);

            // If RequestAdd is null, a click does nothing; otherwise the click event args are
            // passed as the command parameter.
            action_add.Click += (sender, evt) =>
            {
                ViewModel.RequestAdd?.Execute(evt);
            };

            FragmentTransaction ft = ChildFragmentManager.BeginTransaction();
            // The list fragment goes into the recycler_view container under TAG_RSVNS_LIST. Each
            // OnCreateView call builds and adds a new one.
            fragment = ReservationPageListFragment.NewInstance(ViewModel.RsvnsListVModel, false);
            ft.Add(Resource.Id.recycler_view, fragment, TAG_RSVNS_LIST);
            ft.Commit();

            return v;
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
