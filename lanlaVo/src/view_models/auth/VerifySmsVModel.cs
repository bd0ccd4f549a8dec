/*
 * Drives SMS verification after registration. InitFromBundle takes the username and an optional
 * first message, and the user types the code into four separate inputs. SendVerifyCode posts the
 * username and the joined code to free/register/verify_sms/, and on success moves Step from 1 to
 * 2, which swaps Step1Visible and Step2Visible. Resend posts the username to
 * free/register/resend_sms/ and shows the server's "msg" as ExtraMessage. IsLoading and
 * IsResendLoading are set by the request callbacks and feed the submit and spinner bindings, while
 * errors go through the resolved ErrorHandler.
 */
using lanlaVo.cs.app.opt.ui.handlers;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.app.opt.view_models.messaging;
using lanlaVo.cs.services.utils;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using System.Collections.Generic;
using lanlaVo.cs.app.opt.helpers.json;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.app.opt.helpers.utils;
using System.Windows.Input;
using lanlaVo.cs.helpers.auth;

namespace lanlaVo.cs.view_models.auth
{
    public class VerifySmsVModel : BaseViewModel
    {
        /// <summary>
        /// 1 means code entry and 2 means verified. The setter refreshes every property because the
        /// Step1Visible and Step2Visible getters read it.
        /// </summary>
        private int Step
        {
            get => _step;
            set
            {
                _step = value;
                RaiseAllPropertiesChanged();
            }
        }

        /// <summary>
        /// Bundle keys read by InitFromBundle; both are optional.
        /// </summary>
        public static readonly string ARG_USERNAME = "username";
        public static readonly string ARG_INIT_MSG = "init_msg";

        public bool HasInitMsg
        {
            // True when InitMsg is neither null nor empty.
            get => !string.IsNullOrEmpty(InitMsg);
        }

        public string InitMsg
        {
            get => _init_msg;
            set
            {
                _init_msg = value;
                RaisePropertyChanged(() => InitMsg);
                RaisePropertyChanged(() => HasInitMsg);
            }
        }

        public string Username
        {
            get => _username;
            private set
            {
                _username = value;
                // Desc embeds the username, so Desc is the property notified here.
                RaisePropertyChanged(() => Desc);
            }
        }

        /// <summary>
        /// Each CodeN setter writes one slot of _vcodes and notifies the derived VCode,
        /// SubmitEnable and SubmitVisible, because all three read the slots.
        /// </summary>
        public string Code1
        {
            get => _vcodes[0];
            set
            {
                _vcodes[0] = value;
                RaisePropertyChanged(() => Code1);
                RaisePropertyChanged(() => VCode);
                RaisePropertyChanged(() => SubmitEnable);
                RaisePropertyChanged(() => SubmitVisible);
            }
        }
        public string Code2
        {
            get => _vcodes[1];
            set
            {
                _vcodes[1] = value;
                RaisePropertyChanged(() => Code2);
                RaisePropertyChanged(() => VCode);
                RaisePropertyChanged(() => SubmitEnable);
                RaisePropertyChanged(() => SubmitVisible);
            }
        }
        public string Code3
        {
            get => _vcodes[2];
            set
            {
                _vcodes[2] = value;
                RaisePropertyChanged(() => Code3);
                RaisePropertyChanged(() => VCode);
                RaisePropertyChanged(() => SubmitEnable);
                RaisePropertyChanged(() => SubmitVisible);
            }
        }
        public string Code4
        {
            get => _vcodes[3];
            set
            {
                _vcodes[3] = value;
                RaisePropertyChanged(() => Code4);
                RaisePropertyChanged(() => VCode);
                RaisePropertyChanged(() => SubmitEnable);
                RaisePropertyChanged(() => SubmitVisible);
            }
        }
        public string VCode
        {
            // Joins the slots in order, so "1","2","3","4" becomes "1234".
            get => Code1 + Code2 + Code3 + Code4;
        }

        public bool SubmitVisible
        {
            // Requires all four inputs to be non-empty; the content and length of each slot are
            // not checked.
            get => !string.IsNullOrEmpty(Code1)
                && !string.IsNullOrEmpty(Code2)
                && !string.IsNullOrEmpty(Code3)
                && !string.IsNullOrEmpty(Code4);
        }

        public bool SubmitEnable
        {
            // Only IsLoading blocks submission; a resend in progress does not.
            get => !IsLoading && SubmitVisible;
        }

        public string ExtraMessage
        {
            get => _extra_msg;
            set
            {
                // Null is stored as an empty string, so bindings never receive null.
                _extra_msg = value == null ? "" : value;
                RaisePropertyChanged(() => ExtraMessage);
            }
        }

        public AbstractErrorHandler ErrorHandler;

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);
            // Missing keys leave the defaults of "". A stored value that is not a string would
            // make the cast throw.
            if (parameters.Data.ContainsKey(ARG_USERNAME))
            {
                Username = (string)parameters.Data[ARG_USERNAME];
            }
            if (parameters.Data.ContainsKey(ARG_INIT_MSG))
            {
                InitMsg = (string)parameters.Data[ARG_INIT_MSG];
            }
        }

        public string Desc
        {
            // Built from the text key with Username as the final argument.
            get => TextHelper.GetDisplayText(
                    "msg_enter_verification_code",
                    "",
                    "",
                    Username);
        }

        public bool IsLoading
        {
            get => _is_loading;
            set
            {
                _is_loading = value;
                RaisePropertyChanged(() => IsLoading);
                // SubmitEnable reads IsLoading, so it must be re-notified here.
                RaisePropertyChanged(() => SubmitEnable);
                RaisePropertyChanged(() => SubmitVisible);
                RaisePropertyChanged(() => IsResendLoading);
                RaisePropertyChanged(() => IsNotResendLoading);
            }
        }


        public bool IsNotResendLoading
        {
            get => !IsResendLoading;
        }

        public bool IsResendLoading
        {
            get => _is_resend_loading;
            set
            {
                // Notifies the same set of properties as IsLoading, which includes the inverse
                // flag IsNotResendLoading.
                _is_resend_loading = value;
                RaisePropertyChanged(() => IsLoading);
                RaisePropertyChanged(() => SubmitEnable);
                RaisePropertyChanged(() => SubmitVisible);
                RaisePropertyChanged(() => IsResendLoading);
                RaisePropertyChanged(() => IsNotResendLoading);
            }
        }

        public VerifySmsVModel(IMvxNavigationService navigationService)
            : base(navigationService)
        {
            // The error handler is resolved once here and is shared by the verify and resend
            // callbacks.
            ErrorHandler = MvvmCross.Platform.Mvx.Resolve<AbstractErrorHandler>();
        }


        #region Private variables

        private int _step = 1;
        private string _init_msg = "";
        private string _username = "";
        /// <summary>
        /// One slot per code input, with indexes 0 to 3 matching Code1 to Code4.
        /// </summary>
        private string[] _vcodes = new string[] { "", "", "", "" };
        private string _extra_msg = "";
        public bool _is_resend_loading = false;
        bool _is_loading = false;
        private IMvxCommand _SendCodeAction = null;
        private IMvxCommand _ResendAction = null;
        private IMvxCommand _proceedLogin = null;
        #endregion

        private void Resend()
        {
            var responseActionables = new ResponseActionables()
            {
                onComplete = (view_model, client, msg) =>
                {
                    // onComplete clears the resend flag, and onStart sets it.
                    IsResendLoading = false;
                },
                onError = (view_model, client, msg, json, str) =>
                {
                    MvvmCross.Platform.Mvx.Resolve<IErrorCreator>().ProcessErrors(ErrorHandler, json);
                    ErrorHandler.showErrors();
                },
                onStart = (view_model, client) =>
                {
                    IsResendLoading = true;
                },
                onSuccess = (vm, client, msg, json, str) =>
                {
                    // The success message is read from the "msg" field, defaulting to "" when it
                    // is absent.
                    string resendMsg = JsonHelper.getString(json, "msg", "");
                    ExtraMessage = resendMsg;
                },
            };
            var args = new Dictionary<string, object>();
            args.Add("username", Username);
            MvvmCross.Platform.Mvx.Resolve<INetworkAction>().execute(
                RequestType.POST,
                this,
                "free/register/resend_sms/",
                args,
                responseActionables);
        }

        public void SendVerifyCode()
        {
            var responseActionables = new ResponseActionables()
            {
                onComplete = (view_model, client, msg) =>
                {
                    // Submission is re-enabled only when the request completes, through
                    // SubmitEnable.
                    IsLoading = false;
                },
                onError = (view_model, client, msg, json, str) =>
                {
                    MvvmCross.Platform.Mvx.Resolve<IErrorCreator>().ProcessErrors(ErrorHandler, json);
                    ErrorHandler.showErrors();
                },
                onStart = (view_model, client) =>
                {
                    IsLoading = true;
                },
                onSuccess = (vm, client, msg, json, str) =>
                {
                    // Moving to step 2 hides the code entry and shows the verified state; the
                    // entered code is kept.
                    Step = 2;
                },
            };
            var args = new Dictionary<string, object>();
            args.Add("username", Username);
            args.Add("code", VCode);
            MvvmCross.Platform.Mvx.Resolve<INetworkAction>().execute(
                RequestType.POST,
                this,
                "free/register/verify_sms/",
                args,
                responseActionables);
        }

        public bool Step1Visible
        {
            get => Step == 1;
        }
        public bool Step2Visible
        {
            get => Step == 2;
        }

        public override string GetName() => "";

        /// <summary>
        /// Each command is built on first read and then reused through the ?? check.
        /// </summary>
        public ICommand SendVCode => _SendCodeAction = _SendCodeAction ?? new MvvmCross.Core.ViewModels.MvxCommand(() => SendVerifyCode());
        public ICommand ResendAction => _ResendAction = _ResendAction ?? new MvvmCross.Core.ViewModels.MvxCommand(() => Resend());
        /// <summary>
        /// Opens the login screen through NavigationHelper.
        /// </summary>
        public ICommand ProceedToLogin => _proceedLogin = _proceedLogin ?? new MvvmCross.Core.ViewModels.MvxCommand(() => NavigationHelper.ShowViewModel(typeof(LoginVModel)));
    }
}
