/*
 * Checks whether all the permissions a subclass lists in PermissionItem are granted, and asks for
 * them through the activity when any are missing. Request calls NotEnoughPermissions first, so
 * nothing is asked when everything is granted.
 */
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using MvvmCross.Droid.Support.V4;

namespace lanlaVo.Droid.cs.app.opt.core.auth
{
    public abstract class OPTBasePermissionRequest
    {
        protected abstract string[] PermissionItem { get; }

        public bool NotEnoughPermissions(Context context)
        {
            // Below Android 6 permissions are granted on install, so none are missing
            if ((int)Build.VERSION.SdkInt < 23)
                return false;

            bool areGiven = true;
            foreach (string p in PermissionItem)
            {
                // A null or empty entry counts as missing, so the loop stops at the first gap and
                // reports a shortfall.
                if (!string.IsNullOrEmpty(p) && context.CheckSelfPermission(p) == Android.Content.PM.Permission.Granted)
                    continue;
                areGiven = false;
                break;
            }

            return !areGiven;
        }

        public virtual void Request(Context context, int id)
        {
            if (NotEnoughPermissions(context))
            {
                // Only an MvxFragmentActivity can show the prompt; any other context returns
                // without asking, and id comes back as the request code.
                if (!(context is MvxFragmentActivity activity))
                    return;

                ActivityCompat.RequestPermissions(activity, PermissionItem, id);
            }
        }
    }
}
