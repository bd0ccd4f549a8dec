/*
 * Provides dialog fragment bases: one without a title bar that inflates a bindable layout and
 * sizes its wrapper view, and a titled one built on it that adds a title text and a close button.
 * Each has a generic variant that only adds a typed ViewModel property. Subclasses pick their
 * layout by overriding LayoutId; that layout must contain views with ids wrapper and
 * loading_wrapper, and the titled one also dialog_title and icon_close.
 */
using lanlaVo.Droid;
using lanlaVo.Droid.cs.app.opt.helpers;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace lanlaVo.Droid.cs.app.opt.ui.dialog
{
    public class DialogFragmentWithoutTitle : MvvmCross.Droid.Support.V4.MvxDialogFragment
    {
        protected static readonly string TAG_CONTENT_FRAGMENT = "content_fragment";

        protected ViewGroup wrapper;
        protected ViewGroup loading_wrapper;

        protected View mView = null;

        #region ATTRIBUTES

        protected virtual int LayoutId => Resource.Layout.dialog_fragment_without_title;

        #endregion

        #region CONSTRUCTORS

        protected DialogFragmentWithoutTitle()
        {
        }

        /// <summary>
        /// Constructor the Xamarin runtime uses when it wraps an existing Java-side instance.
        /// </summary>
        protected DialogFragmentWithoutTitle(System.IntPtr javaReference,
            Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion

        #region ACTIVITY LIFECYCLE EVENTS

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Android.App.Dialog dialog = base.OnCreateDialog(savedInstanceState);
            // A window feature has to be requested before content is set, so NoTitle is requested
            // here rather than in OnCreateView.
            dialog.Window.RequestFeature(WindowFeatures.NoTitle);

            return dialog;
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater,
            Android.Views.ViewGroup container,
            Android.OS.Bundle savedInstanceState)
        {
            var xx = base.OnCreateView(inflater, container, savedInstanceState);
            // Inflates through MvvmCross so that the layout's binding attributes take effect.
            mView = this.BindingInflate(LayoutId, container, false);

            loading_wrapper = mView.FindViewById<ViewGroup>(Resource.Id.loading_wrapper);

            // The width comes from a helper given the resources and 540, and is written into the
            // wrapper's layout params before the first layout pass.
            int width = AndroidCommonActions.GetBestFitDialogWidth(Resources, 540);
            wrapper = mView.FindViewById<ViewGroup>(Resource.Id.wrapper);
            wrapper.LayoutParameters.Width = width;

            return mView;
        }

        #endregion

        #region UI BEHAVIORS

        /// <summary>
        /// Needs OnCreateView to have run, since loading_wrapper is found there.
        /// </summary>
        protected virtual void ShowLoading()
        {
            loading_wrapper.Visibility = ViewStates.Visible;
        }

        protected virtual void HideLoading()
        {
            loading_wrapper.Visibility = ViewStates.Gone;
        }

        #endregion
    }

    public abstract class DialogFragmentWithoutTitle<TViewModel> : DialogFragmentWithoutTitle
        where TViewModel : class, MvvmCross.Core.ViewModels.IMvxViewModel
    {
        public TViewModel ViewModel { get; set; }

        #region CONSTRUCTORS

        protected DialogFragmentWithoutTitle()
        {
        }

        protected DialogFragmentWithoutTitle(System.IntPtr javaReference,
            Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion
    }

    public class DialogFragmentWithTitle : DialogFragmentWithoutTitle
    {
        protected TextView title;
        protected ImageButton icon_close;

        protected override int LayoutId => Resource.Layout.dialog_fragment_with_title;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base call inflates the titled layout through the overridden LayoutId and applies
            // the width, so title and icon_close are looked up in that view.
            View mView = base.OnCreateView(inflater, container, savedInstanceState);

            title = mView.FindViewById<TextView>(Resource.Id.dialog_title);
            icon_close = mView.FindViewById<ImageButton>(Resource.Id.icon_close);

            // The close button dismisses the dialog directly, without going through a view model.
            icon_close.Click += (sender, evt) => { Dismiss(); };

            return mView;
        }
    }

    public abstract class DialogFragmentWithTitle<TViewModel> : DialogFragmentWithTitle
        where TViewModel : class, MvvmCross.Core.ViewModels.IMvxViewModel
    {
        public TViewModel ViewModel { get; set; }
    }
}
