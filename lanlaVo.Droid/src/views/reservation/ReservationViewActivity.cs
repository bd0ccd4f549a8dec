/*
 * Shows one reservation on a portrait screen backed by ReservationViewVModel. OnCreate points the
 * view model's UpdateValues callback at Update. OnViewModelSet inflates the layout, looks up the
 * views, routes LoadStartHandler to ShowLoading and calls Update once. Update picks a channel icon
 * and label from the reservation's Channel. It then hands off to assignValues, which keeps the
 * loading indicator when no reservation is present and otherwise swaps it for the content wrapper.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Core.ViewModels;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.enums.reservation;
using lanlaVo.cs.view_models.reservation;
using lanlaVo.Droid.cs.app.opt.core;
using lanlaVo.Droid.cs.app.opt.ui.list;
using Object = Java.Lang.Object;


namespace lanlaVo.Droid.cs.views.reservation
{
    /// <summary>
    /// SingleTop launch mode means a new launch while this activity is already on top reuses it
    /// instead of stacking a second copy.
    /// </summary>
    [Activity(Label = "title_view_reservation", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize, LaunchMode = Android.Content.PM.LaunchMode.SingleTop)]
    public class ReservationViewActivity : OPTBaseAndroidFragmentActivity<ReservationViewVModel>
    {
        ViewGroup
            confirm_code_wrapper;

        TextView confirm_code_val;

        ViewGroup
            arrival_time_wrapper;

        TextView arrival_date_val,
            arrival_time_val;
        
        ViewGroup
            lastname_wrapper;

        TextView lastname_val;

        ViewGroup
            firstname_wrapper;


        TextView firstname_val;

        ViewGroup guests_count_wrapper,
            children_count_wrapper, 
            guest_count_wrapper;

        TextView guest_count_val,
            child_count_val;

        View loading;

        ViewGroup wrapper;

        ViewGroup tel_wrapper;

        TextView tel_val;

        ViewGroup email_wrapper;

        TextView email_val;

        ImageView source_channel_img;

        TextView source_channel_text;

        OPTListView preferences_list;
        
        protected override void OnViewModelSet()
        {
            // The layout must be inflated before the FindViewById lookups below, or every lookup
            // would find nothing.
            SetContentView(Resource.Layout.view_reservation);
            base.OnViewModelSet();

			confirm_code_wrapper = FindViewById<ViewGroup>(Resource.Id.confirm_code_wrapper);

			confirm_code_val = FindViewById<TextView>(Resource.Id.confirm_code_val);

			arrival_time_wrapper = FindViewById<ViewGroup>(Resource.Id.arrival_time_wrapper);

			arrival_date_val = FindViewById<TextView>(Resource.Id.arrival_date_val);

			arrival_time_val = FindViewById<TextView>(Resource.Id.arrival_time_val);

			lastname_wrapper = FindViewById<ViewGroup>(Resource.Id.lastname_wrapper);

			lastname_val = FindViewById<TextView>(Resource.Id.lastname_val);

			firstname_wrapper = FindViewById<ViewGroup>(Resource.Id.firstname_wrapper);
           
            
            firstname_val = FindViewById<TextView>(Resource.Id.firstname_val);

			guests_count_wrapper = FindViewById<ViewGroup>(Resource.Id.guests_count_wrapper);

            children_count_wrapper = FindViewById<ViewGroup>(Resource.Id.children_count_wrapper);

			 guest_count_wrapper = FindViewById<ViewGroup>(Resource.Id.guest_count_wrapper);

			guest_count_val = FindViewById<TextView>(Resource.Id.guest_count_val);

			child_count_val = FindViewById<TextView>(Resource.Id.child_count_val);

            tel_wrapper = FindViewById<ViewGroup>(Resource.Id.tel_wrapper);

            tel_val = FindViewById<TextView>(Resource.Id.tel_val);

            email_wrapper = FindViewById<ViewGroup>(Resource.Id.email_wrapper);

            email_val = FindViewById<TextView>(Resource.Id.email_val);



			loading = FindViewById<View>(Resource.Id.loading);

			wrapper = FindViewById<ViewGroup>(Resource.Id.wrapper);

            preferences_list = FindViewById<OPTListView>(Resource.Id.preferences_list);
            // Turns off the list's ScrollAvailable flag, which is set before any data is shown.
            preferences_list.ScrollAvailable = false;

			source_channel_img = FindViewById<ImageView>(Resource.Id.source_channel_img);

            source_channel_text = FindViewById<TextView>(Resource.Id.source_channel_text);

            // Whenever the view model reports that a load is starting, the screen switches to the
            // loading indicator. The view model and HttpClient arguments are ignored.
            ViewModel.LoadStartHandler = (IMvxViewModel view_model, System.Net.Http.HttpClient client) =>
			{
                ShowLoading();
			};

			// Runs once so the screen matches whatever reservation is already loaded. With none
			// yet, this ends in ShowLoading.
			Update();
        }

		protected override void OnCreate(Bundle savedInstanceState)
		{
            base.OnCreate(savedInstanceState);

            // Lets the view model redraw this screen by calling Update after its data changes.
            ViewModel.UpdateValues = Update;
  
        }

		protected override void OnStart()
		{
			base.OnStart();

			// Only for a dependent view model, and only when both the drawer and the action bar
			// exist, the drawer icon is replaced by an up arrow.
			if (drawer != null && SupportActionBar != null && ViewModel.Dependent) {
				drawer.ActionBarDrawerToggle.DrawerIndicatorEnabled = false;
				SupportActionBar.SetDisplayHomeAsUpEnabled(true);
			}

        }


        /// <summary>
        /// Final visibility step of Update. The title is reset on every call, even when there is no
        /// reservation to show.
        /// </summary>
        void assignValues() {
            
            Title = TextHelper.GetDisplayText("title_view_reservation");

            var rsvn = ViewModel.RESERVATION;
            // With no reservation, the spinner stays up and the content wrapper is not revealed.
            if (rsvn == null)
            {
                ShowLoading();
                return;
            }


			wrapper.Visibility = ViewStates.Visible;
			loading.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Shows the loading view and hides the content wrapper. assignValues does the reverse, so
        /// each call leaves one of the two visible.
        /// </summary>
        public void ShowLoading() {
			loading.Visibility = ViewStates.Visible;
			wrapper.Visibility = ViewStates.Gone;
        }

        public void Update()
        {
            // The null-conditional check skips the channel section both when there is no view
            // model and when there is no reservation. assignValues still runs afterwards.
            if (ViewModel?.RESERVATION != null)
            {
                // A null source means no icon is shown. An empty source_text leaves the label
                // blank.
                int? source = null;
                string source_text = "";

                // WALKIN leaves both values untouched, so its icon is hidden and its label is
                // empty. Any channel not listed falls to the default, which sets the phone label
                // but no icon.
                switch (ViewModel.RESERVATION.Channel)
                {
                    case Channels.WEB: source = Resource.Drawable.web;
                        source_text = TextHelper.GetDisplayText("label_rsvn_channel_web");
                        break;
                    case Channels.CALL_CENTER: source = Resource.Drawable.call_center;
                        source_text = TextHelper.GetDisplayText("label_rsvn_channel_call_center");
                        break;
                    case Channels.WALKIN:
                        break;
                    case Channels.AGENT_QUANDOO: source = Resource.Drawable.quando;
                        source_text = TextHelper.GetDisplayText("label_rsvn_channel_agent_quandoo");
                        break;
                    case Channels.AGENT_OPENRICE: source = Resource.Drawable.open_rice;
                        source_text = TextHelper.GetDisplayText("label_rsvn_channel_agent_openrice");
                        break;
                    case Channels.AGENT_CHOPE: source = Resource.Drawable.chope;
                        source_text = TextHelper.GetDisplayText("label_rsvn_channel_agent_chope");
                        break;
                    case Channels.AGENT_EATIGO: source = Resource.Drawable.eatigo;
                        source_text = TextHelper.GetDisplayText("label_rsvn_channel_agent_eatigo");
                        break;
                    case Channels.AGENT_OKIBOOK: source = Resource.Drawable.okibook;
                        source_text = TextHelper.GetDisplayText("label_rsvn_channel_agent_okibook");
                        break;
                    case Channels.AGENT_DINING_CITY: source = Resource.Drawable.diningcity;
                        source_text = TextHelper.GetDisplayText("label_rsvn_channel_agent_dining_city");
                        break;
                    default:
                        source_text = TextHelper.GetDisplayText("label_rsvn_channel_phone");
                        break;
                }

                // When the switch chose no drawable, the image view is collapsed instead of
                // keeping a stale icon from an earlier update.
                if (!source.HasValue) 
                    source_channel_img.Visibility = ViewStates.Gone;
                else
                {
                    source_channel_img.Visibility = ViewStates.Visible;
                    // Loads the chosen drawable by resource id on each update.
                    source_channel_img.SetImageDrawable(Resources.GetDrawable(source.Value));
                }
                // Assigned in every branch, so an earlier channel's label is always overwritten,
                // even by an empty string.
                source_channel_text.Text = source_text;


            }

            // Runs after the channel views are filled and settles whether the content or the
            // loading indicator is visible.
            assignValues();

        }
        


	}
}
