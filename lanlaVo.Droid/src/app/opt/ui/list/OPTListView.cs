/*
 * List view whose measuring can be changed: with ScrollAvailable false and a wrap_content height,
 * it is measured tall enough for all its content instead of being limited by its parent.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using lanlaVo.cs.app.opt.helpers;
using Android.Util;

namespace lanlaVo.Droid.cs.app.opt.ui.list
{
    [Register("OPTListView")]
    public class OPTListView : MvxListView
    {
        public OPTListView(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
        }

        public OPTListView(Context context, Android.Util.IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs, adapter)
        {
        }

        public bool ScrollAvailable { get; set; } = true;

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int newHeightMeasureSpec = heightMeasureSpec;
            // Measure specs keep the mode in the top two bits and the size in the low 30 bits, so
            // int.MaxValue >> 2 is the largest size allowed. With AtMost, the list may grow to its
            // full content height.
            if (!ScrollAvailable && this.LayoutParameters.Height == LayoutParams.WrapContent)
            {
                newHeightMeasureSpec = View.MeasureSpec.MakeMeasureSpec(int.MaxValue >> 2, MeasureSpecMode.AtMost);
            }

            base.OnMeasure(widthMeasureSpec, newHeightMeasureSpec);
        }
    }
}
