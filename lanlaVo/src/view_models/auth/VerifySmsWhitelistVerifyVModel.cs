/*
 * Second step of phone verification: the user types a four-part code into Code1 to Code4, which
 * combine into VCode. SendVCode posts the code with the device id for validation and, on success,
 * navigates to PreloadVModel and closes this page. ResendAction posts to the resend endpoint and
 * shows the server's reply in ExtraMessage. The two requests use separate loading flags, IsLoading
 * and IsResendLoading, and both flags raise the same set of change notices. InitMsg carries the
 * message passed on from the phone-entry step.
 */
using MvvmCross.Core.Navigation;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.app.opt.ui.handlers;
using MvvmCross.Core.ViewModels;
using System;
using System.Net.Http;
using System.Windows.Input;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.app.opt.helpers.json;
using lanlaVo.cs.app.opt.helpers;
using MvvmCross.Platform;
using lanlaVo.cs.services.utils;
using lanlaVo.cs.app.opt.utils;

namespace lanlaVo.cs.view_models.auth
{
    public class VerifySmsWhitelistVerifyVModel : BaseViewModel
    {
        /// <summary>
        /// Bundle key shared with VerifySmsWhitelistVModel, which stores the server's message under
        /// it.
        /// </summary>
        public static readonly string ARG_INIT_MSG = "init_msg";

        public AbstractErrorHandler ErrorHandler;
        private bool _loading = false;
        public bool _is_resend_loading = false;
        private IMvxCommand _ResendAction;
        private IMvxCommand _SendCodeAction;
        private string _extra_msg = string.Empty;
        private string _init_msg = string.Empty;
        /// <summary>
        /// Holds one slot per code box, each starting empty; Code1 to Code4 read and write indexes
        /// 0 to 3.
        /// </summary>
        private string[] _vcodes = new string[] { string.Empty, string.Empty, string.Empty, string.Empty };
        public bool IsLoading
        {
            get { return _loading; }
            set
            {
                _loading = value;
                RaisePropertyChanged(() => IsLoading);
                // IsLoading and IsResendLoading raise the same four notices, so bindings to either
                // flag and to SubmitEnable refresh whichever request changes state.
                RaisePropertyChanged(() => SubmitEnable);
                RaisePropertyChanged(() => IsResendLoading);
                RaisePropertyChanged(() => IsNotResendLoading);
            }
        }
        public bool IsResendLoading
        {
            get { return _is_resend_loading; }
            set
            {
                _is_resend_loading = value;
                RaisePropertyChanged(() => IsLoading);
                RaisePropertyChanged(() => SubmitEnable);
                RaisePropertyChanged(() => IsResendLoading);
                RaisePropertyChanged(() => IsNotResendLoading);
            }
        }
        /// <summary>
        /// The inverse of the resend flag only; IsLoading has no effect on it.
        /// </summary>
        public bool IsNotResendLoading => !_is_resend_loading;
        public string ExtraMessage
        {
            get { return _extra_msg; }
            set
            {
                // Turns null into an empty string, so a missing reply never leaves ExtraMessage
                // null.
                _extra_msg = value ?? string.Empty;
                RaisePropertyChanged(() => ExtraMessage);
            }
        }
        public string InitMsg
        {
            get { return _init_msg; }
            set
            {
                _init_msg = value;
                // Only InitMsg is announced here; HasInitMsg is recomputed each time it is read.
                RaisePropertyChanged(() => InitMsg);
            }
        }
        public bool HasInitMsg => !string.IsNullOrEmpty(InitMsg);
        public string Code1
        {
            get { return _vcodes[0]; }
            set
            {
                _vcodes[0] = value;
                RaisePropertyChanged(() => Code1);
                // Changing a box alters both the joined code and whether submitting is allowed, so
                // both are re-announced.
                RaisePropertyChanged(() => VCode);
                RaisePropertyChanged(() => SubmitEnable);
            }
        }
        public string Code2
        {
            get { return _vcodes[1]; }
            set
            {
                _vcodes[1] = value;
                RaisePropertyChanged(() => Code2);
                RaisePropertyChanged(() => VCode);
                RaisePropertyChanged(() => SubmitEnable);
            }
        }
        public string Code3
        {
            get { return _vcodes[2]; }
            set
            {
                _vcodes[2] = value;
                RaisePropertyChanged(() => Code3);
                RaisePropertyChanged(() => VCode);
                RaisePropertyChanged(() => SubmitEnable);
            }
        }
        public string Code4
        {
            get { return _vcodes[3]; }
            set
            {
                _vcodes[3] = value;
                RaisePropertyChanged(() => Code4);
                RaisePropertyChanged(() => VCode);
                RaisePropertyChanged(() => SubmitEnable);
            }
        }
        /// <summary>
        /// Joins the boxes in order. For example, "1", "2", "" and "4" give "124".
        /// </summary>
        public string VCode => Code1 + Code2 + Code3 + Code4;
        /// <summary>
        /// Each box must hold some text. With the example above, Code3 is empty, so this is false.
        /// A box holding more than one character still counts, as "12" in Code1 would.
        /// </summary>
        public bool SubmitEnable => !string.IsNullOrEmpty(Code1) && !string.IsNullOrEmpty(Code2) && !string.IsNullOrEmpty(Code3) && !string.IsNullOrEmpty(Code4);
        public VerifySmsWhitelistVerifyVModel(IMvxNavigationService navigationService) : base(navigationService)
        {
            ErrorHandler = Mvx.Resolve<AbstractErrorHandler>();
        }

        /// <summary>
        /// The optional ARG_INIT_MSG entry, the server's message from the phone step, becomes
        /// InitMsg.
        /// </summary>
        protected override void InitFromBundle(IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);
            // Without this key, InitMsg stays empty and HasInitMsg is false.
            if (parameters.Data.ContainsKey(ARG_INIT_MSG))
            {
                InitMsg = parameters.Data[ARG_INIT_MSG];
            }
        }

        private void Resend()
        {
            {
                ResponseActionables res_handler = new ResponseActionables()
                {
                    onComplete = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg) =>
                    {
                        // Ends the resend's own loading state and leaves IsLoading untouched, so a
                        // submit in progress keeps its state.
                        IsResendLoading = false;
                    },
                    onError = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json, string str) =>
                    {
                        Mvx.Resolve<IErrorCreator>().ProcessErrors(ErrorHandler, json);
                        ErrorHandler.showErrors();
                    },
                    onStart = (IMvxViewModel view_model, HttpClient client) =>
                    {
                        IsResendLoading = true;
                        // Clears the previous resend reply before the new one arrives.
                        ExtraMessage = string.Empty;
                    },
                    onSuccess = (IMvxViewModel vm, HttpClient client, HttpResponseMessage msg, JObject json, string str) =>
                    {
                        String message = JsonHelper.getString(json, "msg", string.Empty);
                        // Shows the server's reply, or nothing when "msg" is missing.
                        ExtraMessage = message;
                    }
                };
                Dictionary<string, object> requestParams = new Dictionary<string, object>();
                AbstractCommonActions commonAction = Mvx.Resolve<AbstractCommonActions>();
                // ResendAction has no enabling condition, so this may carry a partial code such as
                // "124".
                requestParams.Add("code", VCode);
                requestParams.Add("mobile_serial", commonAction.GetDeviceId());
                Mvx.Resolve<INetworkAction>().execute(RequestType.POST,
                                                   this,
                                                   "admin/resend_verification/",
                                                   requestParams,
                                                   res_handler
                                                   );
            }
        }

        private void SendVerifyCode()
        {
            {
                ResponseActionables res_handler = new ResponseActionables()
                {
                    onComplete = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg) =>
                    {
                        IsLoading = false;
                    },
                    onError = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json, string str) =>
                    {
                        Mvx.Resolve<IErrorCreator>().ProcessErrors(ErrorHandler, json);
                        ErrorHandler.showErrors();
                    },
                    onStart = (IMvxViewModel view_model, HttpClient client) =>
                    {
                        IsLoading = true;
                        // Clears errors from an earlier attempt before validating.
                        ErrorHandler.clearErrors();
                    },
                    onSuccess = (IMvxViewModel vm, HttpClient client, HttpResponseMessage msg, JObject json, string str) =>
                    {
                        // On a valid code, the app moves on to PreloadVModel and this page is
                        // closed.
                        _navigationService.Navigate<PreloadVModel>();
                        Close(this);
                    }
                };
                AbstractCommonActions commonAction = Mvx.Resolve<AbstractCommonActions>();
                Dictionary<string, object> requestParams = new Dictionary<string, object>();
                requestParams.Add("code", VCode);
                requestParams.Add("mobile_serial", commonAction.GetDeviceId());
                // Sends a POST to the validation endpoint with the joined code and the device id.
                Mvx.Resolve<INetworkAction>().execute(RequestType.POST,
                                                   this,
                                                   "admin/validate_verification_code/",
                                                   requestParams,
                                                   res_handler
                                                   );
            }
        }
        public ICommand ResendAction => _ResendAction ?? (_ResendAction = new MvxCommand(() => Resend()));
        /// <summary>
        /// SendVCode has no enabling condition of its own; SubmitEnable is exposed separately for
        /// the view.
        /// </summary>
        public ICommand SendVCode => _SendCodeAction ?? (_SendCodeAction = new MvxCommand(() => SendVerifyCode()));
        public override string GetName()
        {
            return string.Empty;
        }
    }
}
