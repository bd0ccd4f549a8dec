/*
 * Success-styled dialog: it sets the inherited color and icon fields from app resources, as the
 * error dialog does but with the success color and icon. Its show override finds a fragment
 * manager on its own, from the current top activity.
 */
using System;

using Android.App;
using Android.OS;
using Android.Content;
using Android.Graphics.Drawables;

using static Android.Views.View;
using static Android.Views.ViewGroup;

using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;

using Android.Support.V4.App;

using lanlaVo.cs.app.opt.view.messaging;
using lanlaVo.cs.app.opt.view_models.messaging;


using lanlaVo.cs.app.opt;
using lanlaVo.cs.app.opt.helpers.messaging;

using MvvmCross.Platform.Droid.Platform;

namespace lanlaVo.Droid.cs.app.opt.helpers.messaging
{
    public class OPTSuccessDialog: AbstractDialog
    {
        public OPTSuccessDialog()
            :base()
        {
            // An activity must be on top at construction, because the colors come from its
            // resources.
            var current_top_activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();

            color = current_top_activity.Activity.Resources.GetColor(Resource.Color.app_succes);
            alt_color = current_top_activity.Activity.Resources.GetColor(Resource.Color.white);
            text_color = current_top_activity.Activity.Resources.GetColor(Resource.Color.white);
            alt_txt_color = current_top_activity.Activity.Resources.GetColor(Resource.Color.alt_text);
            icon_id = Resource.Drawable.ic_action_success;
        }

        /// <summary>
        /// Shows the dialog only when the top activity is a FragmentActivity, through the overload
        /// that takes its SupportFragmentManager. Otherwise nothing is shown, yet the dialog is
        /// still returned, so callers cannot tell the two cases apart.
        /// </summary>
        public override OPTBaseDialog show(string tag, int duration_to_close, Action<OPTBaseDialog, OPTAction, string> callback, bool cancelable = true)
        {
            var current_top_activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();

            if (current_top_activity.Activity is Android.Support.V4.App.FragmentActivity)
            {
                var fm  = (current_top_activity.Activity as FragmentActivity).SupportFragmentManager;

                show(fm,tag,duration_to_close,callback);
            }

            return this;
        }
    }
}
