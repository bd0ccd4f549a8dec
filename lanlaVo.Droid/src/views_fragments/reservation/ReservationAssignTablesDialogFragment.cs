/*
 * Shows a titled dialog for choosing a table to assign. It embeds a table-status child fragment
 * that is bound to the list model's AssignTablesVModel. ShowViewModel has to run first, because
 * OnCreateView reads this.ViewModel. ShowViewModel sets the model, wires the selection callback
 * and shows the dialog on the top activity's support fragment manager. A selected table goes to
 * DoAssignTable, whose callbacks toggle the loading indicator and, on success, pass the JSON
 * result on and close the dialog.
 */
using Android.Support.V4.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Android.Content.Res;
using lanlaVo.cs.services.reservation;
using lanlaVo.cs.view_models.reservation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using lanlaVo.Droid.cs.app.opt.ui.dialog;
using lanlaVo.Droid.cs.views_fragments.restaurant;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.cs.network;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.app.opt.utils;
using Newtonsoft.Json.Linq;

namespace lanlaVo.Droid.cs.views_fragments.reservation
{
    public class ReservationAssignTablesDialogFragment : DialogFragmentWithTitle<ReservationAssignTablesListVModel>, IFactoryRsvnAssignTables
    {
        /// <summary>
        /// Tag under which this dialog is added to the activity's support fragment manager.
        /// </summary>
        private static readonly string TAG_ASSIGN_TABLES = "assign_tables_fragment";

        private TableStatusFragment<ReservationAssignTablesVModel> fragment;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            this.title.Text = TextHelper.GetDisplayText("action_assign_table");

            // Looks up the child by the shared content tag, so a child that Android restored with
            // the dialog is reused and a second copy is not stacked on top of it.
            this.fragment = this.ChildFragmentManager.FindFragmentByTag(DialogFragmentWithoutTitle.TAG_CONTENT_FRAGMENT) as TableStatusFragment<ReservationAssignTablesVModel>;
            if (this.fragment == null)
            {
                FragmentTransaction ft = this.ChildFragmentManager.BeginTransaction();
                this.fragment = TableStatusFragment<ReservationAssignTablesVModel>.NewInstance(this.ViewModel.AssignTablesVModel);
                // The child goes into the container given by this resource ID, under the same tag
                // that the lookup above searches for.
                ft.Add(2131231421, this.fragment, DialogFragmentWithoutTitle.TAG_CONTENT_FRAGMENT);
                ft.Commit();
            }
            return view;
        }

        public void RequestClose()
        {
            this.Dismiss();
        }

        public void ShowViewModel(IMvxViewModel view_model)
        {
            this.ViewModel = (ReservationAssignTablesListVModel)view_model;
            this.DataContext = this.ViewModel;

            // Plain assignment replaces any earlier handler, so only this dialog reacts to a table
            // selection.
            this.ViewModel.TableSelectedEvt = OnTableSelected;
            IMvxAndroidCurrentTopActivity mvx_android_ca = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            // If the top activity is not a support FragmentActivity, the dialog is never shown,
            // although the model and handler are already wired.
            if (mvx_android_ca.Activity is Android.Support.V4.App.FragmentActivity)
            {
                this.Show(((Android.Support.V4.App.FragmentActivity)mvx_android_ca.Activity).SupportFragmentManager, TAG_ASSIGN_TABLES);
            }
        }

        private void OnTableSelected(IMvxViewModel view_model, TableStatusItemSelectedEvt evt)
        {
            this.ViewModel.DoAssignTable(evt.Table, 
                () => {
                    ShowLoading();
                }, 
                () => {
                    HideLoading(); 
                }, 
                (JObject json) => {
                    // With no TableMovedResultHandler set, the null-conditional call does nothing
                    // and the dialog still closes.
                    this.ViewModel.TableMovedResultHandler?.Invoke(this.ViewModel, json);
                    this.RequestClose();
                });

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
    }
}
