/*
 * Benefit-editing step for entering a cover count. It finds the count field once the view exists
 * and raises the keyboard for it on start. On stop it hides the keyboard only when the step
 * controller has moved to a position before this step.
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
using Plugin.CurrentActivity;

namespace lanlaVo.Droid.cs.views_fragments.promotion
{
    public class EditBenefitCoverFragment : BaseFragment<EditBenefitCoverVModel>
    {
        private EditText input_cover_count;

        protected override int LayoutId => Resource.Layout.fragment_edit_benefit_cover;

        public EditBenefitCoverFragment() { }

        public static EditBenefitCoverFragment NewInstance(EditBenefitCoverVModel view_model)
        {
            EditBenefitCoverFragment fragment = new EditBenefitCoverFragment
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

            // mView is the base class's inflated view; the field is looked up here so OnStart can
            // use it.
            input_cover_count = this.mView.FindViewById<EditText>(Resource.Id.count);
        }

        public override void OnStart()
        {
            base.OnStart();

            lanlaVo.Droid.cs.app.opt.helpers.AndroidSpecificActions.ShowKeyboard(Activity, this.mView, input_cover_count);
        }

        public override void OnStop()
        {
            base.OnStop();

            // For example, with Step 3, stopping at CurrentPos 2 hides the keyboard, while
            // CurrentPos 3 or 4 leaves it shown. OnStop runs before OnDestroy clears ViewModel, so
            // the model is still set here.
            if (ViewModel.Controller.CurrentPos < ((AbEditBenefitStep)ViewModel).Step)
            {
                lanlaVo.Droid.cs.app.opt.helpers.AndroidSpecificActions.HideKeyboard(Activity, input_cover_count);
            }
        }
    }
}
