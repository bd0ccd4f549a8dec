/*
 * Hosts a list of reservation requests in a portrait-only activity. OnViewModelSet inflates the
 * layout and adds a ReservationPageListFragment under a fixed tag to the fragment container.
 * OnCreate sets the title before the base class runs, and OnMenuItemActionExpand swaps the drawer
 * icon for an up arrow.
 */
using Android;
using Android.OS;
using Android.App;
using Android.Views;
using Android.Content;
using Android.Widget;
using Android.Content.Res;

using Acr.UserDialogs;

using Com.Mikepenz.Materialdrawer;

using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Binding.Attributes;

using lanlaVo.Droid.cs.app.opt.core;
using lanlaVo.Droid.cs.views_fragments.reservation;
using lanlaVo.cs.view_models.reservation;

using Android.Support.V4.App;
using Android.Support.V7.App;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

namespace lanlaVo.Droid.cs.views.reservation
{
    /// <summary>
    /// Because orientation and screen-size changes are declared here, the activity is not recreated
    /// on rotation; OnConfigurationChanged receives them instead. SingleTop reuses an instance
    /// already at the top of the stack.
    /// </summary>
    [Activity(Label = "ReservationEnquiryActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize, LaunchMode = Android.Content.PM.LaunchMode.SingleTop)]
    public class ReservationEnquiryActivity : OPTBaseAndroidFragmentActivity<ReservationEnquiryListVModel>
    {
        ViewGroup content_wrapper;

        ReservationPageListFragment rsvn_list_fragment = null;
        private static readonly string TAG_RSVN_LIST_FRAGMENT = "rsvn_list_fragment";

        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.activity_rsvn);
            base.OnViewModelSet();

            content_wrapper = FindViewById<ViewGroup>(Resource.Id.fragment_container);

            // The last argument is always true, so the list shows reservation requests only.
            rsvn_list_fragment = ReservationPageListFragment.NewInstance(-99, -99, true /*Always is Reservation Request*/);
            // Add, not Replace, with a tag, so the fragment can be looked up later by
            // TAG_RSVN_LIST_FRAGMENT.
            SupportFragmentManager.BeginTransaction().Add(Resource.Id.fragment_container, rsvn_list_fragment, TAG_RSVN_LIST_FRAGMENT).Commit();
        }

        #region Lifecycle

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Set before base.OnCreate so the title is in place when the base activity sets up its
            // views.
            Title = "title_reservation_request";

            base.OnCreate(savedInstanceState);
        }
        protected override void OnStart()
        {
            base.OnStart();
        }
        protected override void OnStop()
        {
            base.OnStop();
        }
        public override void OnConfigurationChanged(Configuration newConfig)//Orientation portrait or landscape
        {
            base.OnConfigurationChanged(newConfig);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        #endregion ///Lifecycle

        public bool OnMenuItemActionExpand(IMenuItem item)
        {

            // Hides the drawer icon and shows an up arrow when both exist; otherwise nothing
            // changes. It returns true in every case.
            if (null != drawer && null != SupportActionBar)
            {
                drawer.ActionBarDrawerToggle.DrawerIndicatorEnabled = false;
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            }

            return true;
        }
    }
}
