/*
 * Sets a bound Android view's height to a quarter of the first entry of the array from the
 * resolved AbstractCommonActions' GetDimension, rounded down. A view with no layout parameters
 * gets new ones with that height and a width of -1.
 */
namespace lanlaVo.Droid.cs.services.bindings
{
    using System;

    using Android.Views;

    using MvvmCross.Binding.Droid.Target;
    using MvvmCross.Platform;

    using lanlaVo.cs.app.opt.helpers;

    public class HeightMatchWidthBinding : MvxAndroidTargetBinding
    {
        public HeightMatchWidthBinding(object target) : base(target)
        {
        }

        public override Type TargetType
        {
            get { return typeof(int); }
        }

        protected override void SetValueImpl(object target, object value)
        {
            View view = target as View;

            // Targets that are not Views are ignored, and no layout change happens.
            if (view == null) return;

            // start calculating height to match by using width

            var commonAct = Mvx.Resolve<AbstractCommonActions>();
            int[] dimension = commonAct.GetDimension();

            int columns = 4;
            // The bound value must be a boxed int, or this cast throws.
            int distance = (int)value;
            // Example: if dimension[0] is 1081, then 1081 / 4 = 270.25, which is floored to 270.
            int devHeight = (int)System.Math.Floor((double)dimension[0] / (double)columns);

            if (view.LayoutParameters == null)
            {
                // -1 is the platform's match-parent value, so the view takes its parent's full
                // width.
                ViewGroup.LayoutParams lp = new ViewGroup.LayoutParams(-1, devHeight);
                view.LayoutParameters = lp;
            }
            else
                view.LayoutParameters.Height = devHeight;
        }
    }
}
