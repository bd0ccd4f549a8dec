/*
 * First step of phone verification: the user picks a country and enters a phone number, and
 * SavePhone posts them with device details to the verification endpoint. The request's start and
 * completion toggle IsLoading, and errors are shown through ErrorHandler. On success, the server's
 * "msg" text is packed into a bundle and the code-entry page VerifySmsWhitelistVerifyVModel is
 * shown with it.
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
using lanlaVo.cs.app.opt.view_models.location;
using Plugin.DeviceInfo;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.app.opt.helpers.json;
using lanlaVo.cs.app.opt.helpers.utils;
using lanlaVo.cs.app.opt.helpers;
using MvvmCross.Platform;
using lanlaVo.cs.services.utils;

namespace lanlaVo.cs.view_models.auth
{
    public class VerifySmsWhitelistVModel : BaseViewModel
    {
        public CountryListSelector CountryListSelector;
        public AbstractErrorHandler ErrorHandler;
        private bool _loading = false;
        private string _phone = string.Empty;
        private IMvxCommand _SavePhone;

        public bool IsLoading
        {
            get { return _loading; }
            set
            {
                _loading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }
        public string Phone
        {
            get { return _phone; }
            set
            {
                _phone = value;
                // Only HasPhone is announced here; Phone itself raises no change notice.
                RaisePropertyChanged(() => HasPhone);
            }
        }
        public bool HasPhone => !string.IsNullOrEmpty(Phone);
        /// <summary>
        /// Uses the selected country's Code, and falls back to the fixed value written here when
        /// there is no selector or no selection.
        /// </summary>
        public string CountryCode => CountryListSelector == null || CountryListSelector.SelectedCounty == null ? "852" : CountryListSelector.SelectedCounty.Code;
        public VerifySmsWhitelistVModel(IMvxNavigationService navigationService) : base(navigationService)
        {
            ErrorHandler = Mvx.Resolve<AbstractErrorHandler>();
            // The country picker view model is made here so CountryCode can read its selection.
            CountryListSelector = (CountryListSelector)NavigationHelper.MakeViewModel(typeof(CountryListSelector));
        }

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);
        }

        private void SavePhoneNumber()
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
                        // Clears errors from an earlier attempt before the new request.
                        ErrorHandler.clearErrors();
                    },
                    onSuccess = (IMvxViewModel vm, HttpClient client, HttpResponseMessage msg, JObject json, string str) =>
                    {
                        // A missing "msg" becomes an empty string, which the next page's
                        // HasInitMsg treats as no message.
                        String message = JsonHelper.getString(json, "msg", string.Empty);
                        IMvxBundle args = Mvx.Resolve<IMvxBundle>();
                        // Stored under the key that the next page's InitFromBundle reads, so the
                        // two must stay in step.
                        args.Data.Add(VerifySmsWhitelistVerifyVModel.ARG_INIT_MSG, message);
                        NavigationHelper.ShowViewModel(typeof(VerifySmsWhitelistVerifyVModel), args);
                    }
                };
                AbstractCommonActions commonAction = Mvx.Resolve<AbstractCommonActions>();
                Dictionary<string, object> requestParams = new Dictionary<string, object>();
                requestParams.Add("area_code", CountryCode);
                requestParams.Add("phone", Phone);
                // Along with the number, the request sends the device id and the device's model,
                // name and manufacturer from the DeviceInfo plugin.
                requestParams.Add("mobile_serial", commonAction.GetDeviceId());
                requestParams.Add("pmodel", CrossDeviceInfo.Current.Model);
                requestParams.Add("pname", CrossDeviceInfo.Current.DeviceName);
                requestParams.Add("pm", CrossDeviceInfo.Current.Manufacturer);
                // Sends a POST to the verification endpoint; the callbacks above run as the
                // request progresses.
                Mvx.Resolve<INetworkAction>().execute(RequestType.POST,
                                                   this,
                                                   "admin/get_verification/",
                                                   requestParams,
                                                   res_handler
                                                   );
            }
        }
        public ICommand SavePhone => _SavePhone ?? (_SavePhone = new MvxCommand(() => SavePhoneNumber()));
        public override string GetName()
        {
            return string.Empty;
        }
    }
}
