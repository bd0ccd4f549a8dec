/*
 * Defines a title-less dialog fragment bound to ReservationTentativeRejectVModel, whose content
 * view comes from the fragment_reservation_tentative_reject layout through the base class's
 * LayoutId. Instances are created through NewInstacne, which attaches an empty argument bundle.
 * OnCreate prepares a non-cancelable progress dialog with the localized loading message, and every
 * other lifecycle override only forwards to the base class.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Platform;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Core.ViewModels;
using Android.Runtime;

namespace lanlaVo.Droid.cs.views_fragments.reservation
{
    /// <summary>
    /// Registers the class under this Java name so Android can re-create the fragment by name, for
    /// example after process death.
    /// </summary>
    [Android.Runtime.Register("ReservationTentativeRejectDialogFragment")]
    public class ReservationTentativeRejectDialogFragment : lanlaVo.Droid.cs.app.opt.ui.dialog.DialogFragmentWithoutTitle<lanlaVo.cs.view_models.reservation.ReservationTentativeRejectVModel>
    {
        private const string TAG_TENTATIVE_ACTIONS = "tentative_actions";

        protected override int LayoutId => Resource.Layout.fragment_reservation_tentative_reject;

        public ReservationTentativeRejectDialogFragment()
        {
        }

        /// <summary>
        /// Used by the Xamarin runtime when it wraps an existing Java instance; transfer says who
        /// owns the JNI handle.
        /// </summary>
        protected ReservationTentativeRejectDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public static ReservationTentativeRejectDialogFragment NewInstacne()
        {
            var dialogFragment = new ReservationTentativeRejectDialogFragment();
            Bundle bundle = new Bundle();
            // An empty bundle still makes Arguments non-null for code that reads it later.
            dialogFragment.Arguments = bundle;
            return dialogFragment;
        }

        private ProgressDialog pdialog = null;
        public override void OnAttach(Activity activity)
        {
            base.OnAttach(activity);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Context is available here because OnCreate runs after the fragment is attached.
            pdialog = new ProgressDialog(Context);
            // With cancelable set to false, neither the back key nor an outside touch can dismiss
            // the progress dialog.
            pdialog.SetCancelable(false);
            pdialog.SetMessage(lanlaVo.cs.app.opt.utils.TextHelper.GetDisplayText("msg_loading"));
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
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

        public override void OnStop()
        {
            base.OnStop();
        }
    }
}
