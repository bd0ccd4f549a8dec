/*
 * Dialog model for a yes/no choice. ActionsEnabled doubles as an inverted loading flag. The yes
 * and no commands each run on a thread-pool task, check that actions are enabled, record that a
 * choice was made and pass the result to Callback. SetAsLoading and RequestClose are delegates for
 * the view to assign.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Newtonsoft.Json.Linq;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using lanlaVo.cs.app.opt;

namespace lanlaVo.cs.app.opt.view_models.messaging
{
    /// <summary>
    /// Displays a Dialog that asks the user for inputs.
    /// </summary>
    ///
    public class YesNoDialogVModel : BaseViewModel
    {
        public Action<bool> SetAsLoading = null;
        public Action RequestClose = null;

        public string Name { get; set; }
        public string Title { get; set; }
        public string IconName { get; set; }
        public string Message { get; set; }
        public bool Cancelable { get; set; } = true;


        /// <summary>
        /// True only when not loading and not cancelable. For example, when loading it is false
        /// whatever Cancelable holds, and when idle with Cancelable left at true it is also false.
        /// </summary>
        public bool Dismissable
        {
            get
            {
                return !this.IsLoading && !this.Cancelable;
            }
        }

        private bool _actions_enabled = true;
        public bool ActionsEnabled
        {
            get { return this._actions_enabled; }
            set
            {
                // Raises IsLoading too, since IsLoading is derived from this flag.
                this._actions_enabled = value;
                RaisePropertyChanged(() => ActionsEnabled);
                RaisePropertyChanged(() => this.IsLoading);
            }
        }
        public bool IsLoading
        {
            get { return !this.ActionsEnabled; }
        }

		public bool ChoiceChosen { get; set; }
        public YesNoDialogVModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }
        public override string GetName() {
            // May return null, because Name is not set by default.
            return this.Name;
        }

        /// <summary>
        ///  Called with the choice the user made.
        /// </summary>
        public Action< YesNoChoice > Callback { get; set; }

        private IMvxAsyncCommand _yesCommand;
        public ICommand YesCommand
        {
            get
            {
                _yesCommand = _yesCommand ?? new MvxAsyncCommand(async () =>
                {
                    // The callback runs on a thread-pool thread, not the caller's thread. When
                    // ActionsEnabled is false the tap is dropped and ChoiceChosen is left
                    // unchanged.
                    await Task.Run(() => {
                        if (this.ActionsEnabled)
                        {
                            this.ChoiceChosen = true;
                            this.Callback?.Invoke(YesNoChoice.Yes);
                        }
                    });
                });
                return _yesCommand;
            }
        }

        private IMvxAsyncCommand _noCommand;
        public ICommand NoCommand
        {
            get
            {
                _noCommand = _noCommand ?? new MvxAsyncCommand(async () =>
                {
                    // Mirrors YesCommand, passing YesNoChoice.No instead.
                    await Task.Run(() => {
                        if (this.ActionsEnabled)
                        {
                            this.ChoiceChosen = true;
                            this.Callback?.Invoke(YesNoChoice.No);
                        }
                    });
                });
                return _noCommand;
            }
        }
    }
}
