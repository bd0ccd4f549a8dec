/*
 * Shows one benefit for an administrator to approve or reject. ApproveCommand or RejectCommand
 * records the pending action and fires RequestApprovalAction or RequestDenialAction so the view
 * can ask for a password. When the view assigns Password, the setter dispatches to DoApproval or
 * DoReject and clears the pending action. Each of those methods POSTs the benefit id and password,
 * toggles IsLoading around the request, shows the server's msg and fires RequestCloseAction on
 * success, and sends failures to ErrorHandler. The remaining getters format the benefit's dates,
 * times, guests, status and offer for display.
 */
using System;
using System.Windows.Input;
using System.Net.Http;
using System.Collections.Generic;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.opt.helpers.json;
using lanlaVo.cs.app.opt.ui;
using lanlaVo.cs.services.auth;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.auth;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.services.utils;
using lanlaVo.cs.app.opt.ui.handlers;
using lanlaVo.cs.app.opt.helpers;


namespace lanlaVo.cs.view_models.promotion
{
    public class BenefitApprovalVModel : BaseViewModel
    {
        const string ACTION_APPROVE = "approve";
        const string ACTION_DENIAL = "denial";

        /// <summary>
        /// Set by the constructor and cleared in ViewDestroy. Only ActionsEnabled reads it through
        /// a null-conditional.
        /// </summary>
        Benefit Benefit;
        public AbstractErrorHandler ErrorHandler;

        string _pwd;
        public string Password
        {
            get { return this._pwd; }
            set
            {
                this._pwd = value;
                // A request goes out only when both a password and a pending action are present;
                // an empty password just cancels the pending action.
                if (!string.IsNullOrEmpty(this._pwd) &&
                    !string.IsNullOrEmpty(AwaitingAction))
                {
                    switch (AwaitingAction)
                    {
                        case ACTION_APPROVE:
                            DoApproval(this.Password);
                            break;
                        case ACTION_DENIAL:
                            DoReject(this.Password);
                            break;
                    }
                }
                // Cleared on every set, so one password assignment triggers at most one request
                // and a later set cannot replay it.
                AwaitingAction = string.Empty;
                this.RaisePropertyChanged(() => Password);
            }
        }
        bool _is_loading;
        public bool IsLoading
        {
            get { return _is_loading; }
            set
            {
                _is_loading = value;
                this.RaisePropertyChanged(() => IsLoading);
                // ActionsEnabled depends on IsLoading, so it is re-raised here to disable the
                // buttons while a request runs.
                this.RaisePropertyChanged(() => ActionsEnabled);
            }
        }
        /// <summary>
        /// True only when not loading and the status is 2. A null Benefit maps to -1 and so gives
        /// false.
        /// </summary>
        public bool ActionsEnabled { get { return !IsLoading && (this.Benefit?.Status ?? -1) == 2; } }

        public string BeginDateDesc { get { return DateTimeHelper.GetDateDesc(this.Benefit.BeginWorkDate, true); } }
        /// <summary>
        /// Compares the formatted strings, so a start and end on the same displayed day count as
        /// the same date.
        /// </summary>
        public bool SameStartEndDate { get { return this.HasEndDate && this.BeginDateDesc.Equals(this.EndDateDesc); } }
        /// <summary>
        /// The separator is shown only when there is an end date on a different day from the start.
        /// </summary>
        public bool ShowEndDateToSymbol { get { return this.HasEndDate && !this.SameStartEndDate; } }
        public bool HasEndDate { get { return !String.IsNullOrEmpty(this.EndDateDesc); } }
        public string EndDateDesc
        {
            get
            {
                if (!this.Benefit.EndWorkDate.HasValue)
                {
                    return string.Empty;
                }
                return DateTimeHelper.GetDateDesc(this.Benefit.EndWorkDate.Value, true);
            }
        }
        public string TimeFromDesc { get { return DateTimeHelper.GetGeneralTimeDesc(this.Benefit.StartTime); } }
        public string TimeToDesc { get { return DateTimeHelper.GetGeneralTimeDesc(this.Benefit.EndTime); } }
        public string TotalGuestsAvailalbe { get { return System.Convert.ToString(this.Benefit.GustsAvailable); } }
        public int Status { get { return this.Benefit.Status; } }
        public string StatusDesc
        {
            get
            {
                string key = null;
                // Status 99 maps to the invalid text, 2 to pending and 1 to published, and the
                // resulting key is looked up with TextHelper.
                if (this.Benefit.Status == 99)
                {
                    key = "benefit_status_invalid";
                }
                else if (this.Benefit.Status == 2)
                {
                    key = "benefit_status_pending";
                }
                else if (this.Benefit.Status == 1)
                {
                    key = "benefit_status_published";
                }
                return TextHelper.GetDisplayText(key);
            }
        }
        /// <summary>
        /// Appends a percent sign to the raw value; for example, a Value of 15 gives "15%".
        /// </summary>
        public string OfferDesc { get { return this.Benefit.Value.ToString() + "%"; } }


        /*dialog actions */
        public Action RequestCloseAction;

        /// <summary>
        /// Written by the two commands and consumed and cleared by the Password setter; it holds
        /// ACTION_APPROVE, ACTION_DENIAL or an empty string.
        /// </summary>
        string AwaitingAction = string.Empty;

        /* button actions */
        public Action RequestApprovalAction;
        public Action RequestDenialAction;

        IMvxCommand _approveCommand;
        IMvxCommand _rejectCommand;

        public BenefitApprovalVModel(Benefit benefit, IMvxNavigationService navigationService) : base(navigationService)
        {
            this.Benefit = benefit;

            // Resolved once here and shared by the error callbacks of both requests.
            ErrorHandler = Mvx.Resolve<AbstractErrorHandler>();
        }

        public override string GetName() { return string.Empty; }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            // Drops the benefit reference after the base teardown, so the description getters must
            // not be read after this.
            this.Benefit = null;
        }

        public void DoApproval(string password)
        {
            // The onStart and onComplete callbacks bracket the request with IsLoading, which also
            // drives ActionsEnabled.
            ResponseActionables actionables = new ResponseActionables
            {
                onStart = (view_model, client) =>
                {
                    this.IsLoading = true;
                },
                onComplete = (view_model, client, msg) =>
                {
                    this.IsLoading = false;
                },
                onSuccess = (view_model, client, msg, json, str) =>
                {
                    IMessageDisplay display = Mvx.Resolve<IMessageDisplay>();
                    string info = JsonHelper.getString(json,"msg",string.Empty);
                    // Shows the msg field from the response body, or an empty string if it is
                    // absent, before asking the view to close.
                    display.showToast(info, 10);
                    RequestCloseAction?.Invoke();
                },
                onError = (view_model, client, msg, json, str) =>
                {
                    // Server errors in the response JSON are loaded into ErrorHandler and then
                    // shown.
                    Mvx.Resolve<IErrorCreator>().ProcessErrors(this.ErrorHandler, json);
                    this.ErrorHandler.showErrors();
                }
            };

            INetworkAction action = Mvx.Resolve<INetworkAction>();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // The id is sent as a string, and cmpwd carries the password the user just entered.
            parameters.Add("id", System.Convert.ToString(this.Benefit.Id));
            parameters.Add("cmpwd", password);
            action.execute(RequestType.POST, this, "admin/promotion/benefit/approve/", parameters, actionables);
        }
        /// <summary>
        /// Works the same way as DoApproval; only the endpoint path differs.
        /// </summary>
        public void DoReject(string password)
        {
            ResponseActionables actionables = new ResponseActionables
            {
                onStart = (view_model, client) =>
                {
                    this.IsLoading = true;
                },
                onComplete = (view_model, client, msg) =>
                {
                    this.IsLoading = false;
                },
                onSuccess = (view_model, client, msg, json, str) =>
                {
                    IMessageDisplay display = Mvx.Resolve<IMessageDisplay>();
                    string info = JsonHelper.getString(json,"msg",string.Empty);
                    display.showToast(info, 10);
                    RequestCloseAction?.Invoke();
                },
                onError = (view_model, client, msg, json, str) =>
                {
                    Mvx.Resolve<IErrorCreator>().ProcessErrors(this.ErrorHandler, json);
                    this.ErrorHandler.showErrors();
                }
            };

            INetworkAction action = Mvx.Resolve<INetworkAction>();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("id", System.Convert.ToString(this.Benefit.Id));
            parameters.Add("cmpwd", password);
            action.execute(RequestType.POST, this, "admin/promotion/benefit/reject/", parameters, actionables);
        }

        public ICommand ApproveCommand
        {
            get
            {
                // Created on first access and cached, so every binding gets the same command. It
                // does not call the server; it only records the action and asks the view for a
                // password.
                this._approveCommand = this._approveCommand ?? new MvxCommand(() =>
                {
                    this.AwaitingAction = ACTION_APPROVE;
                    this.RequestApprovalAction?.Invoke();
                });
                return this._approveCommand;
            }
        }
        public ICommand RejectCommand
        {
            get
            {
                this._rejectCommand = this._rejectCommand ?? new MvxCommand(() =>
                {
                    this.AwaitingAction = ACTION_DENIAL;
                    this.RequestDenialAction?.Invoke();
                });
                return this._rejectCommand;
            }
        }
    }
}
