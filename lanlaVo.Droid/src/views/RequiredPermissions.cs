/*
 * Lists the Android permissions this app asks for by overriding the PermissionItem property of
 * OPTBasePermissionRequest with a fixed array.
 */
using lanlaVo.Droid.cs.app.opt.core.auth;

namespace lanlaVo.Droid.cs.views
{
    public class RequiredPermissions : OPTBasePermissionRequest
    {
        private string[] permission_items = new string[] {
                Android.Manifest.Permission.AccessFineLocation,
                Android.Manifest.Permission.ReadPhoneState,
                Android.Manifest.Permission.CallPhone,
                Android.Manifest.Permission.ReadExternalStorage,
                Android.Manifest.Permission.WriteExternalStorage,
                };
        /// <summary>
        /// The getter returns the same array instance on every read, so a caller that changes an
        /// element changes the list for later reads.
        /// </summary>
        protected override string[] PermissionItem
        {
            get
            {
                return permission_items;
            }
        }
    }
}
