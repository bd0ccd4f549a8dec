/*
 * Shows the login layout, single-top and portrait, with BuildMenu off. The login button sends the
 * bound username and password to the view model; the sign-up button opens SignUpActivity.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Widget;
using lanlaVo.cs.view_models.auth;
using lanlaVo.Droid.cs.app.opt.core;

namespace lanlaVo.Droid.cs.views.auth
{
    [Activity(Label = "title_login", ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTop)]
    public class LoginActivity : OPTBaseLayoutActivity<LoginVModel>
    {
        protected override int LayoutId => Resource.Layout.activity_login;
        protected override bool BuildMenu => false;

        protected override void OnViewModelSet()
        {
            // Must come first: it sets the content view, so FindViewById can find the buttons.
            base.OnViewModelSet();

            FindViewById<Button>(Resource.Id.action_login).Click += delegate
            {
                ViewModel.login(ViewModel.Username, ViewModel.Password);
            };
            FindViewById<Button>(Resource.Id.action_sign_up).Click += delegate
            {
                StartActivity(new Intent(this, typeof(SignUpActivity)));
            };
        }
    }
}
