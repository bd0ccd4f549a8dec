/*
 * Drives a check-out form screen: it inflates the layout, caches four views and wires a time area
 * and a checkout button to the view model. Tapping the time area opens the platform time selector
 * and writes the chosen time of day into CheckoutTime. Tapping the button runs DoCheckout with
 * listeners that show and hide a dimmed loading overlay around the request.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Core.ViewModels;
using MvvmCross.Localization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using lanlaVo.Droid.cs.app.opt.core;
using lanlaVo.Droid.cs.services.datetime;
using lanlaVo.cs.app.opt.datetime;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.services.datetime;
using lanlaVo.cs.utils;
using lanlaVo.cs.view_models.auth;
using lanlaVo.cs.view_models.reservation;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.cs.view_models.utils;
using System.Net.Http;

namespace lanlaVo.Droid.cs.views.restaurant {
    public class CheckoutActivity : OPTBaseAndroidFragmentActivity<CheckoutVModel> {

        /// <summary>
        /// Cached in OnViewModelSet after the layout is set, and null before that.
        /// </summary>
        private ViewGroup checkout_time_info = null;
        private ViewGroup loading_wrapper = null;
        private ViewGroup content = null;
        private Button action_checkout = null;


        protected override void OnViewModelSet() {
            // The layout must be inflated before the FindViewById lookups below.
            SetContentView(Resource.Layout.layout_restaurant_activity_checkout);
            base.OnViewModelSet();

            // Error handler output is directed to the form_wrapper container.
            ViewModel.ErrorHandler.WRAPPER_ID = Resource.Id.form_wrapper;
            
            checkout_time_info = FindViewById<ViewGroup>(Resource.Id.checkout_time_info);
            action_checkout = FindViewById<Button>(Resource.Id.action_checkout);
            content = FindViewById<ViewGroup>(Resource.Id.content);
            loading_wrapper = FindViewById<ViewGroup>(Resource.Id.loading_wrapper);

            
            SetBehaviors();
        }

        private void SetBehaviors() {

            checkout_time_info.Click += (sender, e) => {

                // Resolved through the MvvmCross container and cast to the Android selector, which
                // throws if another implementation is registered; it opens at the current
                // CheckoutTime.
                var time_selector = (AndroidTimeSelector)MvvmCross.Platform.Mvx.Resolve<AbstractTimeSelector>();
                time_selector.Init(FragmentManager, new TimeActionable() {
                    OnTimeSet = (dt) => {
                        SetCheckoutTime(dt);
                    }
                }, ViewModel.CheckoutTime);
            };

            action_checkout.Click += (sender, e) => {
                // The start and complete listeners bracket the checkout request with the loading
                // overlay.
                ViewModel.DoCheckout(CheckOutActionStartListener, CheckOutActionCompleteListener, CheckOutActionSuccessListener);
            };
        }

        private void CheckOutActionStartListener(IMvxViewModel view_model, System.Net.Http.HttpClient client) {
            ShowLoading();
        }

        private void CheckOutActionCompleteListener(IMvxViewModel view_model, System.Net.Http.HttpClient client, System.Net.Http.HttpResponseMessage msg) {
            HideLoading();
        }

        
        private void CheckOutActionSuccessListener(IMvxViewModel view_model, System.Net.Http.HttpClient client, System.Net.Http.HttpResponseMessage msg, JObject json) {
           
        }


        /// <summary>
        /// Overlay on and content at half opacity; HideLoading reverses both.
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
        /// Keeps year, month and day of the current CheckoutTime and takes only hour, minute and
        /// second from the picked value, with the offset OPTDateTime.LocalTimeSpan; picking 23:15
        /// for a checkout on day D gives day D at 23:15, whatever date the picker carries.
        /// </summary>
        private void SetCheckoutTime(System.DateTimeOffset dt) {
            ViewModel.CheckoutTime = new System.DateTimeOffset(
                        ViewModel.CheckoutTime.Year,
                        ViewModel.CheckoutTime.Month,
                        ViewModel.CheckoutTime.Day,
                        dt.Hour,
                        dt.Minute,
                        dt.Second,
                        OPTDateTime.LocalTimeSpan
                    );
        }



        protected override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);


            Title = TextHelper.GetDisplayText("title_checkout");
        }

        protected override void OnStart() {
            base.OnStart();
            // For a Dependent view model, the drawer indicator gives way to an up arrow, provided
            // both the drawer and the action bar exist.
            if (drawer != null && SupportActionBar != null && ViewModel.Dependent) {
                drawer.ActionBarDrawerToggle.DrawerIndicatorEnabled = false;
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            }
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) {
            base.OnConfigurationChanged(newConfig);
        }

        public override bool OnCreateOptionsMenu(Android.Views.IMenu menu) {
            // Adds no menu items.
            return true;
        }

        protected override void OnDestroy() {
            base.OnDestroy();
        }
    }
}
