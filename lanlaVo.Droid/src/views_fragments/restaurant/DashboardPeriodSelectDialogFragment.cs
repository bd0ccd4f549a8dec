/*
 * Shows a period picker inside a dialog and hands the confirmed choice to listeners. ShowViewModel
 * must run first: it sets the wrapper view model and shows the dialog on the top activity.
 * OnCreateView then reads ViewModel.InnerViewModel, so the view model has to be set before the
 * view is built. The inner DashboardPeriodSelectFragment gets that same inner view model object,
 * so its selections are what the confirm button reads and packs into a DashboardArgsChangedEvt.
 * Dismissal by close, by confirm or by other means reaches OnDismissHandler.
 */
using System;

using Android.Content;
using Android.Graphics.Drawables;

using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;

using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

using lanlaVo.cs.view_models.restaurant;
using lanlaVo.cs.services.restaurant;
using lanlaVo.cs.view_models.reservation;

using lanlaVo.Droid.cs.app.opt.ui.dialog;
using lanlaVo.Droid.cs.app.opt.core.fragment;
using lanlaVo.Droid.cs.views_fragments.reservation;

using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.opt.datetime;

using static lanlaVo.cs.app.opt.utils.DisplayTextConstants;

using static lanlaVo.cs.view_models.restaurant.DashboardPeriodSelectVModel;
using lanlaVo.Droid.cs.app.opt.helpers.messaging;

namespace lanlaVo.Droid.cs.views_fragments.restaurant
{
    /// <summary>
    /// Wrapper dialog that hosts the period picker and reports the choice through
    /// OnDashboardArgsChanged only when it is confirmed.
    /// </summary>
    public class DashboardPeriodSelectDialogFragment : DialogFragmentWithoutTitle<DashboardPeriodSelectWrapperVModel>
    {
        protected override int LayoutId { get { return Resource.Layout.frg_dialog_dashboard_period; } }

        /// <summary>
        /// The only way to build this dialog from outside, since the constructor is private. The
        /// bundle is empty.
        /// </summary>
        public static DashboardPeriodSelectDialogFragment NewInstacne()
        {
            var fragment = new DashboardPeriodSelectDialogFragment();
            var args_bundle = new Bundle();
            fragment.Arguments = args_bundle;
            return fragment;
        }


        /// <summary>
        /// The embedded picker, created in OnCreateView; confirm reads the selection back from its
        /// ViewModel.
        /// </summary>
        private DashboardPeriodSelectFragment fragment = null;
        private Button action_confirm = null;
        private ImageButton action_close = null;

        /// <summary>
        /// Raised only from the confirm button, and only when the inner view model reports a time
        /// as selected.
        /// </summary>
        public event EventHandler<DashboardArgsChangedEvt> OnDashboardArgsChanged;

        /// <summary>
        /// Raised from OnDismiss, so it fires after a close, after a confirm or after any other
        /// dismissal.
        /// </summary>
        public event EventHandler<IDialogInterface> OnDismissHandler;

        private DashboardPeriodSelectDialogFragment()
        {


        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            var transaction = this.ChildFragmentManager.BeginTransaction();

            action_confirm = view.FindViewById<Button>(Resource.Id.action_confirm);
            action_close = view.FindViewById<ImageButton>(Resource.Id.action_close);

            // The inner fragment and the wrapper share one inner view model object, so no values
            // are copied between them.
            fragment = DashboardPeriodSelectFragment.NewInstance(ViewModel.InnerViewModel);
            // Changes in the inner picker refresh every binding on the wrapper, for example so the
            // confirm state follows HasTimeSelected.
            ViewModel.InnerViewModel.TimeSelectionChangeHandler = TimeSelectionChangeHandler;

            // The picker is placed in the layout's frame_container under the tag from
            // DialogFragmentWithoutTitle.
            transaction.Add(Resource.Id.frame_container, fragment, DialogFragmentWithoutTitle.TAG_CONTENT_FRAGMENT);
            transaction.Commit();

            action_close.Click += delegate
            {
                this.Dismiss();
            };

            action_confirm.Click += delegate
            {
                // Confirm does nothing until a time is picked, and the dialog stays open.
                if(ViewModel.InnerViewModel.HasTimeSelected)
                {
                    // A time is sent only for SpecificDateTime. For example, any other
                    // SelectionType sends that type with SelectedTime null.
                    OnDashboardArgsChanged?.Invoke(this, new DashboardArgsChangedEvt(
                            fragment.ViewModel,
                            fragment.ViewModel.SelectedType,
                            (fragment.ViewModel.SelectedType == SelectionType.SpecificDateTime ? fragment.ViewModel.SelectedTime : (DateTimeOffset?)null)
                        ));
                    Dismiss();
                }
                
            };
            
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Dialog is null when the fragment is not shown as a dialog, and then the window
            // styling is skipped.
            if (this.Dialog != null)
            {
                // A transparent window background replaces the default dialog background.
                this.Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.Transparent));
            }
        }

        public void ShowViewModel(IMvxViewModel view_model)
        {
            // The cast throws if the view model is not a DashboardPeriodSelectWrapperVModel.
            this.ViewModel = (DashboardPeriodSelectWrapperVModel)view_model;
            this.DataContext = ViewModel;
            var top_activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            // If the top activity is not a FragmentActivity, the view model is still set but
            // nothing is shown.
            if (top_activity.Activity is FragmentActivity)
            {
                this.Show(((FragmentActivity)top_activity.Activity).SupportFragmentManager, TAG_PERIODS_SELECTION);
            }
        }

        /// <summary>
        /// Listeners are told after the base dismiss, so the dialog is already closed when they
        /// run.
        /// </summary>
        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            OnDismissHandler?.Invoke(this, dialog);
        }


        /// <summary>
        /// Tag used to find this dialog in the activity's support fragment manager.
        /// </summary>
        private static readonly string TAG_PERIODS_SELECTION = "periods_selection";

        /// <summary>
        /// Given to the inner view model as its TimeSelectionChangeHandler, which the picker calls
        /// whenever a time is chosen or cleared.
        /// </summary>
        private void TimeSelectionChangeHandler()
        {
            // Refreshes every binding on the wrapper, including any bound to the inner view
            // model's state.
            ViewModel.RaiseAllPropertiesChanged();
        }
    }

    /// <summary>
    /// Payload of OnDashboardArgsChanged. ViewModel is the picker's view model itself, and
    /// SelectedTime is null unless Type is SpecificDateTime.
    /// </summary>
    public class DashboardArgsChangedEvt
    {
        public DashboardPeriodSelectVModel ViewModel;
        public SelectionType Type;
        public DateTimeOffset? SelectedTime;
        public DashboardArgsChangedEvt(DashboardPeriodSelectVModel view_model, SelectionType type, DateTimeOffset? selected_time)
        {
            this.ViewModel = view_model;
            this.Type = type;
            this.SelectedTime = selected_time;
        }
    }
}
