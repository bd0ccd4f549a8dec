/*
 * MvvmCross dialog fragment that asks a yes/no question bound to a YesNoDialogVModel. A caller
 * supplies the view model and a result handler through the constructor or Show. OnCreate then
 * hooks the view model's loading and close requests to this fragment, and OnCreateView inflates
 * the bound layout, sets its width and icon, and routes the view model's choice callback to the
 * handler. Dismissing without a recorded choice reports No. The handler is cleared on detach.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;

using Android.Views;
using Android.Widget;

using Android.Support.V4.App;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

using lanlaVo.cs.app.opt.view.messaging;
using lanlaVo.cs.app.opt.view_models.messaging;

namespace lanlaVo.Droid.cs.app.opt.helpers.messaging
{
    public class YesNoActionDialogFragment : MvxDialogFragment, IFactoryYesNoViewModel
    {
        /// <summary>
        /// Tag used when Show attaches the dialog to the activity's fragment manager.
        /// </summary>
        public static readonly string TAG_DIALOG = "yes_no_dialog";

        /// <summary>
        /// Subclasses can override this to supply another bound layout.
        /// </summary>
        protected virtual int LayoutId => Resource.Layout.action_layout;

        public virtual YesNoDialogVModel  VM
        {
            get { return (YesNoDialogVModel)ViewModel; }
            set { ViewModel = value; }
        }


        protected View mView;
        protected ViewGroup wrapper;
        protected ViewGroup actions_wrapper;
        protected ViewGroup loading_wrapper;

        protected View  action_yes,
                        action_no;

        protected ImageView icon;
        protected Drawable icon_drawable;

        /// <summary>
        /// Receives the view model's name, the view model and the chosen answer.
        /// </summary>
        public Action<string, YesNoDialogVModel, YesNoChoice> CallBackHandler;

        /// <summary>
        /// Leaves ViewModel unset; unless Show or a caller assigns one before OnCreate, the dialog
        /// dismisses itself.
        /// </summary>
        public YesNoActionDialogFragment() { }

        public YesNoActionDialogFragment(YesNoDialogVModel view_model, Drawable icon, Action<string, YesNoDialogVModel, YesNoChoice> callback_handler)
            : this()
        {
            ViewModel = view_model;

            CallBackHandler = callback_handler;

            this.icon_drawable = icon;
        }


        /// <summary>
        /// The view model and handler are set before Show so OnCreate finds them. The top activity
        /// must be a FragmentActivity, otherwise the cast throws.
        /// </summary>
        public virtual void Show(YesNoDialogVModel view_model, Action<string, YesNoDialogVModel, YesNoChoice> callback_handler)
        {
            this.ViewModel = view_model;

            this.CallBackHandler = callback_handler;

            var current_top_activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();

            Show(((FragmentActivity)current_top_activity.Activity).SupportFragmentManager, TAG_DIALOG);
        }


        /// <summary>
        /// Returns a fragment with empty Arguments and no view model, so it closes itself in
        /// OnCreate unless a view model is set first.
        /// </summary>
        public static YesNoActionDialogFragment NewInstacne()
        {
            YesNoActionDialogFragment fragment = new YesNoActionDialogFragment();

            Bundle vals = new Bundle();

            fragment.Arguments = vals;

            return fragment;

        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Recreated by the system without a view model: there is nothing to show, so close.
            if (VM == null)
            {
                DismissAllowingStateLoss();
                return;
            }

            // Lets the view model drive the loading state and closing of this dialog.
            VM.SetAsLoading = SetAsLoading;
            VM.RequestClose = RequestCloseHandler;

            if (Arguments != null)
            {
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Requested before the content view is created, because window features must be set
            // before content is added.
            this.Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

            View view = base.OnCreateView(inflater, container, savedInstanceState);

            // The fragment is already being dismissed from OnCreate, so no layout or bindings are
            // set up.
            if (VM == null)
            {
                return view;
            }

            mView = this.BindingInflate(LayoutId, container, attachToRoot: false);

            wrapper = mView.FindViewById<ViewGroup>(Resource.Id.wrapper_lay);
            actions_wrapper = mView.FindViewById<ViewGroup>(Resource.Id.actions_wrapper);

            action_yes = mView.FindViewById(Resource.Id.action_pos);
            action_no = mView.FindViewById(Resource.Id.action_neg);

            icon = mView.FindViewById<ImageView>(Resource.Id.icon);

            // The width for a 540 dp target comes from AndroidCommonActions and is applied to the
            // wrapper's layout parameters.
            var width = AndroidCommonActions.GetBestFitDialogWidth(Resources, widthDp: 540);

            wrapper.LayoutParameters.Width = width;

            // Without a drawable the icon is removed from layout, not just hidden.
            if (icon_drawable == null)
            {
                icon.Visibility = ViewStates.Gone;
            }
            else
            {
                icon.SetImageDrawable(icon_drawable);
                icon.Visibility = ViewStates.Visible;
            }

            SetupBindings();

            return mView;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
        }

        public override void OnStart()
        {
            base.OnStart();

            if (Dialog != null)
            {
                // Transparent window background, so only the layout's own background is visible
                // around the content.
                Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            }
        }

        /// <summary>
        /// Runs on the UI thread and does nothing when detached from an activity. For example, true
        /// gives Cancelable false, ActionsEnabled false, a grey_dark actions background and buttons
        /// at 0.5 alpha; false restores all of them. Views are changed only while the fragment is
        /// added. Raising all properties refreshes the bindings.
        /// </summary>
        protected void SetAsLoading(bool loading)
        {
            if (Activity != null)
            {
                this.Activity.RunOnUiThread(() =>
                {
                    bool no_loading    = !loading;

                    Cancelable = no_loading;
                    VM.ActionsEnabled = no_loading;

                    if (IsAdded)
                    {
                        actions_wrapper.SetBackgroundColor(Resources.GetColor(loading ? Resource.Color.grey_dark : Resource.Color.navbar));

                        action_yes.Alpha = action_no.Alpha = (loading ? .5f : 1f);
                    }

                    VM.RaiseAllPropertiesChanged();
                });
            }
        }

        public void ShowLoading()
        {
            SetAsLoading(true);
        }

        public void HideLoading()
        {
            SetAsLoading(false);
        }

        /// <summary>
        /// Invoked by the view model through RequestClose; dismissal then goes through OnDismiss.
        /// </summary>
        protected void RequestCloseHandler()
        {
            this.Dismiss();
        }

        /// <summary>
        /// If the dialog closes before the view model records a choice, for example by back press
        /// or outside touch while cancelable, the handler is told No.
        /// </summary>
        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);

            if (VM != null && !VM.ChoiceChosen)
            {
                CallBackHandler?.Invoke(VM.GetName(), VM, YesNoChoice.No);
            }
        }

        public override void OnDetach()
        {
            base.OnDetach();

            // Cleared so later calls from the view model or a late OnDismiss no longer reach the
            // caller.
            CallBackHandler = null;
        }



        protected void SetupBindings()
        {
            // Choices are forwarded only while actions are enabled, so taps made during loading
            // are dropped.
            VM.Callback = (YesNoChoice choice) =>
            {
                if (VM.ActionsEnabled)
                {
                    CallBackHandler?.Invoke(VM.GetName(), VM, choice);
                }
            };
        }
    }
}
