/*
 * Three portrait screens of SMS verification, each showing its own layout bound to its view model
 * with BuildMenu off. The whitelist screen also adds a CountryListFragment, fed by the view
 * model's CountryListSelector, into its country_list_frag container. The registration and code
 * screens only show their layouts.
 */
using Android.App;
using Android.Content.PM;
using lanlaVo.cs.view_models.auth;
using lanlaVo.Droid.cs.app.opt.core;
using lanlaVo.Droid.cs.app.opt.layouts.fragments.location;

namespace lanlaVo.Droid.cs.views.auth
{
    [Activity(Label = "title_registration", ScreenOrientation = ScreenOrientation.Portrait)]
    public class VerifySmsActivity : OPTBaseLayoutActivity<VerifySmsVModel>
    {
        protected override int LayoutId => Resource.Layout.activity_verify_sms;
        protected override bool BuildMenu => false;
    }

    [Activity(Label = "title_login_verification", ScreenOrientation = ScreenOrientation.Portrait)]
    public class VerifySmsWhitelistActivity : OPTBaseLayoutActivity<VerifySmsWhitelistVModel>
    {
        protected override int LayoutId => Resource.Layout.activity_verify_sms_whitelist;
        protected override bool BuildMenu => false;

        protected override void OnViewModelSet()
        {
            // Runs before the transaction, so the layout, and with it the container, exists when
            // the fragment is added.
            base.OnViewModelSet();

            // The area code is picked in the country list, as on the sign-up form.
            SupportFragmentManager.BeginTransaction()
                .Add(Resource.Id.country_list_frag, CountryListFragment.NewInstance(ViewModel.CountryListSelector))
                .Commit();
        }
    }

    [Activity(Label = "title_login_verification", ScreenOrientation = ScreenOrientation.Portrait)]
    public class VerifySmsWhitelistVerifyActivity : OPTBaseLayoutActivity<VerifySmsWhitelistVerifyVModel>
    {
        protected override int LayoutId => Resource.Layout.layout_verify_code;
        protected override bool BuildMenu => false;
    }
}
