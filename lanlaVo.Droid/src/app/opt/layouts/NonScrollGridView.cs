using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace lanlaVo.Droid.cs.app.opt.layouts
{
    public class NonScrollGridView : GridView
    {
        public NonScrollGridView(Context context) : base(context)
        {
            Setup();
        }

        public NonScrollGridView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Setup();
        }

        public NonScrollGridView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
            Setup();
        }

        public NonScrollGridView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context,
            attrs, defStyleAttr, defStyleRes)
        {
            Setup();
        }

        private void Setup()
        {
        }

        /// <summary>
        /// When the height is WrapContent, it measures with an effectively unbounded AT_MOST
        /// height. The grid then takes its full content height instead of scrolling, which fits it
        /// inside a scrolling parent.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int heightSpec;

            if (LayoutParameters.Height == GridView.LayoutParams.WrapContent)
            {
                // The two leftmost bits in the height measure spec have
                // a special meaning, hence we can't use them to describe height.
                heightSpec = View.MeasureSpec.MakeMeasureSpec(int.MaxValue >> 2, MeasureSpecMode.AtMost);
            }
            else
            {
                // Any other height should be respected as is.
                heightSpec = heightMeasureSpec;
            }

            base.OnMeasure(widthMeasureSpec, heightSpec);
        }
    }
}
