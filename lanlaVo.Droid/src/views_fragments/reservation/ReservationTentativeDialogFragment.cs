/*
 * Shows an untitled dialog of actions for a tentative reservation, bound to a
 * ReservationTentativeActionsVModel. Callers create it with NewInstacne and then call
 * ShowViewModel. ShowViewModel sets the model and data context, links the model's start and finish
 * loading events to a progress dialog, and hands the model a CloseDialog callback. It then shows
 * the dialog on the top activity's support fragment manager. OnCreate builds the progress dialog
 * that those loading events show and hide.
 */
using Android.Support.V4.App;

using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.App;

using MvvmCross.Platform.Droid.Platform;
using lanlaVo.Droid.cs.app.opt.ui.dialog;
using lanlaVo.cs.view_models.reservation;
using lanlaVo.cs.app.opt.utils;


namespace lanlaVo.Droid.cs.views_fragments.reservation
{
    public class ReservationTentativeDialogFragment : DialogFragmentWithoutTitle<ReservationTentativeActionsVModel>
    {
        private static readonly string TAG_TENTATIVE_ACTIONS = "tentative_actions";

        protected override int LayoutId => 2131427433;

        /// <summary>
        /// Stays null until OnCreate builds it; the loading event handlers use it.
        /// </summary>
        private global::Android.App.ProgressDialog pdialog = null;

        public ReservationTentativeDialogFragment() { }

        public static ReservationTentativeDialogFragment NewInstacne()
        {
            ReservationTentativeDialogFragment obj = new ReservationTentativeDialogFragment();
            Bundle args = new Bundle();
            obj.Arguments = args;
            return obj;
        }

        public override void OnAttach(global::Android.App.Activity activity)
        {
            base.OnAttach(activity);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.pdialog = new global::Android.App.ProgressDialog(this.Context);
            // Not cancelable, so the user cannot dismiss it while the model is loading; only
            // finishLoadingEvt hides it.
            this.pdialog.SetCancelable(false);
            this.pdialog.SetMessage(TextHelper.GetDisplayText("msg_loading"));
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);
            return view;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnDetach()
        {
            base.OnDetach();
        }

        public override void OnPause()
        {
            base.OnPause();
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        public override void OnStart()
        {
            base.OnStart();
            if (this.Dialog != null)
            {
                // Makes the window background transparent so only the layout's own background is
                // drawn.
                this.Dialog.Window.SetBackgroundDrawable(new ColorDrawable(global::Android.Graphics.Color.Transparent));
            }
        }

        public override void OnStop()
        {
            base.OnStop();
        }

        public void CloseDialog()
        {
            this.Dismiss();
        }

        public void ShowViewModel(ReservationTentativeActionsVModel view_model)
        {
            this.ViewModel = view_model;
            this.DataContext = this.ViewModel;

            // The handlers are added with +=, so each call of ShowViewModel with the same model
            // adds another pair of handlers.
            this.ViewModel.startLoadingEvt += delegate
            {
                this.pdialog.Show();
            };

            this.ViewModel.finishLoadingEvt += delegate
            {
                // Hide keeps the progress dialog alive, so the next start event can show the same
                // instance again.
                this.pdialog.Hide();
            };

            // The view model closes this dialog through this callback when its action is finished.
            this.ViewModel.CloseDialog = CloseDialog;

            IMvxAndroidCurrentTopActivity mvx_android_ca = MvvmCross.Platform.Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            // Unless the top activity is a support FragmentActivity, nothing is shown, although
            // the model and handlers are already wired.
            if (mvx_android_ca.Activity is global::Android.Support.V4.App.FragmentActivity)
            {
                this.Show(((global::Android.Support.V4.App.FragmentActivity)mvx_android_ca.Activity).SupportFragmentManager, TAG_TENTATIVE_ACTIONS);
            }
        }
    }
}
