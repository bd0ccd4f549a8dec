using Android.Content;
using Android.Util;

using MvvmCross.Binding.Droid.Views;

namespace lanlaVo.Droid.cs.app.opt.ui.spinner
{
    /// <summary>
    /// A bound spinner whose adapter is read as the Mvx adapter, for the SelectedItem and
    /// SelectedItemIndex bindings.
    /// </summary>
    public class MvxCompatSpinner : MvxSpinner
    {
        public MvxCompatSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public new IMvxAdapter Adapter => (IMvxAdapter)base.Adapter;
    }
}
