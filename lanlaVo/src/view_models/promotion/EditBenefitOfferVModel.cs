/*
 * Fourth step of the benefit editor, which edits the offer percentage stored on the shared
 * EditBenefitVModel controller. A weak subscription made in ViewCreated re-raises OfferValue and
 * revalidates whenever the controller reports a change, and that is the only path that runs
 * ErrorCheck here.
 */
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
    public class EditBenefitOfferVModel : AbEditBenefitStep
    {
        /// <summary>
        /// Handle for the controller subscription that drives both the OfferValue refresh and
        /// validation.
        /// </summary>
        MvxNotifyPropertyChangedEventSubscription OfferValueSubscriber;

        public override int Step
        {
            get { return 4; }
        }

        public override string Tag
        {
            get { return "edit_benefit_offer"; }
        }

        public int OfferValue
        {
            get { return Controller.OfferValue; }
            // Writes straight to the controller without validating. The check follows only if the
            // controller raises a change for OfferValue.
            set { Controller.OfferValue = value; }
        }

        public EditBenefitOfferVModel(IMvxNavigationService navigationService, EditBenefitVModel controller)
            : base(navigationService, controller, true, true)
        {
        }

        public override void ViewCreated()
        {
            base.ViewCreated();

            OfferValueSubscriber = Controller.WeakSubscribe(() => Controller.OfferValue, (object sender, PropertyChangedEventArgs args) =>
            {
                RaisePropertyChanged(() => OfferValue);
                ErrorCheck();
            });
        }

        public override string GetName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Accepts 1 to 100 inclusive. A value of 0 or below gives the "empty" message, and a value
        /// above 100 gives the "invalid" message. For example, 100 passes and 101 fails.
        /// </summary>
        protected override void ErrorCheck()
        {
            string rt = string.Empty;

            if (OfferValue <= 0)
            {
                rt = TextHelper.GetDisplayText("error_promo_offer_empty");
            }
            else if (OfferValue > 100)
            {
                rt = TextHelper.GetDisplayText("error_promo_offer_invalid");
            }

            ErrorMessage = rt;
        }
    }
}
