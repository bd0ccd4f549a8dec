/*
 * Error-styled dialog: it sets the inherited color and icon fields from app resources, with an
 * error color as the main color and white and alt-text colors for the rest.
 */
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
    public class OPTErrorDialog: AbstractDialog
    {
        public OPTErrorDialog()
            :base()
        {
            // Colors are read from the current top activity's resources at construction, so an
            // activity must be on top when this dialog is created.
            var current_top_activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();

            color = current_top_activity.Activity.Resources.GetColor(Resource.Color.app_error);
            alt_color = current_top_activity.Activity.Resources.GetColor(Resource.Color.white);
            text_color = current_top_activity.Activity.Resources.GetColor(Resource.Color.white);
            alt_txt_color = current_top_activity.Activity.Resources.GetColor(Resource.Color.alt_text);
            icon_id = Resource.Drawable.ic_action_cross;
        }
    }
}
