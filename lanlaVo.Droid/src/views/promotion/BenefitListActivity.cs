/*
 * Shows the offer list, single-top and portrait. Each tap gets a new actions view model for the
 * holder's item with the list's navigation service, and the dialog is shown under the tag
 * benefit_item_actions.
 */
using Android.App;
using Android.Content.PM;
using lanlaVo.cs.view_models.promotion;
using lanlaVo.Droid.cs.app.opt.core;
using lanlaVo.Droid.cs.views_fragments.promotion;

namespace lanlaVo.Droid.cs.views.promotion
{
    [Activity(Label = "title_offers_promo", ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTop)]
    public class BenefitListActivity : OPTBaseLayoutActivity<BenefitListVModel>
    {
        protected override int LayoutId => Resource.Layout.activity_benefit_list;

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // A tapped offer opens its actions (approve, close) in a dialog.
            ViewModel.ShowActionsAction = holder =>
                new BenefitItemActionsDialogFragment(new BenefitItemActionsVModel(holder.Item, ViewModel.NavigationService))
                    .Show(SupportFragmentManager, "benefit_item_actions");
        }
    }
}
