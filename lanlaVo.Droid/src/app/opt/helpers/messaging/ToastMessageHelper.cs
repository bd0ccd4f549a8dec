/*
 * Shows a long toast on the UI thread, using the top activity only for thread marshalling.
 */
using Android.Content;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

namespace lanlaVo.Droid.cs.app.opt.helpers.messaging
{
    public static class ToastMessageHelper
    {
        public static void showToastMessage(Context context, string message)
        {
            var current_top_activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            
            if (current_top_activity != null)
            {
                // Runs on the activity's UI thread so callers on any thread can use this. The
                // toast uses the given context, not the activity, and nothing is shown if no top
                // activity is resolved.
                current_top_activity.Activity.RunOnUiThread(() =>
                {
                    Toast.MakeText(context, message, ToastLength.Long).Show();
                });
            }
        }
    }
}
