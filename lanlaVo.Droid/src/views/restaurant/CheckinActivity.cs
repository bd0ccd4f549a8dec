/*
 * Drives a check-in form screen. It inflates the layout, caches its views and adds number-picker
 * and salutation fragments, then wires view events and view-model callbacks in both directions.
 * The view model's load handlers toggle a dimmed loading overlay, and its success handler adds a
 * reservation summary fragment when a reservation is present; removing the binding takes that
 * fragment out again. Guest and child counts flow from the pickers into the view model, and the
 * view model pushes count changes back through update listeners. OnViewModelSet must create the
 * views and pickers before SetBehaviors subscribes to them.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Core.ViewModels;
using MvvmCross.Localization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.datetime;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.services.datetime;
using lanlaVo.cs.view_models.auth;
using lanlaVo.cs.view_models.reservation;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.cs.view_models.utils;
using lanlaVo.Droid.cs.app.opt.core;
using lanlaVo.Droid.cs.app.opt.layouts.fragments;
using lanlaVo.Droid.cs.services.datetime;
using lanlaVo.Droid.cs.views_fragments.restaurant;
using lanlaVo.Droid.cs.views_fragments.reservation;
using System;
using System.Collections.Generic;
using System.Net.Http;
using lanlaVo.Droid.cs.services.person;
using lanlaVo.Droid.cs.views_fragments.restaurant.tables;

namespace lanlaVo.Droid.cs.views.restaurant {
    public class CheckinActivity : OPTBaseAndroidFragmentActivity<CheckinVModel> {
        /// <summary>
        /// Tags used when adding the pickers, the salutation selector and the reservation summary
        /// to the fragment manager.
        /// </summary>
        private static readonly string TAG_GUEST_COUNT = "guest_count";
        private static readonly string TAG_CHILD_COUNT = "child_count";
        private static readonly string TAG_SALUTATION = "salutation_item";
        private static readonly string TAG_RSVN_VIEW = "rsvn_view";


        /// <summary>
        /// View references are cached in OnViewModelSet and stay null until then, so SetBehaviors
        /// and the loading helpers depend on that method having run first.
        /// </summary>
        private ViewGroup guest_count_wrapper = null;
        private ViewGroup child_count_wrapper = null;
        private ViewGroup checkin_time_info = null;
        private ViewGroup selected_table_info = null;
        private ViewGroup loading_wrapper = null;
        private ViewGroup content = null;

        private ViewGroup rsvn_info_wrapper = null;

        private ImageButton action_remove_rsvn_bind = null;

        private Button action_checkin = null;

        private TextView label_checkin_time = null;
        private TextView label_table = null;

        private TableAutoCompleteInput input_alt_table_desc = null;

        /// <summary>
        /// Picker fragments created in OnViewModelSet; their Changed events feed GuestCount and
        /// ChildCount on the view model.
        /// </summary>
        private BasicNumberPickerFragment input_guest_count = null;
        private BasicNumberPickerFragment input_child_count = null;

        private SalutationFragmentView salutation_selector = null;

        /// <summary>
        /// Set only when the success handler finds a reservation; BindingRemovedHandler checks it
        /// for null before removing it.
        /// </summary>
        private ReservationSimpleViewFragment rsvn_view_fragment = null;

        protected override void OnViewModelSet() {
            // The content view is set first because every FindViewById below depends on the
            // inflated layout.
            SetContentView(Resource.Layout.layout_restaurant_activity_checkin);
            base.OnViewModelSet();

            // Points the view model's error handler at the form_wrapper container.
            ViewModel.ErrorHandler.WRAPPER_ID = Resource.Id.form_wrapper;

            checkin_time_info = FindViewById<ViewGroup>(Resource.Id.checkin_time_info);
            selected_table_info = FindViewById<ViewGroup>(Resource.Id.selected_table_info);
            guest_count_wrapper = FindViewById<ViewGroup>(Resource.Id.guest_count_wrapper);
            child_count_wrapper = FindViewById<ViewGroup>(Resource.Id.child_count_wrapper);
            action_checkin = FindViewById<Button>(Resource.Id.action_checkin);
            content = FindViewById<ViewGroup>(Resource.Id.content);
            loading_wrapper = FindViewById<ViewGroup>(Resource.Id.loading_wrapper);
            rsvn_info_wrapper = FindViewById<ViewGroup>(Resource.Id.rsvn_info_wrapper);
            action_remove_rsvn_bind = FindViewById<ImageButton>(Resource.Id.action_remove_rsvn_bind);

            label_checkin_time = FindViewById<TextView>(Resource.Id.label_checkin_time);
            label_table = FindViewById<TextView>(Resource.Id.label_table);

            input_alt_table_desc = FindViewById<TableAutoCompleteInput>(Resource.Id.input_alt_table_desc);

            // OR-ing keeps the label's existing paint flags and only adds underlining.
            label_checkin_time.PaintFlags = label_checkin_time.PaintFlags | Android.Graphics.PaintFlags.UnderlineText;
            label_table.PaintFlags = label_table.PaintFlags | Android.Graphics.PaintFlags.UnderlineText;

            var transaction = SupportFragmentManager.BeginTransaction();

            // The guest picker starts at 2 and the child picker at 0; the view model learns a
            // value from them only when their Changed event fires.
            input_guest_count = BasicNumberPickerFragment.NewInstance(2, TextHelper.GetDisplayText("title_input_guest_count"), string.Empty);
            input_child_count = BasicNumberPickerFragment.NewInstance(0, TextHelper.GetDisplayText("title_input_child_count"), string.Empty);

            salutation_selector = SalutationFragmentView.NewInstance(ViewModel.SalutationSelector);

            transaction.Add(Resource.Id.guest_count_wrapper, input_guest_count, TAG_GUEST_COUNT);
            transaction.Add(Resource.Id.child_count_wrapper, input_child_count, TAG_CHILD_COUNT);
            transaction.Add(Resource.Id.salutation_selector, salutation_selector, TAG_SALUTATION);
            // All three fragments are added in one transaction and committed together.
            transaction.Commit();

            // Reflects a load that may already be running when the view model is attached, because
            // LoadStartHandler is only registered later in SetBehaviors.
            if (ViewModel.IsLoading) {
                ShowLoading();
            } else {
                HideLoading();
            }

            SetBehaviors();
        }

        /// <summary>
        /// Connects clicks and picker changes to view-model actions and registers this activity's
        /// callbacks on the view model; it runs once, from OnViewModelSet.
        /// </summary>
        private void SetBehaviors() {
            action_remove_rsvn_bind.Click += (sender, evt) => {
                ViewModel.RemoveRsvnBind();
            };

            ViewModel.RsvnBindRemovedHandler = BindingRemovedHandler;

            // The loading overlay follows the view model's request lifecycle: shown on start and
            // hidden on completion.
            ViewModel.LoadStartHandler = (IMvxViewModel view_model, HttpClient client) => {
                ShowLoading();
            };
            ViewModel.LoadCompleteHandler = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg) => {
                HideLoading();
            };

            // After a successful load with a reservation, a summary fragment goes into
            // rsvn_info_wrapper and the wrapper is made visible; with no reservation nothing
            // changes, so the wrapper keeps whatever visibility it had.
            ViewModel.SuccessHandler = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json) => {

                if (ViewModel.Reservation != null) {
                    var transaction = SupportFragmentManager.BeginTransaction();
                    rsvn_view_fragment = ReservationSimpleViewFragment.NewInstance(ViewModel.Reservation);

                    transaction.Add(Resource.Id.rsvn_info_wrapper, rsvn_view_fragment, TAG_RSVN_VIEW);
                    transaction.Commit();

                    rsvn_info_wrapper.Visibility = ViewStates.Visible;
                }
            };

            input_guest_count.Changed += (sender, val) => {
                ViewModel.GuestCount = val;
            };
            input_child_count.Changed += (sender, val) => {
                ViewModel.ChildCount = val;
            };

            // Reverse direction: when the view model changes a count, the matching picker is
            // updated to show it.
            ViewModel.ChildCountUpdateListener = (val) => {
                input_child_count.SetNumber(val);
            };
            ViewModel.GuestCountUpdateListener = (val) => {
                input_guest_count.SetNumber(val);
            };

            checkin_time_info.Click += (sender, e) => {

                // The selector is resolved from the MvvmCross container and cast to the Android
                // type, so the cast throws if another implementation is registered; it opens at
                // the current CheckinTime and hands the picked time to SetCheckinTime.
                var time_selector = (AndroidTimeSelector)MvvmCross.Platform.Mvx.Resolve<AbstractTimeSelector>();
                time_selector.Init(FragmentManager, new TimeActionable() {
                    OnTimeSet = (dt) => {
                        SetCheckinTime(dt);
                    }
                }, ViewModel.CheckinTime);
            };

            selected_table_info.Click += (sender, args) => {
                // Table choice is handed to the view model.
                ViewModel.DisplayTableSelection();
            };

            action_checkin.Click += (sender, e) => {
                // Passing this activity's start and complete listeners makes the loading overlay
                // also cover the check-in request.
                ViewModel.DoCheckin(CheckInActionStartListener, CheckInActionCompleteListener, CheckInActionSuccessListener);
            };
        }

        /// <summary>
        /// Called by the view model after the reservation binding is removed; the wrapper is hidden
        /// even when no summary fragment was ever added.
        /// </summary>
        private void BindingRemovedHandler(IMvxViewModel view_model, Reservation rsvn) {
            if (rsvn_view_fragment != null) {
                var transaction = SupportFragmentManager.BeginTransaction();
                transaction.Remove(rsvn_view_fragment);
                transaction.Commit();
            }
            rsvn_info_wrapper.Visibility = ViewStates.Gone;
        }

        private void CheckInActionStartListener(IMvxViewModel view_model, System.Net.Http.HttpClient client) {
            ShowLoading();
        }

        private void CheckInActionCompleteListener(IMvxViewModel view_model, System.Net.Http.HttpClient client, System.Net.Http.HttpResponseMessage msg) {
            HideLoading();
        }


        private void CheckInActionSuccessListener(IMvxViewModel view_model, System.Net.Http.HttpClient client, System.Net.Http.HttpResponseMessage msg, JObject json) {
            
        }


        /// <summary>
        /// Shows the overlay and dims the content to half opacity while a request runs; HideLoading
        /// restores both.
        /// </summary>
        private void ShowLoading() {
            loading_wrapper.Visibility = ViewStates.Visible;
            content.Alpha = 0.5f;
        }

        private void HideLoading() {
            loading_wrapper.Visibility = ViewStates.Gone;
            content.Alpha = 1.0f;
        }

        /// <summary>
        /// Keeps the year, month and day of the current CheckinTime and takes only hour, minute and
        /// second from the picked value, with the offset OPTDateTime.LocalTimeSpan. For example, a
        /// check-in on day D at 10:00 and a picked 19:30:00 give day D at 19:30:00.
        /// </summary>
        private void SetCheckinTime(DateTimeOffset dt) {
            ViewModel.CheckinTime = new System.DateTimeOffset(
                        ViewModel.CheckinTime.Year,
                        ViewModel.CheckinTime.Month,
                        ViewModel.CheckinTime.Day,
                        dt.Hour,
                        dt.Minute,
                        dt.Second,
                        OPTDateTime.LocalTimeSpan
                    );
        }



        protected override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);


            // The title comes from the localized text key title_checkin.
            Title = TextHelper.GetDisplayText("title_checkin");
        }

        protected override void OnStart() {
            base.OnStart();
            // When the view model is Dependent and both a drawer and an action bar exist, the
            // drawer indicator is replaced by an up arrow.
            if (drawer != null && SupportActionBar != null && ViewModel.Dependent) {
                drawer.ActionBarDrawerToggle.DrawerIndicatorEnabled = false;
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            }
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) {
            base.OnConfigurationChanged(newConfig);
        }

        public override bool OnCreateOptionsMenu(Android.Views.IMenu menu) {
            // Returns true without adding any menu items.
            return true;
        }

        protected override void OnDestroy() {
            base.OnDestroy();
        }
    }
}
