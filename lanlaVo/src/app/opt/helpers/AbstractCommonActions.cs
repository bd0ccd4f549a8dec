/*
 * Handles the app's shared navigation and session actions: it maps menu ids to view-model
 * navigation, runs logout, shows the access-denied dialog and builds device ids and numeric
 * version codes, while subclasses supply the device and version details. The logout menu path and
 * the dialog close handler call whichever AbstractCommonActions is registered with Mvx, not
 * necessarily this instance. Logout wraps the caller's callbacks in getLogoutHandler, whose four
 * hooks go through the overridable processLogout* methods, and a successful logout also clears
 * stored cookies.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.ui;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.db;
using lanlaVo.cs.db.tables;
using lanlaVo.cs.network.cookie;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.services.utils;
using lanlaVo.cs.view_models.chat;
using lanlaVo.cs.view_models.jit;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.cs.view_models.reservation;
using lanlaVo.cs.view_models.utils;

namespace lanlaVo.cs.app.opt.helpers
{
	public abstract class AbstractCommonActions
	{

		/// <summary>
		/// Holds the value last passed to SetIsEnterprise; it is null until that method is called.
		/// </summary>
		private bool? _is_enterprise = null;

		public abstract String GetDeviceType();
		public abstract void CloseCurrentPage();
		public abstract String GetVersionName();
		public abstract String GetVersionNumber();
		public abstract String GetVersionString();
		public abstract void RestartApp();
		public abstract int[] GetDimension();
		public abstract String GetPackageName();
		protected abstract String GetPrivateDeviceId();

		/* Functions */

		public bool IsEnterprise()
		{
			return true; /* true : use Enterprise logic and screen */
		}

		public void SetIsEnterprise(bool val)
		{
			// Stores the switch as the string "1" or "0" under the _enterprise_switch_on config
			// key through DbHelper.Replace, then updates the in-memory copy.
			DbHelper.Replace (new DbFConfig ("_enterprise_switch_on", val ? "1" : "0"));
			this._is_enterprise = val;
		}

		/* Actions */
		public bool ProcessMenuAction (IMvxViewModel ViewModel, string id)
		{
			// The method returns true for every id, unknown ones included.
			bool val = true;

			// The current view model's type is kept so that choosing the menu entry for the page
			// already on screen does not push a second copy of it.
			Type PreType = (ViewModel != null) ? ViewModel.GetType() : null;
			Type Type = null;
			switch (id) {
			case "dashboard": {
					Type = typeof(DashboardVModel);
					break;
				}
			case "reservation_create": {
					var reservation = Mvx.Resolve<IMvxBundle> ();

					Type = typeof(MakeReservationVModel);
					break;
				}
			case "jit_dining": {
					Type = typeof(lanlaVo.cs.view_models.promotion.BenefitListVModel);
					break;
				}
			case "reservation_list": {
					Type = typeof(ReservationListVModel);
					break;
				}
			case "reservation_enquiry": {
					Type = typeof(ReservationEnquiryListVModel);
					break;
				}
			case "table_status": {
					Type = typeof(TableStatusListVModel);
					break;
				}
			case "action_settings" : {
					Type = typeof (SettingsVModel);
					break;
				}
			// Chat navigates by itself through the overridable ShowChatPage and leaves Type null,
			// so the shared navigation below is skipped.
			case "chat": {
					ShowChatPage();
					break;
				}
			case "action_logout" : {
					// Logout goes through the registered instance so that a subclass override
					// applies; the callbacks passed here are empty, so only the handler's own
					// steps take effect, such as clearing cookies on success.
					AbstractCommonActions _commonAction = Mvx.Resolve<AbstractCommonActions>(); 

					_commonAction.Logout (ViewModel, null, new ResponseActionables {
						onStart = (IMvxViewModel view_model, HttpClient client)=> {
							
						},
						onComplete = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg)=> {
						},
						onSuccess = (IMvxViewModel vm, HttpClient client, HttpResponseMessage msg, JObject json, String str) => {
							
						},
						onError = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json, String str)=> {
						},
					});
					break;
				}
			default: {
					break;
				}
			}



			if (Type != null) {
				// Unknown ids leave Type null, so nothing is shown. With no current view model,
				// every known target is shown.
				if (PreType == null || Type != PreType) {
					IMvxBundle Bundle = Mvx.Resolve<IMvxBundle> (); /* or we can use result of ShowViewModel */
					Bundle.Data ["triggered_by_menu"] = "1"; /* meaning this page is triggered from menu */
					helpers.utils.NavigationHelper.ShowViewModel (Type, Bundle);
				}
			}

			return val;
		}

		protected virtual void ShowChatPage()
		{
			IMvxBundle bundle = Mvx.Resolve<IMvxBundle> ();
			bundle.Data ["triggered_by_menu"] = "1";
			helpers.utils.NavigationHelper.ShowViewModel (typeof(ChatFrontPageVModel), bundle);
		}

		public virtual void Logout(IMvxViewModel view, Object reference, AbstractResponseActionables response)
		{
			/* Data */
			ResponseActionables handler = getLogoutHandler (response);

			/* Action */
			INetworkAction networkAction = Mvx.Resolve<INetworkAction>();
			Dictionary<String, Object> data = new Dictionary<string, object> ();
			// Posts an empty body to auth/logout/; the results arrive through the wrapped handler
			// rather than straight at the caller's callbacks.
			networkAction.execute(RequestType.POST, view, "auth/logout/", data, handler);
		}

		public void ShowRequestDenialDialog()
		{
			IMessageDisplay md = Mvx.Resolve<IMessageDisplay> ();
			List<helpers.messaging.BaseDialogActionItem> actions = new List<helpers.messaging.BaseDialogActionItem> ();

			helpers.messaging.OPTBaseDialog valueDlg = md.ShowErrorDialog (TextHelper.GetDisplayText ("title_request_denial"), TextHelper.GetDisplayText ("msg_access_denial"));
			
			// ShowErrorDialog may return null, and then no close handler is attached and the page
			// stays open. Otherwise, closing the dialog closes the current page.
			if (valueDlg != null) {
				valueDlg.DialogCloseHandler += (object sender, helpers.messaging.DialogCloseHandler handler) => {
					AbstractCommonActions commonActions = Mvx.Resolve<AbstractCommonActions> ();
					commonActions.CloseCurrentPage ();
				};
			}
		}

		public virtual void JitRegisterAction()
		{
			IMvxBundle bundle = Mvx.Resolve<IMvxBundle> ();
			bundle.Data ["triggered_by_menu"] = "1";
			helpers.utils.NavigationHelper.ShowViewModel (typeof(JitRegisterVModel), bundle);
		}

		public virtual void JitSettingAction()
		{
			IMvxBundle bundle = Mvx.Resolve<IMvxBundle> ();
			bundle.Data ["triggered_by_menu"] = "1";
			helpers.utils.NavigationHelper.ShowViewModel (typeof(JitSettingVModel), bundle);
		}

		/// <summary>
		/// Joins the platform device type and the app UUID with a pipe, so type T and UUID U give
		/// "T|U".
		/// </summary>
		public String GetDeviceId()
		{
			IConfigManager configManager = Mvx.Resolve<IConfigManager> ();
			return GetDeviceType ()+"|"+configManager.GetAppUuid ();
		}

		/// <summary>
		/// Turns a dotted version string into one integer. The major part is kept as it is, minor
		/// and patch are left-padded to three digits, missing parts count as "0", and parts after
		/// the third are ignored. For example, "1.2.3" becomes "1"+"002"+"003" = 1002003, and
		/// "2.10" becomes 2010000.
		/// </summary>
		public int GetVersionCode()
		{
			String versionCode = GetVersionString ();
			String[] mVersion = new String[] { "0", "0", "0" };
			int[] mVersionNumber = new int[] { 0, 0, 0 };
			String[] versionNumber = versionCode.Split('.');

			for (int i = 0, c = mVersion.Length; i < c; i++) {
				if (versionNumber.Length > i) {
					mVersion [i] = versionNumber [i];
				}
				String part = mVersion [i];
				if (i == 0) {
					mVersion [i] = part;
				} else if (i == 1 || i == 2) {
					mVersion [i] = part.PadLeft (3, '0');
				}
			}
			// A non-numeric part makes Convert.ToInt32 throw FormatException, and a result above
			// Int32.MaxValue throws OverflowException.
			return Convert.ToInt32(String.Join ("", mVersion));
		}

		/* Functions */
		protected ResponseActionables getLogoutHandler(AbstractResponseActionables response)
		{
			// Each hook calls a virtual processLogout* method, so subclasses can add logout steps
			// and still forward to the caller. A null response is allowed because each of those
			// methods checks it.
			return new ResponseActionables(response){
				onStart = (IMvxViewModel view_model, HttpClient client)=> {
					processLogoutStart(response, view_model, client);
				},
				onComplete = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg)=> {
					processLogoutCompleted(response, view_model, client, msg);
				},
				onSuccess = (IMvxViewModel vm, HttpClient client, HttpResponseMessage msg, JObject json, String str) => {
					processLogoutSuccess(response, vm, client, msg, json, str);
				},
				onError = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json, String str)=> {
					processLogoutError(response, view_model, client, msg, json, str);
				},
			};
		}

		protected virtual void processLogoutCompleted(AbstractResponseActionables response, IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg) {
			if(response != null) {
				response.onComplete(view_model, client, msg);
			}
		}

		protected virtual void processLogoutError(AbstractResponseActionables response, IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json, String str) {
			if(response != null) {
				response.onError(view_model, client, msg, json, str);
			}
		}

		protected virtual void processLogoutStart(AbstractResponseActionables response, IMvxViewModel view_model, HttpClient client) {
			if(response != null) {
				response.onStart(view_model, client);
			}
		}

		protected virtual void processLogoutSuccess(AbstractResponseActionables response, IMvxViewModel vm, HttpClient client, HttpResponseMessage msg, JObject json, String str) {
			if(response != null) {
				response.onSuccess(vm, client, msg, json, str);
			}
			// Cookies are cleared only on success, after the caller's onSuccess has run; the error
			// path keeps them.
			CookieStore.ClearCookies();
		}

	}
}
