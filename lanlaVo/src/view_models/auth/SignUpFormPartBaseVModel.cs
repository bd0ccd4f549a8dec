/*
 * One page of a multi-page sign-up form. Each form property reads from and writes to a shared
 * SignUpVModel parent, reached through a weak reference, so several pages can edit one set of
 * sign-up data. Setters recompute the parent's button-enabled flags and call the optional
 * Update...BtnColor actions so the view can restyle. Next and Previous ask the parent for the
 * neighbouring page and navigate to it, and Submit forwards to the parent. A page built without a
 * parent creates its own.
 */
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using lanlaVo.cs.app.opt.view_models;
using System;
using System.Windows.Input;

namespace lanlaVo.cs.view_models.auth
{
    public class SignUpFormPartBaseVModel : BaseViewModel, IMvxPagedViewModel
    {
        public SignUpFormPartBaseVModel(IMvxNavigationService navigationService) : base(navigationService)
        {
            Parent = _ownParent = new SignUpVModel(NavigationService);
        }
        public SignUpFormPartBaseVModel() : base(MvvmCross.Platform.Mvx.Resolve<IMvxNavigationService>())
        {
            Parent = _ownParent = new SignUpVModel(MvvmCross.Platform.Mvx.Resolve<IMvxNavigationService>());
        }
        /// <summary>
        /// Used when a parent builds its pages. The id becomes PagedViewId, and the parent is held
        /// only weakly, so this page does not keep it alive.
        /// </summary>
        public SignUpFormPartBaseVModel(string id, SignUpVModel parent) : base(MvvmCross.Platform.Mvx.Resolve<IMvxNavigationService>())
        {
            _id = id;
            Parent = parent;
        }

        public const string PRIVACY_URL = "https://app.vendor.example/privacy.html";

        private WeakReference<SignUpVModel> _vm { get; set; }
        // A fresh parent created by the page itself is also held strongly here, as nothing else owns it.
        private SignUpVModel _ownParent;
        public SignUpVModel Parent
        {
            get
            {
                // Returns null once the parent has been collected or after ViewDestroy cleared it.
                // Most getters below then fall back to an empty string or false, but Firstname and
                // ConfirmPassword return null.
                _vm.TryGetTarget(out SignUpVModel vm);
                return vm;
            }
            set
            {
                _vm = new WeakReference<SignUpVModel>(value);
                // Every bound property reads through Parent, so replacing it refreshes them all at
                // once.
                this.RaiseAllPropertiesChanged();
            }
        }

        public string Firstname
        {
            get
            {
                return Parent?.Firstname;
            }
            set
            {
                Parent.Firstname = value;
                // Assigning the property to itself runs its setter, which ignores the value and
                // recomputes the flag from the parent's fields.
                this.EnabledFirstNextBtn = EnabledFirstNextBtn;
            }
        }
        public string Lastname
        {
            get
            {
                return Parent?.Lastname ?? string.Empty;
            }
            set
            {
                Parent.Lastname = value;
                this.EnabledFirstNextBtn = EnabledFirstNextBtn;
            }
        }
        public string ContactPhone
        {
            get
            {
                return Parent?.ContactPhone ?? string.Empty;
            }
            set
            {
                Parent.ContactPhone = value;
                this.EnabledFirstNextBtn = EnabledFirstNextBtn;
            }
        }
        public string Email
        {
            get
            {
                return Parent?.Email ?? string.Empty;
            }
            set
            {
                Parent.Email = value;
                this.EnabledFirstNextBtn = EnabledFirstNextBtn;
                this.EnabledFirstNextBtn = EnabledFirstNextBtn;
            }
        }
        public string EmailConfirm
        {
            get
            {
                return Parent?.EmailConfirm ?? string.Empty;
            }
            set
            {
                Parent.EmailConfirm = value;
                this.EnabledFirstNextBtn = EnabledFirstNextBtn;
                this.EnabledFirstNextBtn = EnabledFirstNextBtn;
            }
        }
        public string RestaurantName
        {
            get
            {
                return Parent?.RestaurantName ?? string.Empty;
            }
            set
            {
                Parent.RestaurantName = value;
                // Uses the same self-assignment, here recomputing the second page's Next flag.
                this.EnabledSecondNextBtn = EnabledSecondNextBtn;

            }
        }
        public string Username
        {
            get
            {
                return Parent?.Username ?? string.Empty;
            }
            set
            {
                Parent.Username = value;
                this.RaisePropertyChanged(() => Username);
            }
        }
        public string Password
        {
            get
            {
                return Parent?.Password ?? string.Empty;
            }
            set
            {
                Parent.Password = value;
                // The password fields and the agreement box feed SubmitActionEnabled, so it is
                // re-announced and the view's color hook runs.
                this.UpdateSubmitBtnColor?.Invoke();
                this.RaisePropertyChanged(() => SubmitActionEnabled);
            }
        }
        public string ConfirmPassword
        {
            get
            {
                return Parent?.ConfirmPassword;
            }
            set
            {
                Parent.ConfirmPassword = value;
                this.UpdateSubmitBtnColor?.Invoke();
                this.RaisePropertyChanged(() => SubmitActionEnabled);
            }
        }
        public bool IsAgree
        {
            get
            {
                return Parent?.IsAgree ?? false;
            }
            set
            {
                Parent.IsAgree = value;
                this.UpdateSubmitBtnColor?.Invoke();
                this.RaisePropertyChanged(() => SubmitActionEnabled);
            }
        }

        public bool EnabledFirstNextBtn
        {
            get
            {
                return Parent?.EnabledFirstNextBtn ?? false;
            }
            set
            {
                // The incoming value is ignored. Firstname, Lastname, ContactPhone and Email only
                // need to differ from the empty string, while EmailConfirm must be neither null
                // nor empty. For example, all fields filled but EmailConfirm "" gives false.
                Parent.EnabledFirstNextBtn = Parent.Firstname != String.Empty && Parent.Lastname != String.Empty && Parent.ContactPhone != String.Empty && Parent.Email != String.Empty && !String.IsNullOrEmpty(Parent.EmailConfirm);
                this.RaisePropertyChanged(() => EnabledFirstNextBtn);
                this.UpdateFirstNextBtnColor?.Invoke();
            }
        }

        public bool EnabledSecondNextBtn
        {
            get
            {
                return Parent?.EnabledSecondNextBtn ?? false;
            }
            set
            {
                // True as soon as RestaurantName holds any text; the incoming value is ignored.
                Parent.EnabledSecondNextBtn = RestaurantName != string.Empty;
                this.RaisePropertyChanged(() => EnabledSecondNextBtn);
                this.UpdateSecondNextBtnColor?.Invoke();
            }
        }

        /// <summary>
        /// Needs both password fields filled and the agreement ticked. For example, Password "x",
        /// ConfirmPassword "" and IsAgree true gives false.
        /// </summary>
        public bool SubmitActionEnabled => !String.IsNullOrEmpty(Parent.Password) && !String.IsNullOrEmpty(Parent.ConfirmPassword) && Parent.IsAgree;
        private IMvxCommand _nextCommand;
        private IMvxCommand _prevCommand;
        private IMvxCommand _submitCommand;
        private string _id = string.Empty;

        public string PagedViewId
        {
            get
            {
                return _id;
            }
        }

        public override string GetName()
        {
            return string.Empty;
        }

        public override void Start()
        {
            base.Start();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            // Drops the parent link when the view goes away, after which Parent reads as null.
            this.Parent = null;
        }

        public ICommand NextCommand => _nextCommand ?? (_nextCommand = new MvxCommand(() =>
        {
            // The parent decides which page follows this one; a null result means there is none,
            // and nothing happens.
            IMvxPagedViewModel next = this.Parent?.GetNextViewModel(this);
            if (next != null)
            {
                // Copies the email entered so far into Username before moving on, so Username
                // matches the email from this point.
                this.Parent.Username = this.Parent.Email;
                this.Parent?.NavigateForward(next);
            }
        }));

        public ICommand PrevCommand => _prevCommand ?? (_prevCommand = new MvxCommand(() =>
        {
            IMvxPagedViewModel prev = this.Parent?.GetPreviousViewModel(this);
            if (prev != null)
            {
                this.Parent?.NavigateBackward(prev);
            }
        }));

        public ICommand SubmitCommand => _submitCommand ?? (_submitCommand = new MvxCommand(() => { this.Parent?.Submit(); }));
        /// <summary>
        /// Optional hooks the view can set to restyle buttons; while left null, the ?.Invoke calls
        /// skip them.
        /// </summary>
        public Action UpdateSubmitBtnColor;
        public Action UpdateFirstNextBtnColor;
        public Action UpdateSecondNextBtnColor;
    }
}
