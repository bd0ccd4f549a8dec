/*
 * Benefit-editing step for choosing a start and end date. Tapping either date view resolves the
 * shared date selector and opens it on the current value. The picked date is then written back to
 * the view model.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;
using lanlaVo.cs;
using lanlaVo.cs.services.datetime;
using lanlaVo.cs.view_models.promotion;
using lanlaVo.Droid.cs.app.opt.core.fragment;
using lanlaVo.Droid.cs.services.datetime;

namespace lanlaVo.Droid.cs.views_fragments.promotion
{
    public class EditBenefitDateRangeFragment : BaseFragment<EditBenefitDateRangeVModel>
    {
        private TextView date_from;
        private TextView date_to;

        protected override int LayoutId => Resource.Layout.fragment_edit_benefit_date_range;

        public EditBenefitDateRangeFragment() { }


        public static EditBenefitDateRangeFragment NewInstance(EditBenefitDateRangeVModel view_model)
        {
            EditBenefitDateRangeFragment fragment = new EditBenefitDateRangeFragment
            {
                ViewModel = view_model,
                DataContext = view_model
            };
            return fragment;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            date_from = this.mView.FindViewById<TextView>(Resource.Id.date_from);
            date_to = this.mView.FindViewById<TextView>(Resource.Id.date_to);

            date_from.Click += (sender, e) =>
            {
                // The resolved AbstractDateSelector must be an AndroidDateSelector, or this cast
                // throws InvalidCastException.
                AndroidDateSelector ds = (AndroidDateSelector)Mvx.Resolve<AbstractDateSelector>();
                ds.Init(Activity.FragmentManager, new DateActionable() { OnDateSet = (dt) => {
                    // The start date is stored as picked, with no comparison to EndDate.
                    ViewModel.StartDate = dt;
                } }, ViewModel.StartDate);
            };

            date_to.Click += (sender, e) =>
            {
                AndroidDateSelector ds = (AndroidDateSelector)Mvx.Resolve<AbstractDateSelector>();
                ds.Init(Activity.FragmentManager, new DateActionable() { OnDateSet = (dt) => {

                    // An end date before the start is raised to the start. For example, if the
                    // start is the 10th of a month and the 5th is picked, EndDate becomes the
                    // 10th.
                    if (dt < ViewModel.StartDate) dt = ViewModel.StartDate;


                    ViewModel.EndDate = dt;
                } }, ViewModel.EndDate);
            };
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            // Clearing both releases the fragment's hold on the view model once the fragment is
            // destroyed.
            ViewModel = null;
            DataContext = null;
        }
    }
}
