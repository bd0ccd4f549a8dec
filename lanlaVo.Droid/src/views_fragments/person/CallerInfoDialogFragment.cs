/*
 * Dialog that shows caller details for a CallerInfoWrapperVModel by hosting a CallerInfoFragment
 * as a child. ShowViewModel stores and binds the wrapper, then shows the dialog over the current
 * top activity. OnCreateView builds the child from the wrapper's area code and number and hands it
 * RequestClose, so the child can close the dialog. When the dialog is dismissed, OnDismiss clears
 * the call-actions dialog held by OPTActivityHelper.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using lanlaVo.cs;
using lanlaVo.cs.services;
using lanlaVo.cs.view_models.person;
using lanlaVo.Droid.cs.app.opt.ui.dialog;

namespace lanlaVo.Droid.cs.views_fragments.person
{
    public class CallerInfoDialogFragment : DialogFragmentWithoutTitle<CallerInfoWrapperVModel>, IFactoryVMWrapperService
    {
        private static readonly string TAG_CALLER_INFO_DIALOG = "caller_info_dialog";

        public CallerInfoDialogFragment() { }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);


        }

        private CallerInfoFragment fragment;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View v = base.OnCreateView(inflater, container, savedInstanceState);

            FragmentTransaction ft = ChildFragmentManager.BeginTransaction();
            fragment = CallerInfoFragment.NewInstance(ViewModel.AreaCode, ViewModel.Tel);
            fragment.ViewModel.RequestCloseAction = RequestClose;
            ft.Add(Resource.Id.content, fragment, DialogFragmentWithoutTitle.TAG_CONTENT_FRAGMENT);
            ft.Commit();

            return v;
        }

        public override void OnStart()
        {
            base.OnStart();

            if (Dialog != null)
            {
                // A transparent window background leaves only the hosted layout's own backgrounds
                // visible. This step is skipped when no Dialog exists.
                Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            }
        }


        public void ShowViewModel(IMvxViewModel view_model)
        {
            // The cast throws InvalidCastException for any other view model type, and then nothing
            // is shown.
            this.ViewModel = (CallerInfoWrapperVModel)view_model;

            DataContext = this.ViewModel;


            var current_activity = Mvx.Resolve<MvvmCross.Platform.Droid.Platform.IMvxAndroidCurrentTopActivity>();
            // The dialog is shown only when the top activity is a FragmentActivity, because it
            // needs that activity's support fragment manager; otherwise nothing is shown.
            if (current_activity.Activity is FragmentActivity)
                Show((current_activity.Activity as FragmentActivity).SupportFragmentManager, TAG_CALLER_INFO_DIALOG);
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);

            lanlaVo.Droid.cs.app.opt.core.OPTActivityHelper.ClearCallActionsDialog();
        }

        public void RequestClose()
        {
            // Any exception here, such as one from a null Dialog, is caught and ignored, so a late
            // close request does nothing.
            try
            {
                if (this.Dialog.IsShowing)
                {
                    Dismiss();
                }
            }
            catch (Exception e)
            {

            }
        }
    }
}
