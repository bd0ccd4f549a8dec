using Android.OS;
using Android.Views;
using MvvmCross.Binding.Droid.Views;
using lanlaVo.cs.app.opt.view_models.ads;
using lanlaVo.Droid.cs.app.opt.core.fragment;

namespace lanlaVo.Droid.cs.app.opt.layouts.fragments.ads
{
    /// <summary>
    /// Shows one ad at a time; NextAd moves to the next and hides the frame when there is none.
    /// </summary>
    public class AdsDisplayFragment : BaseFragment<AdsDisplayVModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_ads_display;

        public static AdsDisplayFragment NewInstacne(AdsDisplayVModel view_model) => new AdsDisplayFragment { ViewModel = view_model, DataContext = view_model };

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            NextAd();
        }

        public void NextAd()
        {
            var ad = ViewModel.NextAd();
            mView.Visibility = ad == null ? ViewStates.Gone : ViewStates.Visible;
            mView.FindViewById<MvxImageView>(Resource.Id.ad_image).ImageUrl = ad?.Source;
        }
    }
}
