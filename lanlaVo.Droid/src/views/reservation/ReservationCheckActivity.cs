/*
 * Shows a reservation check screen whose view model is rebuilt from a JSON string of reservation
 * fields passed under ARG_INI_DATA. OnCreate parses that string into a view model before the base
 * activity starts, OnViewModelSet inflates the layout, and OnPostCreate places a
 * ReservationConfirmFragment built from that view model. FinishWithResult returns the
 * reservation's id, date and a next-action code to the caller. The override_animation flag, shared
 * by FinishWithResult and Finish, decides whether the closing transition is replaced.
 */
using System;
using System.Collections.Generic;

using Android;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Content;
using Android.Widget;

using Acr.UserDialogs;

using Android.Views.InputMethods;

using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Binding.Attributes;

using lanlaVo.Droid.cs.app.opt.core;
using lanlaVo.Droid.cs.views_fragments.reservation;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.opt.helpers.utils;
using lanlaVo.cs.view_models.reservation;

using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

using Android.Support.V4.App;
using Android.Support.V7.App;

namespace lanlaVo.Droid.cs.views.reservation
{
    public class ReservationCheckActivity : OPTBaseAndroidFragmentActivity<ReservationCheckVModel>
    {
        /// <summary>
        /// Key under which the serialized reservation data is read, from the launching Intent's
        /// extras or from the saved state.
        /// </summary>
        public static readonly String ARG_INI_DATA = "init_data";

        /// <summary>
        /// Cleared only by FinishWithResult, so a plain back or close plays the push-out animation
        /// and a result-returning close does not.
        /// </summary>
        bool override_animation = true;

        TextView btn_input_details = null;

        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.activity_rsvn_check);
            base.OnViewModelSet();

            btn_input_details = FindViewById<TextView>(Resource.Id.rsvn_check_input_details);
            // Tapping the input-details button closes this screen, which goes back to the previous
            // activity through the overridden Finish.
            btn_input_details.Click += (sender, e) =>
             {
                 Finish();
             };
        }

        #region Lifecycle

        override protected void OnCreate(Bundle savedInstanceState)
        {
            OverridePendingTransition(lanlaVo.Droid.Resource.Animation.Push_In_Fade_In, lanlaVo.Droid.Resource.Animation.Push_Out_Fade_Out);

            String init_data = null;
            // On first creation the data comes from the Intent extras; on recreation it comes from
            // the saved bundle. If neither holds the key, no view model is built here.
            if (null == savedInstanceState)
            {
                Bundle extras = Intent.Extras;
                if (null != extras)
                {
                    init_data = extras.GetString(ARG_INI_DATA);
                }
            }
            else
            {
                init_data = savedInstanceState.GetString(ARG_INI_DATA);
            }

            if (null != init_data)
            {
                IMvxJsonConverter converter = Mvx.Resolve<IMvxJsonConverter>();
                // Every field arrives as a string. Each lookup below throws if its key is absent,
                // and the Parse calls throw on non-numeric text, for example "2" gives guest_count
                // 2 but "" throws.
                Dictionary<String, String> dataSet = converter.DeserializeObject<Dictionary<String, String>>(init_data);
                Console.WriteLine(dataSet["preferences"]);
                object args = new
                {
                    reservation_id = int.Parse(dataSet["reservation_id"]),
                    selected_time = long.Parse(dataSet["selected_time"]),
                    guest_count = int.Parse(dataSet["guest_count"]),
                    child_count = int.Parse(dataSet["child_count"]),
                    salutation_id = int.Parse(dataSet["salutation_id"]),
                    lastname = dataSet["lastname"],
                    firstname = dataSet["firstname"],
                    contact_phone = dataSet["contact_phone"],
                    email = dataSet["email"],
                    additional_request = dataSet["additional_request"],
                    preferences = dataSet["preferences"],
                    party_name = dataSet["party_name"],
                    channel = dataSet["channel"],
                    tables_assigned = dataSet["tables_assigned"],
                    table_name = dataSet["table_name"]
                };

                // Assigned before base.OnCreate, because OnPostCreate later reads
                // ViewModel.ConfirmVModel and the initial counts from this merged model.
                ReservationCheckVModel merged_vmodel = (ReservationCheckVModel)NavigationHelper.MakeViewModel(typeof(ReservationCheckVModel), args);
                base.ViewModel = merged_vmodel;
                base.DataContext = merged_vmodel;
            }

            base.OnCreate(savedInstanceState);
        }
        #endregion ///Lifecycle

        #region Fragments

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);

            Android.Support.V4.App.FragmentTransaction ft = this.SupportFragmentManager.BeginTransaction();
            ReservationConfirmFragment confirm_fragment = ReservationConfirmFragment.NewInstance(ViewModel.ConfirmVModel, ViewModel.InitGuestCount, ViewModel.InitChildCount);
            // Replace, not Add, so a fragment restored into the container after recreation is
            // swapped for a fresh one built from the current view model.
            ft.Replace(Resource.Id.fragment_container, confirm_fragment);
            ft.Commit();
        }
        #endregion ///Fragments

        protected override void OnStart()
        {
            base.OnStart();

            // On this screen the drawer's menu icon is hidden and the action bar shows an up arrow
            // instead.
            if (null != drawer && null != SupportActionBar)
            {
                drawer.ActionBarDrawerToggle.DrawerIndicatorEnabled = false;
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            }
        }

        public void FinishWithResult(int next_action, Reservation rsvn)
        {
            Intent data = new Intent();
            data.PutExtra(MakeReservationActivity.TAG_NEXT_ACTION, next_action);
            // The id is cast to int for the extra, and the date travels as text in the database
            // date format.
            data.PutExtra(MakeReservationActivity.TAG_RSVN_ID, (int)rsvn.ReservationId);
            data.PutExtra(MakeReservationActivity.TAG_RSVN_DATE, DateTimeHelper.ToString(rsvn.ReservationTime, DateTimeHelper.DEFAULT_DB_DATE_FORMAT));
            SetResult(Result.Ok, data);

            override_animation = false;
            Finish();
        }

        public override void Finish()
        {
            base.Finish();

            // OverridePendingTransition has to follow the base Finish call to replace the exit
            // animation.
            if (override_animation)
            {
                OverridePendingTransition(lanlaVo.Droid.Resource.Animation.Push_In, lanlaVo.Droid.Resource.Animation.Push_Out);
            }
        }
    }
}
