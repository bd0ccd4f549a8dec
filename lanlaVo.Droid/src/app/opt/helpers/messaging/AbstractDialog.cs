using System;

using Android.Graphics;
using Android.Support.V4.App;

using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

using lanlaVo.cs.app.opt;
using lanlaVo.cs.app.opt.helpers.messaging;

namespace lanlaVo.Droid.cs.app.opt.helpers.messaging
{
    /// <summary>
    /// A core dialog shown as a GeneralMsgDialogFragment in the colours and icon the subclass sets,
    /// with its title, message and action items; a chosen action goes to EvtListener and closing
    /// raises DialogCloseHandler.
    /// </summary>
    public abstract class AbstractDialog : OPTBaseDialog
    {
        protected Color color, alt_color, text_color, alt_txt_color;
        protected int icon_id;

        public Action<OPTBaseDialog, OPTAction, string> EvtListener;

        private GeneralMsgDialogFragment _fragment;

        /// <summary>
        /// Built on first use from the colours, icon and items set by then.
        /// </summary>
        protected GeneralMsgDialogFragment fragment
        {
            get
            {
                if (_fragment == null)
                {
                    _fragment = GeneralMsgDialogFragment.NewInstance(color.ToArgb(), alt_color.ToArgb(), text_color.ToArgb(), alt_txt_color.ToArgb(), icon_id, ITEMS,
                        (action, value) => EvtListener?.Invoke(this, action, value));
                    _fragment.SetOnDismissListener(() => DialogCloseHandler?.Invoke(this, new DialogCloseHandler(this)));
                }
                return _fragment;
            }
        }

        protected AbstractDialog() : base()
        {
        }

        public virtual OPTBaseDialog show(FragmentManager fm, string tag, int duration_to_close, Action<OPTBaseDialog, OPTAction, string> callback)
        {
            EvtListener = callback;

            fragment.Title = TITLE;
            fragment.Msg = MESSAGE;

            fragment.Show(fm, tag);

            return this;
        }

        /// <summary>
        /// Shows on the top activity when it can hold fragments; otherwise nothing is shown.
        /// </summary>
        public override OPTBaseDialog show(string tag, int duration_to_close, Action<OPTBaseDialog, OPTAction, string> callback, bool cancelable)
        {
            if (Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity is FragmentActivity activity)
            {
                fragment.Cancelable = cancelable;
                show(activity.SupportFragmentManager, tag, duration_to_close, callback);
            }

            return this;
        }

        public override void requestClose()
        {
            fragment.requestClose();
        }

        public override void dismiss()
        {
            fragment.Dismiss();
        }
    }
}
