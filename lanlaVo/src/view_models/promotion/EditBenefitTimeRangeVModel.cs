/*
 * Second step of the benefit editor, which edits the nullable start and end times stored on the
 * shared EditBenefitVModel controller. The setters write through to the controller and revalidate.
 * The description properties show a formatted time, or a prompt text while the time is unset.
 * Subscriptions made in ViewCreated re-raise the value and its description when the controller
 * changes, and ViewDestroy disposes them.
 */
using System;
using System.ComponentModel;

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
    public class EditBenefitTimeRangeVModel : AbEditBenefitStep
    {
        /// <summary>
        /// Kept so ViewDestroy can dispose the start-time subscription.
        /// </summary>
        MvxNotifyPropertyChangedEventSubscription StartTimeSubscriber;

        MvxNotifyPropertyChangedEventSubscription EndTimeSubscriber;

        public override int Step
        {
            get { return 2; }
        }

        public override string Tag
        {
            get { return "edit_benefit_time_range"; }
        }

        /// <summary>
        /// Stays null until a start time is picked, and the other views treat null as not yet
        /// specified.
        /// </summary>
        public DateTimeOffset? StartTime
        {
            get { return Controller.StartTime; }
            set
            { 
                Controller.StartTime = value;
                ErrorCheck();
            }
        }

        public string StartTimeDesc
        {
            get 
            {
                // While unset, a localized prompt is shown instead of a time.
                if (StartTime.HasValue)
                {
                    return DateTimeHelper.GetGeneralTimeDesc(StartTime.Value);
                }

                return TextHelper.GetDisplayText("msg_specify_start_time");
            }
        }

        public DateTimeOffset? EndTime
        {
            get { return Controller.EndTime; }
            set { 
                Controller.EndTime = value;
                ErrorCheck();
            }
        }

        public string EndTimeDesc
        {
            get 
            {
                if (EndTime.HasValue)
                {
                    return DateTimeHelper.GetGeneralTimeDesc(EndTime.Value);
                }

                return TextHelper.GetDisplayText("msg_specify_end_time");
            }
        }

        public EditBenefitTimeRangeVModel(IMvxNavigationService navigationService, EditBenefitVModel controller)
            : base(navigationService, controller, true, true)
        {
        }

        public override string GetName()
        {
            return string.Empty;
        }

        public override void ViewCreated()
        {
            base.ViewCreated();
            // Each subscription raises both the raw value and its description, because bindings
            // may use either.
            StartTimeSubscriber = Controller.WeakSubscribe(() => Controller.StartTime, (object sender, PropertyChangedEventArgs args) =>
            {
                RaisePropertyChanged(() => StartTime);
                RaisePropertyChanged(() => StartTimeDesc);
            });

            EndTimeSubscriber = Controller.WeakSubscribe(() => Controller.EndTime, (object sender, PropertyChangedEventArgs args) =>
            {
                RaisePropertyChanged(() => EndTime);
                RaisePropertyChanged(() => EndTimeDesc);
            });
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);

            // Disposed and nulled so that a repeated ViewDestroy is harmless.
            if (StartTimeSubscriber != null)
            {
                StartTimeSubscriber.Dispose();
                StartTimeSubscriber = null;
            }

            if (EndTimeSubscriber != null)
            {
                EndTimeSubscriber.Dispose();
                EndTimeSubscriber = null;
            }
        }

        /// <summary>
        /// Only checks that each time is set, with four outcomes. Both missing gives the combined
        /// message, only the start missing gives the start message, only the end missing gives the
        /// end message, and both set leave the message empty.
        /// </summary>
        protected override void ErrorCheck()
        {
            string rt = string.Empty;

            if (!StartTime.HasValue)
            {
                if (!EndTime.HasValue)
                {
                    rt = TextHelper.GetDisplayText("error_promo_set_start_end_time");
                }
                else
                {
                    rt = TextHelper.GetDisplayText("error_promo_set_start_time");
                }
            }
            else
            {
                if (!EndTime.HasValue)
                {
                    rt = TextHelper.GetDisplayText("error_promo_set_end_time");
                }
            }

            ErrorMessage = rt;
        }
    }
}
