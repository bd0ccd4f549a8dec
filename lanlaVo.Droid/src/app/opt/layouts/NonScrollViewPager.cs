/*
 * Refuses every touch: both overrides return false without calling the base, so the pager's own
 * swipe handling never runs.
 */
using Android.Content;
using Android.Util;
using Android.Views;

namespace lanlaVo.Droid.cs.app.opt.layouts
{
    public class NonScrollViewPager : Android.Support.V4.View.ViewPager
    {
        public NonScrollViewPager(Context context) : base(context)
        {
        }

        public NonScrollViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            // Not intercepting leaves move events with the child views under the finger.
            return false;
        }

        public override bool OnTouchEvent(MotionEvent ev)
        {
            return false;
        }
    }
}
