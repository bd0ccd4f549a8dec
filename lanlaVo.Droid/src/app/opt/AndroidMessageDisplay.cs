/*
 * Shows messages on Android by resolving the current top activity through MvvmCross, then
 * displaying a toast, a success or error dialog, or a toast frame inside the layout. The dialog
 * methods copy the handler's items onto a new dialog and set its title and message. They then show
 * it with the handler's DelegateHandler wrapped as the callback, or with no callback when the
 * handler is null. ShowToastAsFrame builds a view model, attaches the optional click handlers, and
 * appends a fragment when the activity can host frames.
 */
namespace lanlaVo.Droid.cs.app.opt
{
    using System;

    using MvvmCross.Platform;
    using MvvmCross.Platform.Droid.Platform;

    using SQLite;

    using Android.App;
    using Android.Views;
    using Android.Widget;
    using Android.Graphics;
    using Android.Support.V4.App;

    using lanlaVo.cs.app.opt;
    using lanlaVo.cs.app.opt.ui;
    using lanlaVo.cs.app.opt.view_models;
    using lanlaVo.cs.app.opt.view_models.messaging;
    using lanlaVo.cs.app.opt.helpers.messaging;

    using lanlaVo.Droid.cs.app.opt.helpers.messaging;
    using lanlaVo.Droid.cs.views_fragments.messages;

    public class AndroidMessageDisplay : IMessageDisplay
    {
        public void showToast(string message, int duration)
        {
            var current_activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            var activity = current_activity.Activity;

            ToastMessageHelper.showToastMessage(activity, message);
        }

        public OPTBaseDialog ShowYesNoActionDialog(string title, string message, YesNoActionHandler handler)
        {
            var current_activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            var activity = current_activity.Activity;

            return null;
        }

        public OPTBaseDialog ShowSuccessDialog(string title, string message, int duration, ActionsHandler handler, bool cancelable = true)
        {
            var current_activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            var activity = current_activity.Activity;

            OPTSuccessDialog dialog = new OPTSuccessDialog();

            if (handler != null)
            {
                // Without a handler the dialog keeps its own ITEMS and is shown with a null
                // callback.
                dialog.ITEMS = handler.ITEMS;
            }

            dialog.setTitle(title);
            dialog.setMessage(message);
            // DelegateHandler becomes the callback that receives the dialog, the chosen OPTAction
            // and a string; the first argument is the dialog's tag.
            dialog.show("success dialog", duration, handler != null ? new Action<OPTBaseDialog, OPTAction, string>(handler.DelegateHandler) : null, cancelable);

            return dialog;
        }

        public OPTBaseDialog ShowErrorDialog(string title, string message, int duration, ActionsHandler handler)
        {
            var current_activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            var activity = current_activity.Activity;

            OPTErrorDialog dialog = new OPTErrorDialog();

            if (handler != null)
            {
                dialog.ITEMS = handler.ITEMS;
            }

            dialog.setTitle(title);
            dialog.setMessage(message);
            // Uses 10 as the show duration and always makes the error dialog cancelable.
            dialog.show("error dialog", 10, handler != null ? new Action<OPTBaseDialog, OPTAction, string>(handler.DelegateHandler) : null, true);

            return dialog;
        }

        /// <summary>
        /// Show a Toast message as a frame
        /// </summary>
        public ToastFrameVModel ShowToastAsFrame(
            BaseViewModel source,
            string title, 
            string message, 
            int? badge_count, 
            ToastFrameVModel.ItemClickAction action = null,
            ToastFrameVModel.CloseClickAction close_action = null)
        {
            // A null badge_count becomes 0 through default(int), so null and 0 both give a frame
            // with a badge count of 0.
            ToastFrameVModel vmodel = new ToastFrameVModel(source.NavigationService, title, message, badge_count ?? default(int));

            // attach the action handler if available
            if (action != null)
            {
                vmodel.OnItemClick += action;
            }

            // attach the close handler if available
            if (close_action != null)
            {
                vmodel.OnCloseClick += close_action;
            }

            // get frame appendable object
            var activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

            // When the top activity cannot host frames, nothing is displayed, but the view model
            // with its handlers attached is still returned.
            if(activity is IFrameAppendable)
            {
                IFrameAppendable appendabale = (IFrameAppendable)activity;

                // The fragment is built from the same view model instance that the method returns.
                var fragment = AndroidToastFrameFragment.NewInstance(vmodel);

                appendabale.AppendFrameToBottom(fragment);
            }

            return vmodel;
        }


    }
}
