using Android.OS;
using Android.Views;
using lanlaVo.cs.app.opt.view_models.auth;
using lanlaVo.Droid.cs.app.opt.core.fragment;
using lanlaVo.Droid.cs.app.opt.helpers;

namespace lanlaVo.Droid.cs.app.opt.layouts.fragments.auth
{
    /// <summary>
    /// A check box ticked only once the user's password is verified; the password is asked for
    /// when the box is tapped.
    /// </summary>
    public class PwdVerifyFragment : BaseFragment<PwdVerifyFragmentVModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_pwd_verify;

        public static PwdVerifyFragment NewInstacne(PwdVerifyFragmentVModel view_model) => new PwdVerifyFragment { ViewModel = view_model, DataContext = view_model };

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            ViewModel.ShowDialogAction = () => AndroidSpecificActions.AskPassword(ViewModel.Verify);
        }
    }
}
