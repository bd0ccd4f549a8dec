/*
 * Startup activity that runs the view model's preload and connects it to Android. It gives the
 * view model two callbacks: IntermediateStep, which checks runtime permissions, and
 * ProceedToDashboard, which opens the dashboard. OnStart starts loading, and the view model drives
 * the rest by invoking those callbacks. When permissions are missing, the system's answer arrives
 * in OnRequestPermissionsResult, which repeats the check until it passes.
 */
using System;
using Acr.UserDialogs;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using lanlaVo.Droid.cs.views.restaurant;
using lanlaVo.cs.view_models;
using lanlaVo.cs.view_models.restaurant;

namespace lanlaVo.Droid.cs.views
{
    /// <summary>
    /// With SingleTop, launching this activity while it is already on top reuses it and delivers
    /// the intent to OnNewIntent instead of creating a second instance.
    /// </summary>
    [Activity(
        Label = "PreloadActivity",
        ScreenOrientation = ScreenOrientation.Portrait,
        Theme = "@style/DefaultTheme.NoActionBar",
        LaunchMode = LaunchMode.SingleTop)]
    public class PreloadActivity : MvxFragmentActivity<PreloadVModel>
    {
        /// <summary>
        /// Passed with the permission request and matched in OnRequestPermissionsResult so results
        /// of other requests are ignored.
        /// </summary>
        private const int PermissionRequestId = 1;

        public override void OnCreate(Bundle savedInstanceState, PersistableBundle persistentState)
        {
            base.OnCreate(savedInstanceState, persistentState);
        }

        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.activity_preload);
            // Dialogs get a lookup of the current top activity rather than this one, so they still
            // have a host after navigation leaves the preload screen.
            UserDialogs.Init(() => Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity);
            ViewModel.ProceedToDashboard = ProceedToDashboard;
        }

        private void ProceedToDashboard()
        {
            //señal de fin de precarga, mientras lanzo el dashboard
            var intent = new Intent(this, typeof(DashboardActivity));
            //significa que borro todas las instancias anteriores de una misma actividad E inicio una nueva 
            intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop);
            //eliminará el historial 
            intent.AddFlags(ActivityFlags.ClearTask);

            var navigationSerializer = Mvx.Resolve<IMvxNavigationSerializer>();
            var request =
                MvxViewModelRequest.GetDefaultRequest(
                    typeof(DashboardVModel));

            StartActivity(intent);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Assigned after base.OnCreate, when the view model is available, and before OnStart
            // begins loading.
            ViewModel.IntermediateStep = RequestForPermissions;

        }

        protected override void OnStart()
        {
            base.OnStart();

            var permissionState = true;

            if (permissionState)
            {
                Console.WriteLine("preload start");
                // Ya puedo inicializar la precarga
                ViewModel.startLoading();
            }

        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
        }

        /// <summary>
        /// Either asks the system for the missing permissions, pausing the flow until the result
        /// callback, or marks the step finished and lets the view model move on.
        /// </summary>
        private void RequestForPermissions()
        {
            RequiredPermissions requiredPermissions = new RequiredPermissions();

            if (requiredPermissions.NotEnoughPermissions(this))
            {
                requiredPermissions.Request(this, PermissionRequestId);
            }
            else
            {
                ViewModel.IntermediateStepFinished = true;
                ViewModel.ProceedNextStep();
            }
        }

        public override async void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {

            if (requestCode == PermissionRequestId)
            {
                bool all_granted = true;
                foreach (Android.Content.PM.Permission result in grantResults)
                {
                    if (result != Android.Content.PM.Permission.Granted)
                    {
                        all_granted = false;
                        break;
                    }
                }

                // Rechecks the actual permission state instead of using grantResults, and asks
                // again if anything is still missing.
                RequestForPermissions();

            }
        }
    }

}
