/*
 * Two pages of the sign-up pager, each a SignUpFormPartBaseFragment given its layout. The
 * restaurant page links its Next button's alpha to the view model and moves the activity's pager
 * one page forward on a click.
 */
namespace lanlaVo.Droid.cs.views.auth
{
    using Android.OS;

    public class SignUpFormRestaurantInfoFragment : SignUpFormPartBaseFragment
    {
        public SignUpFormRestaurantInfoFragment() : base(Resource.Layout.SignUpFormRestaurantInfoFragment)
        {
        }

        public override void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var next_btn = view.FindViewById<Android.Widget.Button>(Resource.Id.second_next_btn);
            // Dimmed until a restaurant name is given, as the first page's Next button.
            this.view_model.UpdateSecondNextBtnColor = () => next_btn.Alpha = view_model.EnabledSecondNextBtn ? 1.0f : 0.5f;
            // The click does not check EnabledSecondNextBtn; only the alpha reflects it.
            next_btn.Click += (sender, e) =>
            {
                SignUpActivity act;
                this.act.TryGetTarget(out act);
                act.mPager.CurrentItem = act.mPager.CurrentItem + 1;
            };
        }
    }

    public class SignUpFormUserInfoFragment : SignUpFormPartBaseFragment
    {
        public SignUpFormUserInfoFragment() : base(Resource.Layout.SignUpFormUserInfoFragment)
        {
        }
    }
}
