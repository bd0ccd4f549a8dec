/*
 * Yes/No checkout dialog with a total-spent text field, built on YesNoActionDialogFragment with
 * its own layout. The view model, callback and optionally an icon are supplied through the
 * constructor or through Show, which displays the dialog on the current top activity under
 * TAG_DIALOG. When the view is created, the input field takes focus and the soft keyboard is
 * requested. When the dialog is dismissed, the keyboard is hidden before the base dismissal runs.
 */
using System;

using Android.Content;

using Android.Graphics.Drawables;

using Android.OS;
using Android.Support.Design.Widget;

using Android.Support.V4.App;
using Android.Views;
using Android.Views.InputMethods;

using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.app.opt.view_models.messaging;
using lanlaVo.cs.view_models.reservation;
using lanlaVo.cs.view_models.restaurant;

using lanlaVo.Droid.cs.app.opt.helpers.messaging;

namespace lanlaVo.Droid.cs.views_fragments.restaurant
{
    public class CheckoutYesNoActionDialogFragment : YesNoActionDialogFragment, IFactoryCheckoutYesNoViewModel
    {
        private TextInputEditText input_total_spent;

        /// <summary>
        /// Supplies the checkout layout, which holds the input_total_spent field looked up in
        /// OnCreateView.
        /// </summary>
        protected override int LayoutId
        {
            get { return Resource.Layout.frg_dialog_checkout_yesno; }
        }

        public CheckoutYesNoActionDialogFragment() { }

        /// <summary>
        /// Sets the same view model and callback that Show assigns, plus the icon drawable, so the
        /// instance is ready before it is shown.
        /// </summary>
        public CheckoutYesNoActionDialogFragment(
            CheckoutYesNoDialogVModel view_model,
            Drawable icon,
            Action<string, YesNoDialogVModel, YesNoChoice> callback_handler)
        {
            this.ViewModel = view_model;
            this.CallBackHandler = callback_handler;
            this.icon_drawable = icon;
        }

        public override void Show(YesNoDialogVModel view_model, Action<string, YesNoDialogVModel, YesNoChoice> callback_handler)
        {
            this.ViewModel = view_model;
            this.CallBackHandler = callback_handler;
            var top_activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            // The cast requires the top activity to be a FragmentActivity. The view model and
            // callback are assigned before showing, so they are in place when the view is created.
            this.Show(((FragmentActivity)top_activity.Activity).SupportFragmentManager, TAG_DIALOG);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // Recreated by the system without a view model: the base closes it and has no layout.
            if (VM == null)
            {
                return view;
            }
            this.input_total_spent = view.FindViewById<TextInputEditText>(Resource.Id.input_total_spent);
            this.input_total_spent.RequestFocus();
            // StateVisible asks the window to open the keyboard, and ShowSoftInput below makes a
            // second request for the focused field. Any exception from that request is ignored, so
            // the dialog still opens.
            this.Dialog.Window.SetSoftInputMode(SoftInput.StateVisible);
            try
            {
                InputMethodManager inputMethodManager = (InputMethodManager)this.Activity.GetSystemService(Context.InputMethodService);
                inputMethodManager.ShowSoftInput(this.input_total_spent, ShowFlags.Implicit);
            }
            catch (Exception)
            {

            }
            return view;
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            return dialog;
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            try
            {
                InputMethodManager inputMethodManager = (InputMethodManager)this.Activity.GetSystemService(Context.InputMethodService);
                // Hiding uses the activity's focused view. If there is none or the service lookup
                // fails, the exception is swallowed and base.OnDismiss still runs.
                inputMethodManager.HideSoftInputFromWindow(this.Activity.CurrentFocus.WindowToken, 0);
            }
            catch (Exception)
            {

            }
            base.OnDismiss(dialog);
        }
    }
}
