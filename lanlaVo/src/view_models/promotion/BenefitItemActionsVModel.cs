/*
 * Backs a small action page for one benefit. It exposes the benefit, a CanApprove flag, an approve
 * command and a close command. The approve command passes the current benefit to a caller-supplied
 * ApproveAction, and the close command closes the current page through AbstractCommonActions.
 */
using System;
using System.Windows.Input;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using lanlaVo.cs.app.opt.helpers;
using lanlaVo.cs.services.auth;
using lanlaVo.cs.auth;
using lanlaVo.cs.app.opt.view_models;
using Plugin.Settings;


namespace lanlaVo.cs.view_models.promotion
{
    public class BenefitItemActionsVModel : BaseViewModel
    {
        Benefit _benefit;
        public Benefit Benefit
        {
            get { return this._benefit; }
            set
            {
                this._benefit = value;
                this.RaisePropertyChanged(() => this.Benefit);
            }
        }
        public bool CanApprove 
        {
            get
            {
                IAuthService service = Mvx.Resolve<IAuthService>();
                // Resolves the auth service on each read. It requires status 2 and the
                // JIT_APPROVAL permission, and a null Benefit maps to 99 and so gives false.
                return (this.Benefit?.Status ?? 99) == 2 && service.HasAuth(AuthOpName.JIT_APPROVAL);
            }
        }

        /// <summary>
        /// Supplied by the caller; if it is left null, ApproveCommand does nothing.
        /// </summary>
        public Action<Benefit> ApproveAction;

        IMvxCommand _apprvCommand;
        IMvxCommand _closeCommand;

        /// <summary>
        /// Leaves Benefit null until it is assigned through the property, which raises a change
        /// notification.
        /// </summary>
        public BenefitItemActionsVModel(IMvxNavigationService navigationService) : base(navigationService) {  }

        public BenefitItemActionsVModel(Benefit benefit, IMvxNavigationService navigationService) : base(navigationService)
        {
            this.Benefit = benefit;
        }

        public override string GetName()
        {
            return string.Empty;
        }

        void ClosePage()
        {
            AbstractCommonActions actions = Mvx.Resolve<AbstractCommonActions>();
            actions.CloseCurrentPage();
        }

        public ICommand ApproveCommand
        {
            get 
            {
                // Created once and cached. It reads Benefit when executed, so it passes whatever
                // benefit is current at that moment.
                this._apprvCommand = this._apprvCommand ?? new MvxCommand(() => 
                {
                    this.ApproveAction?.Invoke(this.Benefit); 
                });
                return this._apprvCommand;
            }
        }
        public ICommand CloseCommand
        {
            get
            {
                // Also cached. It delegates to ClosePage, which resolves AbstractCommonActions on
                // each call.
                this._closeCommand = this._closeCommand ?? new MvxCommand(() =>
                    {
                        this.ClosePage();
                    });
                return this._closeCommand;
            }
        }
    }
}
