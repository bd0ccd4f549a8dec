using Android.App;
using Android.Content.PM;
using Android.OS;
using MvvmCross.Core.Navigation;
using MvvmCross.Platform;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.view_models.promotion;
using lanlaVo.Droid.cs.app.opt.core;
using lanlaVo.Droid.cs.app.opt.helpers;

namespace lanlaVo.Droid.cs.views.promotion
{
    /// <summary>
    /// Approves or rejects the offer given as JSON text under ARG_INI_DATA; either asks for the
    /// user's password first.
    /// </summary>
    [Activity(Label = "title_approve_benefit", ScreenOrientation = ScreenOrientation.Portrait)]
    public class BenefitApprovalActivity : OPTBaseLayoutActivity<BenefitApprovalVModel>
    {
        protected override int LayoutId => Resource.Layout.activity_benefit_approval;

        public const string ARG_INI_DATA = "ini_data";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The view model needs the offer, so it is made here rather than by the loader.
            var benefit = Benefit.MakeModel(JObject.Parse(Intent.GetStringExtra(ARG_INI_DATA)));
            ViewModel = new BenefitApprovalVModel(benefit, Mvx.Resolve<IMvxNavigationService>());
            base.OnCreate(savedInstanceState);
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            ViewModel.RequestApprovalAction = ViewModel.RequestDenialAction = AskPassword;
            ViewModel.RequestCloseAction = Finish;
        }

        private void AskPassword()
        {
            AndroidSpecificActions.AskPassword(password => ViewModel.Password = password);
        }
    }
}
