/*
 * First step of the benefit editor, covering the start date, the optional end date and the
 * no-end-date flag. These values live on the shared EditBenefitVModel controller. The setters
 * write through to the controller and revalidate. Moving the start date past the end date drags
 * the end date forward with it. ViewCreated weakly subscribes to the controller's change events to
 * refresh the description properties, and ViewDestroy disposes those subscriptions.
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
    public class EditBenefitDateRangeVModel : AbEditBenefitStep
    {
        /// <summary>
        /// Subscription handles are kept so ViewDestroy can dispose them.
        /// </summary>
        MvxNotifyPropertyChangedEventSubscription StartDateSubscriber;

        MvxNotifyPropertyChangedEventSubscription EndDateSubscriber;

        MvxNotifyPropertyChangedEventSubscription HasNoEndDateSubscriber;

        public DateTimeOffset StartDate
        {
            get { return Controller.StartDate; }
            set
            {
                // Example: with an end date of 3 March, setting the start date to 5 March also
                // sets the end date to 5 March, through the EndDate setter. ErrorCheck then runs
                // once there and once more below.
                Controller.StartDate = value;

                // A null end date means none is chosen, and it is left unchanged.
                if (EndDate.HasValue)
                {
                    if (EndDate < Controller.StartDate)
                    {
                        EndDate = Controller.StartDate;
                    }
                }
                ErrorCheck();
            }
        }

        public string StartDateDesc
        {
            get { return DateTimeHelper.GetDefaultDateDesc(StartDate); }
        }

        public string EndDateDesc
        {
            get 
            {
                if (EndDate.HasValue)
                {
                    return DateTimeHelper.GetDefaultDateDesc(EndDate.Value);
                }

                return string.Empty;
            }
        }

        public DateTimeOffset? EndDate
        {
            get { return Controller.EndDate; }
            set
            {
                Controller.EndDate = value;
                ErrorCheck();
            }
        }

        public bool HasNoEndDate
        {
            get { return Controller.HasNoEndDate; }
            // The setter neither validates nor notifies. The HasNoEndDate change reaches the view
            // through the subscription made in ViewCreated.
            set { Controller.HasNoEndDate = value; }
        }

        public override int Step
        {
            get { return 1;  }
        }

        public override string Tag
        {
            get { return "edit_benefit_date_range"; }
        }

        public EditBenefitDateRangeVModel(IMvxNavigationService navigationService, EditBenefitVModel controller)
            : base(navigationService, controller, true, false)
        {
        }

        public override void ViewCreated()
        {
            base.ViewCreated();

            // Weak subscriptions do not keep this step alive. They also pick up changes made to
            // the controller from elsewhere, re-raising only the matching description.
            StartDateSubscriber = Controller.WeakSubscribe(() => Controller.StartDate, (object sender, PropertyChangedEventArgs args) =>
            {
                RaisePropertyChanged(() => StartDateDesc);
            });

            EndDateSubscriber = Controller.WeakSubscribe(() => Controller.EndDate, (object sender, PropertyChangedEventArgs args) =>
            {
                RaisePropertyChanged(() => EndDateDesc);
            });

            HasNoEndDateSubscriber = Controller.WeakSubscribe(() => Controller.HasNoEndDate, (object sender, PropertyChangedEventArgs args) =>
            {
                RaisePropertyChanged(() => HasNoEndDate);
            });
        }

        public override void Start()
        {
            base.Start();
        }

        public override string GetName()
        {
            return string.Empty;
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            // Each handle is disposed and then nulled, so a second ViewDestroy skips it and a
            // later ViewCreated can subscribe again.
            if (StartDateSubscriber != null)
            {
                StartDateSubscriber.Dispose();
                StartDateSubscriber = null;
            }

            if (EndDateSubscriber != null)
            {
                EndDateSubscriber.Dispose();
                EndDateSubscriber = null;
            }

            if (HasNoEndDateSubscriber != null)
            {
                HasNoEndDateSubscriber.Dispose();
                HasNoEndDateSubscriber = null;
            }
        }

        /// <summary>
        /// A start date before today takes precedence. The end-before-start check runs only when
        /// the start date is acceptable, so at most one message is shown. An empty message means
        /// the step is valid.
        /// </summary>
        protected override void ErrorCheck()
        {
            string rt = string.Empty;

            if (StartDate < OPTDateTime.Today)
            {
                rt = TextHelper.GetDisplayText("error_date_from_before");
            }
            else
            {
                if (EndDate.HasValue)
                {
                    if (EndDate < StartDate)
                    {
                        rt = TextHelper.GetDisplayText("error_date_to_before_from");
                    }
                }
            }

            ErrorMessage = rt;
        }
    }
}
