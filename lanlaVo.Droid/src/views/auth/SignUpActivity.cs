/*
 * Runs a three-step sign-up form on Android. SignUpActivity hosts a ViewPager whose pages are
 * fragments, each given its own SignUpFormPartBaseVModel built from the activity view model's
 * navigation service. When a page fragment attaches, it sets the activity's SignUpVModel as its
 * view model's Parent and binds to it, so all pages share one parent state. In OnViewModelSet the
 * activity hands the view model callbacks for showing and hiding a progress dialog, jumping to a
 * page on error, and going to SMS verification on success. Back steps to the previous page and
 * leaves the activity only from the first page.
 */
namespace lanlaVo.Droid.cs.views.auth
{
    using System;
    using Android.App;
    using Android.Content.PM;
    using Android.OS;
    using MvvmCross.Droid.Views;
    using MvvmCross.Platform;
    using MvvmCross.Droid.Support.V7.AppCompat;
    using MvvmCross.Droid.Support.V4;
    using MvvmCross.Binding.Droid.BindingContext;
    using lanlaVo.cs.view_models.auth;
    using lanlaVo.cs.view_models;
    using lanlaVo.cs.app.opt.view_models;
    using lanlaVo.Droid.cs.app.opt.layouts;
    using MvvmCross.Core.ViewModels;
    using System.Collections.Generic;
    using lanlaVo.Droid.cs.app.opt.layouts.fragments.location;
    using Android.Support.V4.View;
    using lanlaVo.cs.app.opt.ui;
    using lanlaVo.cs.app.opt.utils;
    using lanlaVo.cs.app.opt.helpers.messaging;
    using lanlaVo.cs.app.opt.helpers.utils;
    using Android.Views;

    [Activity(
        Label = "SignUpActivity"
      , NoHistory = true,
            ScreenOrientation = ScreenOrientation.Portrait,
        LaunchMode = Android.Content.PM.LaunchMode.SingleTask
  )]
    public class SignUpActivity : MvxFragmentActivity<SignUpVModel>, ViewPager.IOnPageChangeListener, ViewPager.IPageTransformer
    {
        public NonScrollViewPager mPager;
        public SignUpVModel base_vm;
        public ProgressDialog pdialog;
        public List<MvxViewPagerFragmentInfo> fragment_infos;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.SetContentView(Resource.Layout.SingUpActivityLayout2);
            mPager = (NonScrollViewPager)FindViewById(Resource.Id.pager);
            // The limit of 3 is at least the number of pages, so all three page fragments stay
            // alive while the user moves between them.
            mPager.OffscreenPageLimit = 3;
            this.base_vm = ViewModel;
            // The dialog cannot be cancelled by the user, so it stays up until
            // SubmitCompleteAction dismisses it.
            pdialog = new ProgressDialog(this);
            pdialog.SetCancelable(false);
            pdialog.SetMessage(TextHelper.GetDisplayText("msg_loading"));

            if (mPager != null)
            {
                // List order is page order: 0 is contact info, 1 is restaurant info and 2 is user
                // info. ViewModel.ScrollToPage and the back handling both index into this order.
                fragment_infos = new List<MvxViewPagerFragmentInfo>
                        {
                            new MvxViewPagerFragmentInfo(
                                "Contact info",
                                typeof(SignUpFormContactInfoFragment),
                                new SignUpFormPartBaseVModel(ViewModel.NavigationService)
                            )
                          , new MvxViewPagerFragmentInfo(
                                "Restaurant info",
                                typeof(SignUpFormRestaurantInfoFragment),
                                new SignUpFormPartBaseVModel(ViewModel.NavigationService)
                            )
                          , new MvxViewPagerFragmentInfo(
                                "User info",
                                typeof(SignUpFormUserInfoFragment),
                                new SignUpFormPartBaseVModel(ViewModel.NavigationService)
                            )

                        };

                mPager.Adapter = new MvxCachingFragmentStatePagerAdapter(this, this.SupportFragmentManager, fragment_infos);
                // The activity is its own transformer, and TransformPage only logs each page's
                // position.
                mPager.SetPageTransformer(true, this);

            }
        }

        /// <summary>
        /// The view model calls this through its SubmitStartAction callback, which is assigned in
        /// OnViewModelSet.
        /// </summary>
        private void SubmitStartAction()
        {
            pdialog.Show();
        }

        private void SubmitCompleteAction()
        {
            pdialog.Dismiss();
        }

        private void InitEvent()
        {
        }

        public void OnPageSelected(int p0)
        {
        }

        public void OnPageScrolled(int arg0, float arg1, int arg2)
        {
        }

        public void OnPageScrollStateChanged(int arg0)
        {
        }

        public void TransformPage(View view, float position)
        {
            Android.Util.Log.Debug("###########", position+"");
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();
            // Each callback is assigned after the base call, so the view model can invoke activity
            // code without referencing Android types.
            ViewModel.SuccessAction = RegistrationSuccess;
            ViewModel.AutoScrollToErrorAction = ScrollToPage;
            ViewModel.SubmitStartAction = SubmitStartAction;
            ViewModel.SubmitCompleteAction = SubmitCompleteAction;
        }

        public void ScrollToPage()
        {
            if (mPager != null)
            {
                // For example, a ScrollToPage of 2 shows the user info page.
                mPager.CurrentItem = ViewModel.ScrollToPage;
            }
        }

        /// <summary>
        /// Puts the current username and the success message into a resolved IMvxBundle and
        /// navigates to VerifySmsVModel with it, which passes the message on as that screen's
        /// initial message.
        /// </summary>
        public void RegistrationSuccess()
        {
            var message_display = Mvx.Resolve<IMessageDisplay>();
            List<BaseDialogActionItem> items = new List<BaseDialogActionItem>();
            var title = TextHelper.GetDisplayText("title_sign_up_succss");
            var message = TextHelper.GetDisplayText("msg_sign_up_success");

            var args = Mvx.Resolve<IMvxBundle>();
            string username = ViewModel.Username;
            args.Data.Add(VerifySmsVModel.ARG_USERNAME, username);
            args.Data.Add(VerifySmsVModel.ARG_INIT_MSG, message);

            NavigationHelper.ShowViewModel(typeof(VerifySmsVModel), args);

        }

        public override void OnBackPressed()
        {
            // From page 2, the first back press shows page 1 and the second shows page 0. A third
            // press falls through to the default behaviour, which finishes the activity.
            if (mPager.CurrentItem == 0)
            {
                base.OnBackPressed();
            }
            else
            {
                mPager.CurrentItem = (mPager.CurrentItem - 1);
            }
        }
    }

    /// <summary>
    /// Base for each sign-up page. It inflates the layout id given to its constructor with
    /// bindings, and it ties its page view model to the host activity's view model.
    /// </summary>
    public class SignUpFormPartBaseFragment : MvxFragment
    {
        int resource_id;
        SignUpVModel parent_view_model;
        protected SignUpFormPartBaseVModel view_model;
        /// <summary>
        /// The host activity is held weakly, so the fragment does not keep it alive. Callers must
        /// check TryGetTarget.
        /// </summary>
        protected WeakReference<SignUpActivity> act;

        public SignUpFormPartBaseFragment(int in_resource_id)
        {
            this.resource_id = in_resource_id;
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnAttach(Activity activity)
        {
            base.OnAttach(activity);
            // The cast requires the fragment to be hosted by SignUpActivity. Any other host throws
            // an InvalidCastException.
            SignUpActivity this_act = (SignUpActivity)activity;
            act = new WeakReference<SignUpActivity>(this_act);
            this.view_model = (SignUpFormPartBaseVModel)ViewModel;
            this.parent_view_model = this_act.ViewModel;
            // Parent is set on attach, before the view exists, so bindings and handlers can reach
            // shared sign-up state such as CountryListSelector.
            this.view_model.Parent = parent_view_model;
            this.ViewModel = view_model;
            this.DataContext = view_model;
        }

        public override Android.Views.View OnCreateView(
            Android.Views.LayoutInflater inflater,
            Android.Views.ViewGroup container,
            Bundle savedInstanceState
        )
        {
            var view_ = base.OnCreateView(inflater, container, savedInstanceState);
            // BindingInflate resolves the layout's bindings against the DataContext set in
            // OnAttach.
            var view = this.BindingInflate(resource_id, container, false);
            return view;
        }

    }

    public class SignUpFormContactInfoFragment : SignUpFormPartBaseFragment
    {

        Android.Widget.Button next_btn;        

        CountryListFragment country_list_fragment = null;

        public SignUpFormContactInfoFragment() : base(Resource.Layout.SignUpFormContactInfoFragment)
        {

        }

        public override void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
        {
            // This is set before the base call and before the button is looked up, so the view
            // model can refresh the button's look.
            this.view_model.UpdateFirstNextBtnColor = UpdateFirstNextBtnColor;
            base.OnViewCreated(view, savedInstanceState);

            next_btn = (Android.Widget.Button)view.FindViewById(Resource.Id.first_next_btn);
            next_btn.Click += (sender, e) =>
            {
                SignUpActivity act;
                this.act.TryGetTarget(out act);
                // Moves forward exactly one page. The form is meant to advance through this
                // button.
                act.mPager.CurrentItem = act.mPager.CurrentItem + 1;
            };

            var fragment_transaction = this.ChildFragmentManager.BeginTransaction();
            // The country picker is nested through the child fragment manager into the
            // country_list_frag container. It receives the parent's CountryListSelector, so the
            // chosen country lands in the shared SignUpVModel.
            this.country_list_fragment = CountryListFragment.NewInstance(this.view_model.Parent.CountryListSelector);
            fragment_transaction.Add(
                Resource.Id.country_list_frag,
                this.country_list_fragment
            );
            fragment_transaction.Commit();
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
        }       

        public void UpdateFirstNextBtnColor()
        {
            // Only the button's opacity is set here, full when EnabledFirstNextBtn is true and
            // half when it is false.
            if (view_model.EnabledFirstNextBtn)
            {
                this.next_btn.Alpha = 1.0f;
            }
            else
            {
                this.next_btn.Alpha = 0.5f;
            }
        }
    }
}
