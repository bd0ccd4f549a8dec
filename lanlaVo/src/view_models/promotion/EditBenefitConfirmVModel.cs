/*
 * Final confirmation step of the benefit editor. It reads the values the earlier steps stored on
 * the shared EditBenefitVModel controller and formats them for display: dates, times, offer
 * percentage and cover count. It owns a password-verification fragment whose checked state and
 * entered password are exposed here. PwdVerifyListener turns that fragment's events into IsLoading
 * changes. ErrorCheck is empty, so this step sets no error message of its own.
 */
using System;

using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Navigation;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.WeakSubscription;

using lanlaVo.cs.app.opt;
using lanlaVo.cs.app.opt.datetime;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.opt.view_models.auth;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.auth;
using lanlaVo.cs.services.auth;
using lanlaVo.cs.services.utils;
using lanlaVo.cs.view_holders.promotion;

using Newtonsoft.Json.Linq;
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace lanlaVo.cs.view_models.promotion {
    public class EditBenefitConfirmVModel : AbEditBenefitStep
    {
        /// <summary>
        /// Created in the constructor. Its Checked and TmpPwd values back HasPwdVerifiedChecked and
        /// Password.
        /// </summary>
        public PwdVerifyFragmentVModel PwdVerifyVModel;

        private string _submit_action_name = string.Empty;

        /// <summary>
        /// Position in the editing sequence. The date range step is 1, the time range step is 2 and
        /// the offer step is 4.
        /// </summary>
        public override int Step
        {
            get { return 5; }
        }

        public override string Tag
        {
            get { return "edit_benefit_confirm"; }
        }

        public bool HasApprovalRight
        {
            // Asks the auth service on every read, so the result reflects the current permissions
            // rather than a cached value.
            get { return Mvx.Resolve<IAuthService>().HasAuth(AuthOpName.JIT_APPROVAL); }
        }

        public string StartDateDesc
        {
            get { return DateTimeHelper.GetDefaultDateDesc(Controller.StartDate); }
        }

        public string EndDateDesc
        {
            // Returns an empty string when no end date has been chosen.
            get 
            {
                if (Controller.EndDate.HasValue)
                {
                    return DateTimeHelper.GetDefaultDateDesc(Controller.EndDate.Value);
                }
                return string.Empty; 
            }
        }

        public bool HasNoEndDate
        {
            get { return Controller.HasNoEndDate; }
        }

        public string StartTimeDesc
        {
            // Requires StartTime to be set by the time-range step, because reading Value on a null
            // nullable throws InvalidOperationException.
            get { return DateTimeHelper.GetGeneralTimeDesc(Controller.StartTime.Value); }
        }

        public string EndTimeDesc
        {
            // Same requirement as StartTimeDesc, here for EndTime.
            get { return DateTimeHelper.GetGeneralTimeDesc(Controller.EndTime.Value); }
        }

        public bool HasEndTime
        {
            get { return true; }
        }

        public string OfferPercentValue
        {
            // Appends a percent sign to the stored integer; for example, an OfferValue of 15 is
            // shown as "15%".
            get { return Controller.OfferValue.ToString() + "%";  }
        }

        public string CoverValue
        {
            get { return Convert.ToString(Controller.Covers); }
        }

        public string MaxCoverValue
        {
            // Returns a localized label text, not a number taken from the controller.
            get { return TextHelper.GetDisplayText("label_persons"); }
        }

        public bool HasPwdVerifiedChecked
        {
            // False when the fragment is missing or not checked.
            get { return PwdVerifyVModel?.Checked ?? false; }
        }

        public string Password
        {
            // Empty string when no fragment exists or no password has been entered.
            get { return PwdVerifyVModel?.TmpPwd ?? string.Empty; }
        }

        public string SubmitActionName
        {
            get { return _submit_action_name; }
            set
            {
                _submit_action_name = value;
                RaisePropertyChanged(() => SubmitActionName);
            }
        }

        public EditBenefitConfirmVModel(IMvxNavigationService navigationService, EditBenefitVModel controller)
            : base(navigationService, controller, true, true)
        {
            // The fragment is given the localized "publish immediately" text as its action label.
            PwdVerifyVModel = new PwdVerifyFragmentVModel(Mvx.Resolve<IMvxNavigationService>(), TextHelper.GetDisplayText("action_publish_immediately"));
        }

        public override string GetName()
        {
            return string.Empty;
        }

        protected override void ErrorCheck()
        {
        }

        /// <summary>
        /// Maps fragment events to the busy state. CheckedChanged only re-raises IsLoading without
        /// changing it, so bindings that depend on it read it again. Verification start and finish
        /// switch IsLoading on and off.
        /// </summary>
        public void PwdVerifyListener(object sender, PwdVerifyFragmentVModel.EventName en)
        {
            switch (en)
            {
                case PwdVerifyFragmentVModel.EventName.CheckedChanged:
                    RaisePropertyChanged(() => IsLoading);
                    break;

                case PwdVerifyFragmentVModel.EventName.VerifyStarted:
                    IsLoading = true;
                    break;

                case PwdVerifyFragmentVModel.EventName.VerifyFinished:
                    IsLoading = false;
                    break;
            }
        }
    }
}
