/*
 * View model for a three-page sign-up wizard covering contact, restaurant and login details. It
 * keeps every field value in one place, while each page is a SignUpFormPartBaseVModel that holds a
 * reference back to it and is keyed by page id. The IMvxPageViewModel methods walk PageOrders to
 * find the next or previous page, and the view supplies the delegates that perform the move.
 * Submit gathers the fields and enabled periods into an argument dictionary for
 * SignUpHelper.Submit. Its callbacks clear or show errors through ErrorHandler, and on error it
 * picks a page index for ScrollToPage before calling the view's scroll hook.
 */
using lanlaVo.cs.app.opt.helpers.json;
using lanlaVo.cs.app.opt.helpers.utils;
using lanlaVo.cs.app.opt.ui.handlers;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.app.opt.view_models.location;
using lanlaVo.cs.app.opt.view_models.messaging;
using lanlaVo.cs.helpers.auth;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.services.utils;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
namespace lanlaVo.cs.view_models.auth
{
    public class SignUpVModel
        : BaseViewModel, IMvxPageViewModel
    {
        /// <summary>
        /// Page ids serve as dictionary keys and as the values compared against PagedViewId during
        /// paging.
        /// </summary>
        public const string PAGE_ID_CONTACT_INFO = "contact_info_page";
        public const string PAGE_ID_RESTAURANT_INFO = "restaurant_info_page";
        public const string PAGE_ID_LOGIN_INFO = "login_info_page";

        /// <summary>
        /// Request argument names, also matched against the keys of a server error response to
        /// choose which page to scroll to.
        /// </summary>
        public static class Variables
        {
            public const string FIRST_NAME = "firstname";
            public const string LAST_NAME = "lastname";
            public const string COUNTRY_CODE = "country_code";
            public const string CONTACT_PHONE = "contact_phone";
            public const string EMAIL = "email";
            public const string EMAIL_CONFRIM = "email_confirm";
            public const string RESTAURANT_NAME = "restaurant_name";
            public const string Periods = "periods";
            public const string USER_NAME = "username";
            public const string PASSWORD = "password";
            public const string CONFIRM_PASSWORD = "confirm_password";
        }

        /// <summary>
        /// Hooks set by the view; each call uses ?. so any hook may be left null.
        /// </summary>
        public System.Action SuccessAction = null;
        public System.Action SubmitStartAction = null;
        public System.Action SubmitCompleteAction = null;
        public System.Action AutoScrollToErrorAction = null;

        public AbstractErrorHandler ErrorHandler { get; private set; }
        public List<string> PageOrders;
        public Dictionary<string, SignUpFormPartBaseVModel> PagesVModel;
        public System.Action<IMvxPagedViewModel> ForwardPageNavigator = null;
        public System.Action<IMvxPagedViewModel> BackwardPageNavigator = null;
        public CountryListSelector CountryListSelector;

        protected ObservableCollection<SignUpFormPeriodVModel> _periods;


        #region UI Display Variables

        // contact info
        public string _firstname = string.Empty;
        public string _lastname = string.Empty;

        public string _contact_phone = string.Empty;
        public string _email = string.Empty;
        public string _email_confirm = string.Empty;

        public string _restaurant_name = string.Empty;

        // Login info
        public string _username = null;
        public string _password = string.Empty;
        public string _confirm_password = string.Empty;
        public bool _is_agree = false;
        public bool _enabled_first_next_btn = false;
        public bool _enabled_second_next_btn = false;

        public int _scroll_to_page = 0;

        #endregion

        public SignUpVModel(IMvxNavigationService navigationService)
            : base(navigationService)
        {
            Setup();
        }

        public SignUpVModel()
            : base(MvvmCross.Platform.Mvx.Resolve<IMvxNavigationService>())
        {
            Setup();
        }

        private void Setup()
        {
            ErrorHandler = MvvmCross.Platform.Mvx.Resolve<AbstractErrorHandler>();
            // The country picker is created here, and CountryCode reads its current selection on
            // every access.
            CountryListSelector = (CountryListSelector)NavigationHelper.MakeViewModel(typeof(CountryListSelector));
            PagesVModel = new Dictionary<string, SignUpFormPartBaseVModel>();
            PagesVModel.Add(PAGE_ID_CONTACT_INFO, new SignUpFormPartBaseVModel(PAGE_ID_CONTACT_INFO, this));
            PagesVModel.Add(PAGE_ID_RESTAURANT_INFO, new SignUpFormPartBaseVModel(PAGE_ID_RESTAURANT_INFO, this));
            PagesVModel.Add(PAGE_ID_LOGIN_INFO, new SignUpFormPartBaseVModel(PAGE_ID_LOGIN_INFO, this));

            // The order comes from enumerating the keys after three adds and no removals, which in
            // practice gives contact, restaurant, login; the page indexes 0 to 2 used by
            // ScrollToPage assume this order.
            PageOrders = PagesVModel.Keys.ToList();
        }

        public async override System.Threading.Tasks.Task Initialize() { }


        public override string GetName() => "";

        public override void Start()
        {
            base.Start();
        }

        #region Variables setter & getter

        /// <summary>
        /// Like most field properties here, the setter raises no change event, so values assigned
        /// from code are not pushed to bindings.
        /// </summary>
        public string Firstname
        {
            get => _firstname;
            set
            {
                _firstname = value;
            }
        }
        public string Lastname
        {
            get => _lastname;
            set
            {
                _lastname = value;
            }
        }

        public string CountryCode
        {
            get
            {
                // Covers both a missing selector and a selector with no country picked.
                if (CountryListSelector == null || CountryListSelector.SelectedCounty == null)
                {
                    return "852"; // Default to Hong Kong
                }
                return CountryListSelector.SelectedCounty.Code;
            }
        }

        public string ContactPhone
        {
            get => _contact_phone;
            set
            {
                _contact_phone = value;
            }
        }

        public string Email
        {
            get => _email;
            set
            {
                _email = value;
            }
        }

        public string EmailConfirm
        {
            get => _email_confirm;
            set
            {
                _email_confirm = value;
            }
        }

        public string RestaurantName
        {
            get => _restaurant_name;
            set
            {
                _restaurant_name = value;
            }
        }

        /// <summary>
        /// The collection is created on first read, so Submit can iterate it even if no periods
        /// were ever assigned.
        /// </summary>
        public ObservableCollection<SignUpFormPeriodVModel> Periods
        {
            get
            {
                if (_periods == null)
                {
                    _periods = new ObservableCollection<SignUpFormPeriodVModel>();
                }
                return _periods;
            }
            set
            {
                _periods = value;
                // Replacing the whole collection raises a notification; adding items relies on
                // ObservableCollection's own events.
                RaisePropertyChanged(() => Periods);
            }
        }

        public string Username
        {
            get => _username;
            set
            {
                _username = value;
            }
        }
        public string Password
        {
            get => _password;
            set
            {
                _password = value;
            }
        }
        public string ConfirmPassword
        {
            get => _confirm_password;
            set
            {
                _confirm_password = value;
            }
        }

        public bool IsAgree
        {
            get => _is_agree;
            set
            {
                _is_agree = value;
            }
        }


        public bool EnabledFirstNextBtn
        {
            get => _enabled_first_next_btn;
            set
            {
                _enabled_first_next_btn = value;
            }
        }
        public bool EnabledSecondNextBtn
        {
            get => _enabled_second_next_btn;
            set
            {
                _enabled_second_next_btn = value;
            }
        }

        public int ScrollToPage
        {
            get => _scroll_to_page;
            set { _scroll_to_page = value; }
        }

        #endregion

        #region Actions

        public void Submit()
        {
            JArray periods = new JArray();
            // Periods with IsEnable false are left out of the request entirely.
            foreach (var p in Periods)
            {
                if (p.IsEnable == false)
                {
                    continue;
                }

                // The times use the 24-hour form, for example
                // {"name":"Lunch","start_time":"12:00","end_time":"14:30","max_cover":40}.
                JObject period = new JObject();
                period["name"] = p.Name;
                period["start_time"] = p.StartTimePostString;
                period["end_time"] = p.EndTimePostString;
                period["max_cover"] = p.MaxCover;
                periods.Add(period);
            }


            // Each key is added once; Add would throw on a duplicate key.
            var args = new Dictionary<string, object>();
            args.Add(Variables.FIRST_NAME, Firstname);
            args.Add(Variables.LAST_NAME, Lastname);
            args.Add(Variables.COUNTRY_CODE, CountryCode);
            args.Add(Variables.CONTACT_PHONE, ContactPhone);
            args.Add(Variables.EMAIL, Email);
            args.Add(Variables.RESTAURANT_NAME, RestaurantName);
            // The periods array is sent as one JSON string value rather than as a nested
            // structure.
            args.Add(Variables.Periods, JsonConvert.SerializeObject(periods));
            args.Add(Variables.USER_NAME, Username);
            args.Add(Variables.PASSWORD, Password);
            args.Add(Variables.CONFIRM_PASSWORD, ConfirmPassword);
            args.Add(Variables.EMAIL_CONFRIM, EmailConfirm);

            SignUpHelper.Submit(
                this,
                args,
                new ResponseActionables()
                {
                    onComplete = (view_model, client, msg) =>
                    {
                        SubmitCompleteAction?.Invoke();
                    },
                    onError = (view_model, client, msg, json, str) =>
                    {
                        // Server errors are handed to the error creator, which fills ErrorHandler,
                        // and then displayed before the page choice below.
                        MvvmCross.Platform.Mvx.Resolve<IErrorCreator>().ProcessErrors(ErrorHandler, json);
                        ErrorHandler.showErrors();

                        // Only the first key of the error object is checked, because the loop
                        // always breaks after one pass. For example, {"email":…,"username":…}
                        // gives page 0. A key that is in none of the three lists leaves
                        // ScrollToPage at its previous value.
                        foreach (var one in json)
                        {
                            string key = one.Key;
                            string[] page1 = new string[] { Variables.FIRST_NAME, Variables.LAST_NAME, Variables.CONTACT_PHONE, Variables.EMAIL, Variables.EMAIL_CONFRIM, };
                            string[] page2 = new string[] { Variables.RESTAURANT_NAME, "period" };
                            string[] page3 = new string[] { Variables.USER_NAME, Variables.PASSWORD, Variables.CONFIRM_PASSWORD };

                            if (page1.Contains(key)) { ScrollToPage = 0; }
                            if (page2.Contains(key)) { ScrollToPage = 1; }
                            if (page3.Contains(key)) { ScrollToPage = 2; }

                            break;
                        }

                        // Runs whether or not a page was matched.
                        AutoScrollToErrorAction?.Invoke();
                    },
                    onStart = (view_model, client) =>
                    {
                        // Errors left from the last attempt are cleared before the view is told
                        // that submission has started.
                        ErrorHandler.clearErrors();
                        SubmitStartAction?.Invoke();
                    },
                    onSuccess = (vm, client, msg, json, str) =>
                    {
                        SuccessAction?.Invoke();
                    },
                });
        }
        #endregion


        public IMvxPagedViewModel GetDefaultViewModel()
        {
            // Returns the contact info page, which is first in PageOrders.
            return ((IMvxPagedViewModel)PagesVModel[PageOrders[0]]);
        }

        public IMvxPagedViewModel GetNextViewModel(IMvxPagedViewModel currentViewModel)
        {
            int index = PageOrders.IndexOf(currentViewModel.PagedViewId);

            // The last page has no next page. The modulo below therefore never wraps; for example,
            // index 1 (restaurant) becomes 2 (login).
            if (index == PageOrders.Count - 1)
            {
                return null;
            }
            int new_index = (index + 1) % PagesVModel.Count;
            return ((IMvxPagedViewModel)PagesVModel[PageOrders[new_index]]);
        }

        public IMvxPagedViewModel GetPreviousViewModel(IMvxPagedViewModel currentViewModel)
        {
            int index = PageOrders.IndexOf(currentViewModel.PagedViewId);
            // The first page has no previous page, so from login (2) this returns restaurant (1).
            if (index == 0)
            {
                return null;
            }
            int new_index = index == 0 ? PagesVModel.Count - 1 : index - 1;
            return ((IMvxPagedViewModel)PagesVModel[PageOrders[new_index]]);
        }

        public void NavigateForward(IMvxPagedViewModel view_model)
        {
            // Moves only when the view has supplied a navigator; otherwise the call does nothing.
            ForwardPageNavigator?.Invoke(view_model);
        }

        public void NavigateBackward(IMvxPagedViewModel view_model)
        {
            BackwardPageNavigator?.Invoke(view_model);
        }

        #region IDestroyable
        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            // Dropping the delegate releases the view's forward navigator once the view is
            // destroyed.
            ForwardPageNavigator = null;
        }

        #endregion
    }
}
