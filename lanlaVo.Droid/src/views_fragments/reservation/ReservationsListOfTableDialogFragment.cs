/*
 * Shows a titled dialog that lists the reservations of one table. It embeds a
 * ReservationPageListFragment built for ViewModel.Table. ShowViewModel sets the model and shows
 * the dialog only when the top activity is a support FragmentActivity. OnCreateView reads Table
 * for the title and for the embedded page, so the model must be set before the view is created.
 */
using Android.Support.V4.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Android.Content.Res;
using lanlaVo.cs.services.reservation;
using lanlaVo.cs.view_holders.reservation;
using lanlaVo.cs.view_models.reservation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.Droid.cs.app.opt.ui.dialog;
using lanlaVo.Droid.cs.views.reservation;


namespace lanlaVo.Droid.cs.views_fragments.reservation
{
    public class ReservationsListOfTableDialogFragment : DialogFragmentWithTitle<ReservationListOfTableVModel>, IFactoryRsvnList
    {
        private static readonly string TAG_RSVN_LIST = "reservations_list";

        private ReservationPageListFragment fragment;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            // The title text takes two empty values and then the table's name as its arguments.
            this.title.Text = TextHelper.GetDisplayText("title_rsvns_of_table", "", "", this.ViewModel.Table.Name);
            // Sets the wrapper's background from a color resource.
            this.wrapper.SetBackgroundColor(this.Resources.GetColor(2131034277));

            // Reuses a child restored under the content tag instead of adding a second list page.
            this.fragment = this.ChildFragmentManager.FindFragmentByTag(DialogFragmentWithoutTitle.TAG_CONTENT_FRAGMENT) as ReservationPageListFragment;
            if (this.fragment == null)
            {
                FragmentTransaction ft = this.ChildFragmentManager.BeginTransaction();
                // The table factory makes the page start loading as soon as its view exists.
                this.fragment = ReservationPageListFragment.NewInstance(this.ViewModel.Table);
                ft.Add(2131231421, this.fragment, DialogFragmentWithoutTitle.TAG_CONTENT_FRAGMENT);
                ft.Commit();
            }
            return view;
        }

        public void RequestClose()
        {
            this.Dismiss();
        }

        public override void OnStart()
        {
            base.OnStart();
            if (this.Dialog != null)
            {
                this.Dialog.Window.SetBackgroundDrawable(new ColorDrawable(global::Android.Graphics.Color.Transparent));
            }
        }

        public void ShowViewModel(IMvxViewModel view_model)
        {
            IMvxAndroidCurrentTopActivity mvx_android_ca = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            if (mvx_android_ca.Activity is Android.Support.V4.App.FragmentActivity)
            {
                // The model is set only inside this check, so when the top activity does not
                // qualify, neither the model nor the dialog changes.
                this.ViewModel = (ReservationListOfTableVModel)view_model;
                this.DataContext = (ReservationListOfTableVModel)view_model;
                this.Show(((Android.Support.V4.App.FragmentActivity)mvx_android_ca.Activity).SupportFragmentManager, TAG_RSVN_LIST);
            }
        }
    }
}
