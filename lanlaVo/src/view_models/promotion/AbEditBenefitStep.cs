/*
 * Base for one step of a multi-step benefit editor whose steps share one controller, the
 * EditBenefitVModel passed in at construction. Each step keeps its own error message and loading
 * flag. SubscribeError watches those properties and re-raises the matching page-level
 * notifications on the controller, so bindings such as NextEnabled, PrevEnabled and NextStepText
 * refresh whenever a step changes. Pair SubscribeError with UnsubscribeError when the step stops
 * being active. On every ViewAppeared the subclass's ErrorCheck runs so the step can set
 * ErrorMessage from its current data.
 */
using MvvmCross.Core.Navigation;
using lanlaVo.cs.app.opt.view_models;
using MvvmCross.Platform.WeakSubscription;


namespace lanlaVo.cs.view_models.promotion
{
    public abstract class AbEditBenefitStep : BaseViewModel
    {
        /// <summary>
        /// Shared editor that owns the page-level state. Step changes are reported to it only
        /// through the notifications raised in SubscribeError.
        /// </summary>
        public EditBenefitVModel Controller;

        bool _has_next_step;
        bool _has_prev_step;
        bool _is_loading;

        string _error_msg = string.Empty;
        MvxNotifyPropertyChangedEventSubscription ErrorMsgSubscriber;
        MvxNotifyPropertyChangedEventSubscription HasErrorSubscriber;
        MvxNotifyPropertyChangedEventSubscription IsLoadingSubscriber;

        public abstract int Step { get; }
        public abstract string Tag { get; }

        /// <summary>
        /// These flags are fixed by the constructor arguments and raise no change notification.
        /// </summary>
        public bool HasNextStep { get { return _has_next_step; } set { _has_next_step = value; } }
        public bool HasPrevStep { get { return _has_prev_step; } set { _has_prev_step = value; } }
        public string ErrorMessage
        {
            get { return this._error_msg; }
            set
            {
                this._error_msg = value;
                this.RaisePropertyChanged(() => ErrorMessage);
                // HasError is derived from ErrorMessage, so it must be re-raised here or bindings
                // to it would not refresh.
                this.RaisePropertyChanged(() => HasError);
            }
        }
        /// <summary>
        /// Null and empty both count as no error, so assigning string.Empty clears the error state.
        /// </summary>
        public bool HasError { get { return !string.IsNullOrEmpty(ErrorMessage); } }
        public bool IsLoading { get { return _is_loading; } set { _is_loading = value; this.RaisePropertyChanged(() => IsLoading); } } //for page next action loading purposes

        public AbEditBenefitStep(IMvxNavigationService navigationService, EditBenefitVModel controller, bool has_next, bool has_prev) : base(navigationService)
        {
            Controller = controller;
            HasPrevStep = has_prev;
            HasNextStep = has_next;
        }

        public override void ViewCreated()
        {
            base.ViewCreated();
        }
        /// <summary>
        /// Each subscription object is kept in a field so UnsubscribeError can dispose it. The
        /// handlers only raise notifications on Controller and never copy any values into it.
        /// </summary>
        public void SubscribeError()
        {
            ErrorMsgSubscriber = this.WeakSubscribe(() => ErrorMessage, (sender, args) =>
            {
                Controller.RaisePropertyChanged(() => Controller.ErrorMessage);
            });
            HasErrorSubscriber = this.WeakSubscribe(() => HasError, (sender, args) =>
            {
                Controller.RaisePropertyChanged(() => Controller.HasError);
                // A change in error state also affects whether navigation is allowed, so both
                // button-enabled properties are re-raised along with HasError.
                Controller.RaisePropertyChanged(() => Controller.NextEnabled);
                Controller.RaisePropertyChanged(() => Controller.PrevEnabled);
            });
            IsLoadingSubscriber = this.WeakSubscribe(() => IsLoading, (sender, args) =>
            {
                Controller.RaisePropertyChanged(() => Controller.IsPageLoading);
                Controller.RaisePropertyChanged(() => Controller.NextStepText);
                Controller.RaisePropertyChanged(() => Controller.NextEnabled);
                Controller.RaisePropertyChanged(() => Controller.PrevEnabled);
            });
        }
        /// <summary>
        /// Disposes a subscription only when its field is set and then nulls the field, so calling
        /// this twice, or before SubscribeError, does nothing.
        /// </summary>
        public void UnsubscribeError()
        {
            if (ErrorMsgSubscriber != null)
            {
                ErrorMsgSubscriber.Dispose();
                ErrorMsgSubscriber = null;
            }
            if (HasErrorSubscriber != null)
            {
                HasErrorSubscriber.Dispose();
                HasErrorSubscriber = null;
            }
        }
        public override void ViewAppeared()
        {
            base.ViewAppeared();
            // Runs after the base handling, so the error state is re-evaluated each time this step
            // is shown again.
            this.ErrorCheck();
        }
        /// <summary>
        /// Subclasses decide validity here and report it by setting ErrorMessage; an empty message
        /// means the step is valid.
        /// </summary>
        protected abstract void ErrorCheck();

    }
}
