/*
 * Holds a toast's title, message and badge count, raising change notifications on each. It turns
 * its two commands into OnItemClick and OnCloseClick events, passing itself as both sender and
 * view model. ViewDestroy drops all subscribers so the handlers, and whatever they captured, are
 * not kept alive after the view is gone.
 */
using System.Linq.Expressions;
using System.Windows.Input;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;

namespace lanlaVo.cs.app.opt.view_models.messaging
{
    public class ToastFrameVModel : BaseViewModel
    {
        private string _title = string.Empty;
        public string Title
        {
            get { return this._title; }
            set
            {
                this._title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        private string _message = string.Empty;
        public string Message
        {
            get { return this._message; }
            set
            {
                this._message = value;
                RaisePropertyChanged(() => Message);
            }
        }

        private int _badge_count = 0;
        public int BadgeCount
        {
            get { return this._badge_count; }
            set
            {
                this._badge_count = value;
                RaisePropertyChanged(() => BadgeCount);
            }
        }

        /// <summary>
        /// Subscribers receive this toast as both arguments, so a handler can act on the frame that
        /// raised it.
        /// </summary>
        public delegate void ItemClickAction(object sender, ToastFrameVModel vmodel);
        public event ItemClickAction OnItemClick;

        public delegate void CloseClickAction(object sender, ToastFrameVModel vmodel);
        public event CloseClickAction OnCloseClick;

        public ToastFrameVModel(IMvxNavigationService navigationService, string title, string message, int badge_count = 0) : base(navigationService)
        {
            this.Title = title;
            this.Message = message;
            this.BadgeCount = badge_count;
        }

        public override string GetName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Clearing the events releases the subscribers' closures once the view is destroyed.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);

            // dereference any events
            this.OnItemClick = null;
            this.OnCloseClick = null;
        }

        private void ItemClicked()
        {
            OnItemClick?.Invoke(this, this);
        }

        private void CloseClicked()
        {
            OnCloseClick?.Invoke(this, this);
        }


        private IMvxCommand _clickCommand;
        public ICommand ClickCommand
        {
            get
            {
                // Each command is created on first read and then reused.
                _clickCommand = _clickCommand ?? new MvxCommand(ItemClicked);
                return _clickCommand;
            }
        }

        private IMvxCommand _closeCommand;
        public ICommand CloseCommand
        {
            get
            {
                _closeCommand = _closeCommand ?? new MvxCommand(CloseClicked);
                return _closeCommand;
            }
        }
    }
}
