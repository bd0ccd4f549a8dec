/*
 * Android version of the options list view model, shown as a non-cancelable dialog fragment bound
 * to this view model. Show builds a new fragment on every call and displays it only when the top
 * activity is a FragmentActivity. Close dismisses whichever fragment Show created last.
 */
namespace lanlaVo.Droid.cs.app.opt.ui.list
{
    using Android.App;
    using Android.Views;
    using Android.Support.V4.App;

    using MvvmCross.Platform;
    using MvvmCross.Platform.Droid.Platform;

    using lanlaVo.cs.app.opt;
    using lanlaVo.cs.app.opt.ui.list;

    public class AndroidOptionsListVModel : AbstractOptionsListVModel
    {
        private static readonly string TAG_OPTIONS_LIST_DIALOG = "options_list_dialog";

        private OptionsListDialogFragment Dialog;

        public AndroidOptionsListVModel() : base()
        {
        }

        public override void Close()
        {
            // Show must run first, since Dialog is null until then.
            Dialog.Dismiss();
        }

        public override void Show()
        {
            Dialog = OptionsListDialogFragment.NewInstance(this);

            var current_activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            if (current_activity.Activity is FragmentActivity)
            {
                Dialog.Show((current_activity.Activity as FragmentActivity).SupportFragmentManager, TAG_OPTIONS_LIST_DIALOG);
            }
        }
    }
}
