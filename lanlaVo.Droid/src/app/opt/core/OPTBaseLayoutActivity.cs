using MvvmCross.Core.ViewModels;

namespace lanlaVo.Droid.cs.app.opt.core
{
    /// <summary>
    /// A screen that shows one layout bound to its view model; subclasses set LayoutId, as
    /// BaseFragment's do.
    /// </summary>
    public abstract class OPTBaseLayoutActivity<TViewModel> : OPTBaseAndroidFragmentActivity<TViewModel>
        where TViewModel : class, IMvxViewModel
    {
        protected abstract int LayoutId { get; }

        protected override void OnViewModelSet()
        {
            SetContentView(LayoutId);
            base.OnViewModelSet();
        }
    }
}
