/*
 * Fragment bases that inflate their layout through MvvmCross binding so the views bind to the view
 * model. Subclasses pick the layout by overriding LayoutId. The untyped and view-model-typed
 * versions behave the same.
 */
using Android.Views;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Core.ViewModels;
using MvvmCross.Binding.Droid.BindingContext;

namespace lanlaVo.Droid.cs.app.opt.core.fragment
{
    public class BaseFragment : MvvmCross.Droid.Support.V4.MvxFragment
    {
        /// <summary>
        /// Subclasses must override this, since the default is 0.
        /// </summary>
        protected virtual int LayoutId { get; }
        protected View mView;


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // Inflated without attaching to the container, as a fragment view must be, and kept in
            // mView for subclasses.
            mView = this.BindingInflate(LayoutId, container, false);
            

            return mView;
        }
    }

    public class BaseFragment<TViewModel> : MvvmCross.Droid.Support.V4.MvxFragment<TViewModel> where TViewModel : class, MvvmCross.Core.ViewModels.IMvxViewModel
    {
        protected virtual int LayoutId { get; }
        protected View mView;


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // Same inflation as the untyped base above.
            mView = this.BindingInflate(LayoutId, container, false);
            

            return mView;
        }
    }
}
