/*
 * Holds the wizard's guest count by passing reads and writes straight through to the shared
 * EditBenefitVModel controller, so every step sees one number. Once the view is created, a weak
 * subscription to the controller's Covers re-raises this step's Covers and reruns ErrorCheck,
 * which sets ErrorMessage to empty or to the guests-empty message.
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
    /// <summary>
    /// Wizard step 3: the number of guests, held on the shared controller.
    /// </summary>
    public class EditBenefitCoverVModel : AbEditBenefitStep
    {
        /// <summary>
        /// Kept in a field so the weak subscription stays referenced and keeps delivering changes
        /// while this step lives.
        /// </summary>
        MvxNotifyPropertyChangedEventSubscription CoverCountSubscriber;

        public override int Step
        {
            get { return 3; }
        }

        public override string Tag
        {
            get { return "edit_benefit_cover"; }
        }

        public int Covers
        {
            get { return Controller.Covers; }
            // The setter does not call ErrorCheck itself; the error follows the value through the
            // controller subscription made in ViewCreated.
            set { Controller.Covers = value; }
        }

        public EditBenefitCoverVModel(IMvxNavigationService navigationService, EditBenefitVModel controller)
            : base(navigationService, controller, true, true)
        {
        }

        public override void ViewCreated()
        {
            base.ViewCreated();

            // Keeps the bound value and its error in step with changes made on the controller.
            CoverCountSubscriber = Controller.WeakSubscribe(() => Controller.Covers, (object sender, PropertyChangedEventArgs args) =>
            {
                RaisePropertyChanged(() => Covers);
                ErrorCheck();
            });
        }

        public override string GetName()
        {
            return string.Empty;
        }

        protected override void ErrorCheck()
        {
            string rt = string.Empty;

            // Zero or fewer guests is an error; the code sets no upper bound.
            if (Covers <= 0)
            {
                rt = TextHelper.GetDisplayText("error_promo_covers_empty");
            }

            // For example, Covers of 0 or -2 sets the error text, while 1 or more leaves it empty,
            // meaning no error.
            ErrorMessage = rt;
        }
    }
}
