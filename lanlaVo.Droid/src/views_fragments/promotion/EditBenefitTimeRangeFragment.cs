/*
 * Fragment for the benefit-editing step where the user picks a start time and an end time.
 * NewInstance hands the view model straight to the fragment. After the base class builds the view,
 * OnViewCreated finds the two time labels. Each label's click resolves the time selector from the
 * MvvmCross container, opens it on the view model's current value, and writes the picked time back
 * to the view model. OnDestroy releases the view model and data context.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using lanlaVo.cs;
using lanlaVo.cs.services.datetime;
using lanlaVo.cs.view_models.promotion;
using lanlaVo.Droid.cs.app.opt.core.fragment;
using lanlaVo.Droid.cs.services.datetime;

namespace lanlaVo.Droid.cs.views_fragments.promotion
{
    /// <summary>
    /// Step for choosing start and end times through the shared time picker.
    /// </summary>
    public class EditBenefitTimeRangeFragment : BaseFragment<EditBenefitTimeRangeVModel>
    {
        private TextView time_from;
        private TextView time_to;

        protected override int LayoutId => Resource.Layout.fragment_edit_benefit_time_range;

        public EditBenefitTimeRangeFragment() { }

        /// <summary>
        /// The view model is assigned directly instead of through an argument bundle, so it is not
        /// restored if the system recreates the fragment.
        /// </summary>
        public static EditBenefitTimeRangeFragment NewInstance(EditBenefitTimeRangeVModel view_model)
        {
            EditBenefitTimeRangeFragment fragment = new EditBenefitTimeRangeFragment
            {
                ViewModel = view_model,
                DataContext = view_model
            };
            return fragment;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // These lookups read mView from the base class after base.OnViewCreated has run.
            time_from = this.mView.FindViewById<TextView>(Resource.Id.time_from);
            time_to = this.mView.FindViewById<TextView>(Resource.Id.time_to);

            time_from.Click += (sender, e) =>
            {
                // The resolved selector must be an AndroidTimeSelector or the cast fails.
                AndroidTimeSelector dt = (AndroidTimeSelector)Mvx.Resolve<AbstractTimeSelector>();
                // The picker is shown through the activity's FragmentManager and starts on the
                // current StartTime; the callback replaces StartTime with the picked value.
                dt.Init(Activity.FragmentManager, new TimeActionable() { OnTimeSet = (d) => {
                    ViewModel.StartTime = d;
                } }, ViewModel.StartTime);
            };

            // The end time is stored as chosen; no ordering against the start time is applied
            // here.
            time_to.Click += (sender, e) =>
            {
                AndroidTimeSelector dt = (AndroidTimeSelector)Mvx.Resolve<AbstractTimeSelector>();
                // The picker starts on the current EndTime, and its callback overwrites EndTime.
                dt.Init(Activity.FragmentManager, new TimeActionable() { OnTimeSet = (d) => {
                    ViewModel.EndTime = d;
                } }, ViewModel.EndTime);
            };
        }

        public override void OnStart()
        {
            base.OnStart();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();


            // Clearing both references on destroy lets the view model be released even if the
            // fragment object stays reachable.
            ViewModel = null;
            DataContext = null;
        }
    }
}
