/*
 * Tracks a password-confirmation checkbox. A toggle request is ignored while loading and unchecks
 * at once when checked. When unchecked, it either asks the view to open a password dialog or
 * re-verifies a password kept from an earlier success. Verify posts the password to
 * "auth/pwd_verify/", stores it and checks the box on success, or collects the server's messages
 * into ErrorTxt and forgets the password on error. Listeners learn of progress and state through
 * EventListener.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.Windows.Input;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using lanlaVo.cs.app.opt.helpers.json;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.services.utils;

namespace lanlaVo.cs.app.opt.view_models.auth
{
    public class PwdVerifyFragmentVModel : BaseViewModel
    {
        public System.Action ShowDialogAction;

        private bool _checked = false;
        /// <summary>
        /// Raises CheckedChanged on every assignment, even when the value is unchanged.
        /// </summary>
        public bool Checked
        {
            get { return this._checked; }
            set
            {
                this._checked = value;
                this.EventListener?.Invoke(this, EventName.CheckedChanged);
                RaisePropertyChanged(() => Checked);
            }
        }

        private string _name = string.Empty;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        private bool _is_loading = false;
        public bool IsLoading
        {
            get { return this._is_loading; }
            set { this._is_loading = value; RaisePropertyChanged(() => IsLoading);  }
        }

        public enum EventName {
            VerifyStarted,
            VerifyFinished,
            CheckedChanged,
        }
        public EventHandler<EventName> EventListener;

        private string _error_txt = string.Empty;
        /// <summary>
        /// Also raises HasError, because HasError is computed from this text.
        /// </summary>
        public string ErrorTxt
        {
            get { return _error_txt; }
            set
            {
                _error_txt = value;
                RaisePropertyChanged(() => ErrorTxt);
                RaisePropertyChanged(() => this.HasError);
            }
        }

        public bool HasError
        {
            get { return !string.IsNullOrEmpty(this._error_txt); }
        }

        private string _tmp_pwd = string.Empty;
        /// <summary>
        /// The last password the server accepted; cleared on a verify error so the next toggle
        /// opens the dialog again.
        /// </summary>
        public string TmpPwd
        {
            get
            {
                return this._tmp_pwd;
            }
            set
            {
                this._tmp_pwd = value;
                RaisePropertyChanged(() => TmpPwd);
            }
        }

        public string RetrievedPassword
        {
            get
            {
                return this.TmpPwd;
            }
        }

        public PwdVerifyFragmentVModel(IMvxNavigationService navigationService, string name) : base(navigationService)
        {

            this.Name = name;

        }

        public override string GetName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Clears any previous error at start, and toggles IsLoading around the request so that
        /// toggles during the request are ignored.
        /// </summary>
        public void Verify(string password)
        {
            var respSet = new ResponseActionables()
            {
                onStart = (view_model, client) =>
                {
                    this.IsLoading = true;
                    this.ErrorTxt = "";
                    this.EventListener?.Invoke(this, EventName.VerifyStarted);
                },
                onComplete = (view_model, client, msg) =>
                {
                    this.IsLoading = false;
                    this.EventListener?.Invoke(this, EventName.VerifyFinished);
                },
                onSuccess = (view_model, client, msg, json, str) =>
                {
                    // The checkbox is set only after the server accepts the password.
                    this.TmpPwd = password;
                    this.Checked = true;
                },
                onError = (view_model, client, msg, json, str) =>
                {

                    List<string> errors = new List<string>();

                    // Expects each top-level value to be an object with an "errors" object whose
                    // entries carry a "msg". For example,
                    // {"pwd":{"errors":{"e1":{"msg":"Wrong"}}}} yields ErrorTxt "Wrong"; several
                    // messages are joined with newlines.
                    foreach (var pair in json)
                    {
                        var key = pair.Key;
                        var _sub_json = JsonHelper.getJSONObject(pair.Value as JObject, "errors");
                        foreach (var _sub_pair in _sub_json)
                        {
                            var _sub_key = _sub_pair.Key;
                            var _sub_msg = JsonHelper.getString(_sub_pair.Value as JObject, "msg", string.Empty);
                            if (!string.IsNullOrEmpty(_sub_msg))
                            {
                                errors.Add(_sub_msg);
                            }
                        }
                    }

                    this.ErrorTxt = string.Join("\n", errors);
                    this.TmpPwd = string.Empty;
                }
            };
            var respExecutor = Mvx.Resolve<INetworkAction>();

            var parameters = new Dictionary<string, object>();
            parameters.Add("pwd", password);

            respExecutor.execute(RequestType.POST,
                        this,
                        "auth/pwd_verify/",
                        parameters,
                        respSet,
                        null,
                        0,
                        null
                );
        }

        private void DoRequestToggleCheckbox()
        {
            if (this.IsLoading) return;

            // Unchecking keeps TmpPwd, so checking again re-verifies silently without opening the
            // dialog.
            if (this.Checked)
            {
                this.Checked = false;
            }
            else
            {
                if (string.IsNullOrEmpty(this.TmpPwd))
                {
                    // No stored password, so the view is asked to open the password dialog through
                    // this delegate.
                    this.ShowDialogAction?.Invoke();
                }
                else
                {
                    this.Verify(this.TmpPwd);
                }
            }
        }

        private IMvxCommand _requestToggleCommand;
        public ICommand RequestToggleCheckbox
        {
            get
            {
                // The command is created on first read and reused afterwards.
                _requestToggleCommand = _requestToggleCommand ?? new MvxCommand(() =>
                {
                    this.DoRequestToggleCheckbox();
                });
                return _requestToggleCommand;
            }
        }

        public override void ViewDisappeared()
        {
            base.ViewDisappeared();
        }
    }
}
