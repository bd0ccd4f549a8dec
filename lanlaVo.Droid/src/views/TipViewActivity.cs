/*
 * Activity for TipViewModel that shows the activity_tip layout in the DefaultTheme style.
 */
using Android.App;
using Android.OS;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Platform;
using lanlaVo.cs;
using lanlaVo.cs.view_models;
using lanlaVo.Droid.cs.app.opt.core;

namespace lanlaVo.Droid.cs.views
{
    [Activity(Label = "TipViewActivity", Theme = "@style/DefaultTheme")]
    public class TipViewActivity : OPTBaseAndroidActivity<TipViewModel>
    {
        protected override void OnViewModelSet()
        {
            // The layout is applied in the base class's view-model hook, not in OnCreate, which
            // only forwards to the base.
            SetContentView(Resource.Layout.activity_tip);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }
}
