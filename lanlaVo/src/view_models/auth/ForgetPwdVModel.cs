/*
 * Drives a forgotten-password page. The ForgetPassword command hands Email and four callbacks to
 * AuthHelper, and those callbacks report start, completion, success and error back here. Start and
 * completion toggle IsLoading. Success sets DisplaySuccess so the view can show SuccessMsg, and
 * errors are turned into messages through the resolved error handler. Start must have run before
 * an error arrives, because Start is where errorHandler is resolved.
 */
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using lanlaVo.cs.app.opt.ui.handlers;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.helpers.auth;
using lanlaVo.cs.app.opt.helpers.utils;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using Newtonsoft.Json.Linq;

namespace lanlaVo.cs.view_models.auth
{
    public class ForgetPwdVModel : BaseViewModel
    {
        private bool _display_success { get; set; }
        public bool DisplaySuccess
        {
            get { return _display_success; }
            private set
            {
                _display_success = value;
                RaisePropertyChanged(() => DisplaySuccess);
            }
        }
        private bool _is_loading { get; set; }
        public bool IsLoading
        {
            get { return _is_loading; }
            private set
            {
                _is_loading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }
        /// <summary>
        /// Formats the success text with the current Email, so its value follows whatever Email
        /// holds.
        /// </summary>
        public string SuccessMsg => TextHelper.GetDisplayText("msg_forget_password_success", args: new object[] { Email });
        private string _email { get; set; } = string.Empty;
        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                _email = value;
                RaisePropertyChanged(() => Email);
                // SuccessMsg embeds the email, so bindings to it are told to refresh as well.
                RaisePropertyChanged(() => SuccessMsg);
            }
        }
        public AbstractErrorHandler errorHandler;
        private IMvxAsyncCommand _forgetPwdCommand;
        private IMvxAsyncCommand _openLogin;

        public ForgetPwdVModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }

        public override string GetName()
        {
            return "forget_password";
        }

        public override void Start()
        {
            base.Start();
            errorHandler = MvvmCross.Platform.Mvx.Resolve<AbstractErrorHandler>();
        }
        private void ForgetPasswordAction()
        {
            AuthHelper.ForgetPasswordAction(this, Email, ActionStartHandler, ActionCompletedHandler, ActionSuccessHandler, ActionErrorHandler);
        }

        private void ActionStartHandler()
        {
            IsLoading = true;
        }

        private void ActionCompletedHandler(HttpResponseMessage msg)
        {
            IsLoading = false;
        }

        private void ActionSuccessHandler(JObject json, string str)
        {
            DisplaySuccess = true;
        }

        private void ActionErrorHandler(JObject json)
        {
            // Relies on errorHandler having been set in Start; until then the field is still null.
            MvvmCross.Platform.Mvx.Resolve<IErrorCreator>().ProcessErrors(errorHandler, json);
            errorHandler.showErrors();
        }

        private void OpenLoginPageAction()
        {
            NavigationHelper.ShowViewModel(typeof(LoginVModel));
        }

        /// <summary>
        /// Both commands are created once, on first access. Each runs its action through Task.Run,
        /// so the work starts on a thread-pool thread rather than the caller's.
        /// </summary>
        public ICommand ForgetPassword => _forgetPwdCommand ?? (_forgetPwdCommand = new MvxAsyncCommand(async () => await Task.Run(() => ForgetPasswordAction())));
        public ICommand OpenLoginPage => _openLogin ?? (_openLogin = new MvxAsyncCommand(async () => await Task.Run(() => OpenLoginPageAction())));
    }
}
