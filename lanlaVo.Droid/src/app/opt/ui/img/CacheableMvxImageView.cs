/*
 * Extends the MvvmCross image view with a settable Url string that starts empty; nothing in this
 * class reads it. The Register attribute gives the Java peer the name CacheableMvxImageView so
 * layouts can refer to it. Each constructor only forwards to the base view.
 */
namespace lanlaVo.Droid.cs.app.opt.ui.img
{
    using System;

    using Android.Graphics.Drawables;
    using Android.Content;
    using Android.Util;
    using Android.Runtime;
    
    using MvvmCross.Binding.Droid.Views;

    [Register("CacheableMvxImageView")]
    public class CacheableMvxImageView : MvxImageView
    {
        public string Url { get; set; } = string.Empty;

        public CacheableMvxImageView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        public CacheableMvxImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public CacheableMvxImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CacheableMvxImageView(Context context) : base(context)
        {
        }

        protected CacheableMvxImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
