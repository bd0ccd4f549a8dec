/*
 * Builds an offer step by step. The view model calls ShowItemAction with a step index, and the
 * activity puts the fragment that matches that step into fragment_container.
 */
using Android.App;
using Android.Content.PM;
using Android.Support.V4.App;
using lanlaVo.cs.view_models.promotion;
using lanlaVo.Droid.cs.app.opt.core;
using lanlaVo.Droid.cs.views_fragments.promotion;

namespace lanlaVo.Droid.cs.views.promotion
{
    /// <summary>
    /// Hosts the five steps of an offer (dates, times, covers, offer, confirmation), one at a time.
    /// </summary>
    [Activity(Label = "title_new_benefit", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = Android.Views.SoftInput.AdjustResize)]
    public class EditBenefitActivity : OPTBaseLayoutActivity<EditBenefitVModel>
    {
        protected override int LayoutId => Resource.Layout.activity_edit_benefit;

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // Set after the base call, so the container exists before any step is shown.
            ViewModel.ShowItemAction = ShowStep;
        }

        private void ShowStep(int pos)
        {
            var step = ViewModel.Items[pos];
            // Chosen by the step's view-model type; a step that matches none of the first four is
            // cast to the confirm view model, and any other type throws InvalidCastException.
            Fragment fragment =
                step is EditBenefitDateRangeVModel date_range ? EditBenefitDateRangeFragment.NewInstance(date_range) :
                step is EditBenefitTimeRangeVModel time_range ? EditBenefitTimeRangeFragment.NewInstance(time_range) :
                step is EditBenefitCoverVModel cover ? EditBenefitCoverFragment.NewInstance(cover) :
                step is EditBenefitOfferVModel offer ? EditBenefitOfferFragment.NewInstance(offer) :
                (Fragment)EditBenefitConfirmFragment.NewInstance((EditBenefitConfirmVModel)step);
            // Replace, not add, keeps only one step in the container at a time; no back stack
            // entry is made.
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.fragment_container, fragment).Commit();
        }
    }
}
