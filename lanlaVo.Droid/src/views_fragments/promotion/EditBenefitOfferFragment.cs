/*
 * Benefit-editing step for entering an offer count. The count field is found when the view is
 * created, and the keyboard is shown for it on start. On stop the keyboard is hidden only when the
 * step controller is at or past this step.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;
using lanlaVo.cs;
using lanlaVo.cs.view_models.promotion;
using lanlaVo.Droid.cs.app.opt.core;
using lanlaVo.Droid.cs.app.opt.core.fragment;
using lanlaVo.Droid.cs.app.opt.helpers;

namespace lanlaVo.Droid.cs.views_fragments.promotion
{
    public class EditBenefitOfferFragment : BaseFragment<EditBenefitOfferVModel>
    {
        private EditText input_offer_count;

        protected override int LayoutId => Resource.Layout.fragment_edit_benefit_offer;

        public EditBenefitOfferFragment() { }

        public static EditBenefitOfferFragment NewInstance(EditBenefitOfferVModel view_model)
        {
            EditBenefitOfferFragment fragment = new EditBenefitOfferFragment
            {
                ViewModel = view_model,
                DataContext = view_model
            };
            return fragment;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();


            ViewModel = null;
            DataContext = null;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // This uses mView from the base class, so the field is ready by the time OnStart runs.
            input_offer_count = this.mView.FindViewById<EditText>(Resource.Id.count);
        }

        public override void OnStart()
        {
            base.OnStart();

            AndroidSpecificActions.ShowKeyboard(Activity, this.mView, input_offer_count);
        }

        public override void OnStop()
        {
            base.OnStop();

            // For example, with Step 2, stopping at CurrentPos 2 or 3 hides the keyboard, while
            // CurrentPos 1 leaves it shown. This is the opposite test to the one in the
            // cover-count step.
            if (ViewModel.Controller.CurrentPos >= ((AbEditBenefitStep)ViewModel).Step)
            {
                AndroidSpecificActions.HideKeyboard(Activity, input_offer_count);
            }
        }
    }
}
