/*
 * Shows the forgotten-password layout bound to its view model, in portrait with BuildMenu off.
 */
using Android.App;
using Android.Content.PM;
using lanlaVo.cs.view_models.auth;
using lanlaVo.Droid.cs.app.opt.core;

namespace lanlaVo.Droid.cs.views.auth
{
    [Activity(Label = "title_forget_password", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ForgetPwdActivity : OPTBaseLayoutActivity<ForgetPwdVModel>
    {
        protected override int LayoutId => Resource.Layout.activity_forget_pwd;
        protected override bool BuildMenu => false;
    }
}
