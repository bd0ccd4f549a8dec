/*
 * An ImageView that, after drawing its image, paints a circle over it centred on the canvas. The
 * circle uses an anti-aliased paint, which gets a bitmap shader only if mBitmap is set when Setup
 * runs.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace lanlaVo.Droid.cs.app.opt.ui.img
{
    /// <summary>
    /// Registered under its full name so that layout XML can refer to it by that name.
    /// </summary>
    [Android.Runtime.RegisterAttribute("lanlaVo.Droid.cs.app.opt.ui.img.CircularMaskImageView")]
    public class CircularMaskImageView : ImageView
    {
        private Shader mShader;

        private Paint mPaint = new Paint(PaintFlags.AntiAlias);

        private Bitmap mBitmap = null;

        public CircularMaskImageView(Context context) : base(context)
        {
            Setup();
        }

        public CircularMaskImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Setup();
        }

        public CircularMaskImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
            Setup();
        }

        public CircularMaskImageView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(
            context, attrs, defStyleAttr, defStyleRes)
        {
            Setup();
        }

        /// <summary>
        /// Used by the Xamarin runtime when wrapping an existing Java instance.
        /// </summary>
        protected CircularMaskImageView(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) :
            base(javaReference, transfer)
        {
            Setup();
        }

        private void Setup()
        {
            if (mBitmap != null)
            {
                mShader = new BitmapShader(mBitmap, Shader.TileMode.Clamp, Shader.TileMode.Clamp);
                mPaint.SetShader(mShader);
            }

            // Allow for onDraw calls to this view group
            SetWillNotDraw(false);
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // Integer division happens before the float conversion. A 101 by 60 canvas gives
            // centre 50,30 and radius 50, so on a non-square canvas the circle reaches past the
            // shorter side.
            float centerX = canvas.Width/2;
            float centerY = canvas.Height/2;
            float radius = System.Math.Max(centerX, centerY);

            canvas.DrawCircle(centerX, centerY, radius, mPaint);
        }
    }
}
