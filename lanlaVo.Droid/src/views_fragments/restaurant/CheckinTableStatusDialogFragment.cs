/*
 * Dialog for picking a table at check-in. ShowViewModel assigns the CheckinTableStatusListVModel
 * and shows the dialog on the current top activity. OnCreateView then reads that view model, so it
 * must already be set. The dialog hosts a TableStatusFragment child bound to the view model's
 * TableStatusVM and relays the child's item selections to the view model's TableSelectedEvts, with
 * this dialog as the sender. RequestClose dismisses it.
 */
using Android.Support.V4.App;

using Android.OS;
using Android.Views;

using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.services;
using lanlaVo.cs.services.restaurant;
using lanlaVo.cs.view_models.restaurant;

using lanlaVo.Droid.cs.app.opt.ui.dialog;

namespace lanlaVo.Droid.cs.views_fragments.restaurant
{
    public class CheckinTableStatusDialogFragment : DialogFragmentWithTitle<CheckinTableStatusListVModel>, IFactoryCheckinTbStatus
    {
        /// <summary>
        /// Tag under which the dialog is added to the top activity's support fragment manager.
        /// </summary>
        private static readonly string TAG_CHECKIN_DIALOG = "checkin_tb_status_dialog";

        private TableStatusFragment<CheckinTableStatusVModel> fragment;

        public CheckinTableStatusDialogFragment()
        {
        }

        public override void OnAttach(Android.App.Activity activity)
        {
            base.OnAttach(activity);
        }

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // The title view comes from the base class's OnCreateView, so it is set only after
            // that call.
            this.title.Text = TextHelper.GetDisplayText(DisplayTextConstants.TITLE_SELECT_TABLE);

            FragmentTransaction transaction = this.ChildFragmentManager.BeginTransaction();

            // The null-conditional invoke turns a selection into a no-op when TableSelectedEvts
            // has no subscriber.
            this.ViewModel.TableStatusVM.ItemSelectedEvts += (object sender, TableStatusItemSelectedEvt evt) =>
                 this.ViewModel.TableSelectedEvts?.Invoke(this, evt);

            this.fragment = TableStatusFragment<CheckinTableStatusVModel> .NewInstance(this.ViewModel.TableStatusVM);
            // The child goes into frame_container through the child fragment manager and is tagged
            // with the shared content-fragment tag.
            transaction.Add(Resource.Id.frame_container, this.fragment, DialogFragmentWithoutTitle.TAG_CONTENT_FRAGMENT);
            transaction.Commit();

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

        public override void OnSaveInstanceState(Android.OS.Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        public override void OnStart()
        {
            base.OnStart();
            if (this.Dialog != null)
            {
                // A transparent window background replaces the default dialog window background,
                // so only the layout's own drawing shows.
                this.Dialog.Window.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Transparent));
            }
        }

        public override void OnStop()
        {
            base.OnStop();
        }

        public void ShowViewModel(IMvxViewModel view_model)
        {
            this.ViewModel = (CheckinTableStatusListVModel)view_model;
            this.DataContext = ViewModel;
            var top_activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            // If the top activity is not a FragmentActivity, nothing is shown, although the view
            // model has already been assigned.
            if (top_activity.Activity is FragmentActivity)
            {
                this.Show(((FragmentActivity)top_activity.Activity).SupportFragmentManager, TAG_CHECKIN_DIALOG);
            }
        }

        public void RequestClose()
        {
            this.Dismiss();
        }
    }
}
