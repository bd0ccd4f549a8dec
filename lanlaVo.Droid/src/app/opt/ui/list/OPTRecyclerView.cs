/*
 * RecyclerView counterpart of OPTListView. With ScrollAvailable false and a wrap_content height,
 * measurement gets an almost unbounded AtMost height, so the view can size itself to all its rows.
 * Otherwise the parent's spec passes through unchanged. The constructors only forward to
 * MvxRecyclerView, and the one that takes an adapter lets the caller supply it.
 */
namespace lanlaVo.Droid.cs.app.opt.ui.list
{
    using System;
    using MvvmCross.Droid.Support.V7.RecyclerView;
    using Android.Content;
    using Android.Runtime;
    using Android.Util;
    using Android.Views;
    using MvvmCross.Platform;
    using lanlaVo.cs.app.opt.helpers;

    [Register("OPTRecyclerView")]
    public class OPTRecyclerView : MvxRecyclerView
    {
        /// <summary>
        /// Defaults to true, which leaves measurement untouched; a change takes effect at the next
        /// measure pass.
        /// </summary>
        public bool ScrollAvailable { get; set; } = true;

        public OPTRecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public OPTRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public OPTRecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        public OPTRecyclerView(Context context, IAttributeSet attrs, int defStyle, IMvxRecyclerAdapter adapter) : base(context, attrs, defStyle, adapter)
        {
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int newHeightMeasureSpec = heightMeasureSpec;
            if (!ScrollAvailable && this.LayoutParameters.Height == LayoutParams.WrapContent )
            {
                // int.MaxValue >> 2 is the biggest size that fits in the 30 size bits of a measure
                // spec.
                newHeightMeasureSpec = View.MeasureSpec.MakeMeasureSpec(int.MaxValue >> 2, MeasureSpecMode.AtMost);
            }
            
            base.OnMeasure(widthMeasureSpec, newHeightMeasureSpec);
        }
    }
}
