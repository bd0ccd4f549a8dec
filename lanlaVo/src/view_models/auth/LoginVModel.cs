/*
 * Drives the login screen. It holds corporate code, username and password, with the first two
 * prefilled from stored config, and login posts credentials to the auth endpoint through
 * INetworkAction. The request callbacks toggle ActionEnabled, store the chosen restaurant id in
 * GlobalSelectedRestaurant on success and pass errors to errorHandler. errorHandler is assigned in
 * Start and must be set before login runs, since the start and error callbacks use it. Two
 * commands open password recovery and a prompt for a custom server address.
 */
using System;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Navigation;
using MvvmCross.Platform;
using System.Collections.Generic;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.app.opt.ui.handlers;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.network.utils;
using System.Text.RegularExpressions;
using lanlaVo.cs.services.utils;
using lanlaVo.cs.db;
using lanlaVo.cs.services.restaurant;
using lanlaVo.cs.db.tables;
using lanlaVo.cs.app.opt.helpers.json;
using lanlaVo.cs.app.opt.helpers;
using lanlaVo.cs.app.opt.helpers.messaging;
using Acr.UserDialogs;
using lanlaVo.cs.app.opt.utils;

namespace lanlaVo.cs.view_models.auth
{
	public class LoginVModel : BaseViewModel
	{
		/// <summary>
		/// Hooks the view can subscribe to; each is raised from its matching protected on* method,
		/// and only when it has subscribers.
		/// </summary>
		public delegate void startLoading (object sender);
		public delegate void finishLoading (object sender);
		public delegate void success(object sender, JObject json);
		public delegate void showErrors (object sender, JObject json);

		public event startLoading startLoadingEvt;
		public event finishLoading finishLoadingEvt;
		public event success successEvt;
		public event showErrors showErrorsEvt;

		public AbstractErrorHandler errorHandler;
		public string desc;

		public string VersionName
		{
			get
			{
				return Mvx.Resolve<AbstractCommonActions>().GetVersionName();
			}
		}

		//Enabler SwitchOn
		private bool _enterprise_switch_on = true;
		/// <summary>
		/// Decides whether login sends the stored corporate code or the fixed free code; it starts
		/// true.
		/// </summary>
		public bool EnterpriseSwitchOn
		{
			get
			{
				return _enterprise_switch_on;
			}
			set
			{
				RaisePropertyChanged(() => EnterpriseSwitchOn);
			}
		}

		/// <summary>
		/// Prefilled from the config table at construction, so a code saved by an earlier login
		/// reappears.
		/// </summary>
		private string _corporate_code = DbHelper.GetConfigValue("_corporate_code");

		public string CorporateCode
		{
			get
			{
				return _corporate_code;
			}
			set
			{
				this._corporate_code = value;
			}
		}


		private string _username = DbHelper.GetConfigValue("_last_username");

		public string Username
		{
			get
			{
				return _username;
			}
			set
			{
				this._username = value;
			}
		}

		private string _password = "";

		public string Password
		{
			get
			{
				return _password;
			}
			set
			{
				this._password = value;
			}
		}


		public LoginVModel (IMvxNavigationService navigationService) : base (navigationService)
		{
		}

		#region view_evts

		public bool ActionEnabled
		{
			get
			{
				return _action_enabled;
			}
		}

		private bool _action_enabled = true;


		public override string GetName ()
		{
			return string.Empty;
		}

		public override void Start ()
		{
			base.Start ();
			errorHandler = Mvx.Resolve<AbstractErrorHandler>();

			List<BaseDialogActionItem> actions = new List<BaseDialogActionItem> ();
			actions.Add (new BaseDialogActionItem ("OK", "ok"));
		}

		protected override void InitFromBundle (IMvxBundle parameters)
		{
			base.InitFromBundle (parameters);

			// Optional message from the navigating caller, kept in desc; desc stays null when the
			// bundle has no msg key.
			if (parameters.Data.ContainsKey ("msg")) {
				desc = parameters.Data ["msg"];
			}
		}



		/// <summary>
		/// Uses the username and password arguments rather than the properties. In enterprise mode
		/// the corporate code is saved before the request is sent, so it persists even if login
		/// fails; in free mode the literal free is sent and nothing is stored.
		/// </summary>
		public void login (string username, string password)
		{
			bool free = !EnterpriseSwitchOn;
			AbstractCommonActions cm = Mvx.Resolve<AbstractCommonActions> ();
			string corpor = free ? "free" : this.CorporateCode;
			cm.SetIsEnterprise (!free);

			if (!free) {
				DbHelper.Replace (new DbFConfig ("_corporate_code", corpor));
			}

			var act = Mvx.Resolve<INetworkAction>();
			Dictionary<string, object> data = new Dictionary<string, object>();
			data.Add("corporate", corpor);
			data.Add("username", username);
			data.Add("password", password);

			act.execute(RequestType.POST, this, "auth/login/", data,
			new ResponseActionables () {				
				onStart = delegate(IMvxViewModel view_model, System.Net.Http.HttpClient client) {
					onStartLoading ();
				},
				onComplete = delegate(IMvxViewModel view_model, System.Net.Http.HttpClient client, System.Net.Http.HttpResponseMessage msg) {
					onFinishLoading ();
				},
				onSuccess = delegate(IMvxViewModel view_model, System.Net.Http.HttpClient client, System.Net.Http.HttpResponseMessage msg, JObject json, string str) {						
					onSuccess (json);
					// The username is saved only after a successful login, and then the app moves
					// on to PreloadVModel.
					DbHelper.Replace (new DbFConfig ("_last_username", username));
					ShowViewModel (typeof(PreloadVModel), (IMvxBundle)null, null);
				},
				onError = delegate(IMvxViewModel view_model, System.Net.Http.HttpClient client, System.Net.Http.HttpResponseMessage msg, JObject json, string str) {
					onShowErrors(json);
					// showErrorsEvt has already run; the errors are parsed into errorHandler and
					// then shown.
					Mvx.Resolve<IErrorCreator>().ProcessErrors(errorHandler, json);
					errorHandler.showErrors();
				},
			},
			null, 0, null);
		}
		/// <summary>
		/// Clears earlier errors and disables the action, so the button cannot resend while a
		/// request is in flight; onFinishLoading enables it again.
		/// </summary>
		protected virtual void onStartLoading ()
		{
			if (startLoadingEvt != null) {
				startLoadingEvt (this);
			}

			errorHandler.clearErrors ();
			_action_enabled = false;
			RaisePropertyChanged(() => ActionEnabled);
		}

		protected virtual void onFinishLoading ()
		{
			if (finishLoadingEvt != null) {
				finishLoadingEvt (this);
			}

			_action_enabled = true;
			RaisePropertyChanged(() => ActionEnabled);
		}

		protected virtual void onShowErrors (JObject json)
		{
			if (showErrorsEvt != null) {
				showErrorsEvt (this, json);
			}
		}

		protected virtual void onSuccess (JObject json)
		{
			// Prefers selected_target_restaurant_value and falls back to selected_value when the
			// first is empty or 0. For example, target 0 and selected 12 give Id 12. A non-numeric
			// value makes Convert.ToInt32 throw.
			string target_restaurant_id = JsonHelper.getString (json, "selected_target_restaurant_value", "0");

			if (string.IsNullOrEmpty (target_restaurant_id) || target_restaurant_id.Equals ("0")) {
				target_restaurant_id = JsonHelper.getString (json, "selected_value", "0");
			}

			GlobalSelectedRestaurant grs = Mvx.Resolve<GlobalSelectedRestaurant> ();
			grs.Id = Convert.ToInt32 (target_restaurant_id);

			if (successEvt != null) {
				successEvt (this, json);
			}
		}
		#endregion

		private MvxCommand _forgetPwdCommand;

		#pragma warning disable 109

		new public ICommand ForgetPassword
		{
			get
			{
				// Created lazily and cached, so bindings always get the same command instance.
				return _forgetPwdCommand ?? (_forgetPwdCommand = new MvxCommand(() => ProceedForgetPassword()));
			}

		}

		private MvxCommand _changeDomainCommand;

		#pragma warning disable 109

		new public ICommand ChangeDomain
		{
			get
			{
				return _changeDomainCommand ?? (_changeDomainCommand = new MvxCommand(() => ProceedChangeDomain()));
			}

		}

		private async void ProceedForgetPassword ()
		{
			await _navigationService.Navigate<ForgetPwdVModel> (null);
		}

		/// <summary>
		/// Shows a prompt prefilled with the saved custom address, or with the default enterprise
		/// prefix when none is saved.
		/// </summary>
		private async void ProceedChangeDomain ()
		{
			IUserDialogs dia = Mvx.Resolve<IUserDialogs> ();

			string domain = "";

			DbFConfig config = DbFConfig.Get("_custom_url");
			if (config != null && !string.IsNullOrEmpty (config.Value)) {
				domain = config.Value.Trim ();
			}

			if (string.IsNullOrEmpty (domain)) {
				domain = Urls._PREFIX_ENTERPRISE;
			}

			string title = TextHelper.GetDisplayText ("title_change_domain");
			string desc = TextHelper.GetDisplayText ("tip_domain_endpoint");
			string summary = TextHelper.GetDisplayText ("desc_domain_endpoint");

			PromptResult pr = await dia.PromptAsync (new PromptConfig ()
				.SetTitle (title).SetMessage(summary)
				.SetPlaceholder (desc)
				.SetText(domain));

			if (pr.Ok) {
				// Only an https address of the expected host form ending in a slash is saved. Any
				// other input, or a cancelled prompt, leaves the stored value unchanged without
				// telling the user.
				Regex domain_reg = new Regex (@"^https:\/\/[^\.]+?\.welvevio\.example\/");
				string domain_now = pr.Value.Trim();
				if (domain_reg.IsMatch(domain_now)) {
					DbHelper.Replace (new DbFConfig ("_custom_url", domain_now));
				}
			}
		}



	}
}
