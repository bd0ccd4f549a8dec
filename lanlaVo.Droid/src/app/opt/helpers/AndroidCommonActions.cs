using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Support.V4.App;
using DialogFragment = Android.Support.V4.App.DialogFragment;
using Android.Util;
using System.Net.Http;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using lanlaVo.cs.app.opt.helpers;
using lanlaVo.cs.network.utils;
using Newtonsoft.Json.Linq;

namespace lanlaVo.Droid.cs.app.opt.helpers
{
    /// <summary>
    /// The Android side of the common actions: device, package and screen facts from the system,
    /// pages closed and the app restarted through its activities.
    /// </summary>
    public class AndroidCommonActions : AbstractCommonActions
    {
        private static Context Context => Application.Context;

        private static PackageInfo Package => Context.PackageManager.GetPackageInfo(Context.PackageName, 0);

        public override string GetDeviceType() => "android";

        /// <summary>
        /// Closes what the user has on top: the top activity's open dialog fragment, else the activity.
        /// </summary>
        public override void CloseCurrentPage()
        {
            Activity activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
            DialogFragment dialog = (activity as FragmentActivity)?.SupportFragmentManager.Fragments.OfType<DialogFragment>().LastOrDefault(f => f.Dialog?.IsShowing == true);
            if (dialog != null) dialog.Dismiss(); else activity?.Finish();
        }

        public override string GetVersionName() => Package.VersionName;

        public override string GetVersionNumber() => Package.VersionCode.ToString();

        public override string GetVersionString() => Package.VersionName;

        /// <summary>
        /// Starts the launcher on a fresh task, so every screen is built again.
        /// </summary>
        public override void RestartApp()
        {
            Intent intent = new Intent(Context, typeof(SplashScreenActivity));
            intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
            Context.StartActivity(intent);
        }

        /// <summary>
        /// Signed out: the app starts again, and the server's login action brings the sign-in screen.
        /// </summary>
        protected override void processLogoutSuccess(AbstractResponseActionables response, IMvxViewModel vm, HttpClient client, HttpResponseMessage msg, JObject json, String str)
        {
            base.processLogoutSuccess(response, vm, client, msg, json, str);
            RestartApp();
        }

        /// <summary>
        /// The screen's width and height in pixels.
        /// </summary>
        public override int[] GetDimension()
        {
            DisplayMetrics metrics = Context.Resources.DisplayMetrics;
            return new int[] { metrics.WidthPixels, metrics.HeightPixels };
        }

        public override string GetPackageName() => Context.PackageName;

        protected override string GetPrivateDeviceId() =>
            Android.Provider.Settings.Secure.GetString(Context.ContentResolver, Android.Provider.Settings.Secure.AndroidId);

        /// <summary>
        /// The width of widthDp in pixels, or the screen's width when the screen is narrower.
        /// </summary>
        public static int GetBestFitDialogWidth(Resources res, int widthDp)
        {
            return Math.Min((int)TypedValue.ApplyDimension(ComplexUnitType.Dip, widthDp, res.DisplayMetrics), res.DisplayMetrics.WidthPixels);
        }
    }
}
