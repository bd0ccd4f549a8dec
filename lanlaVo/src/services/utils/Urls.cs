/*
 * Holds relative API paths and builds full URLs from them. getUrl joins a base prefix, the display
 * locale and the path. The base is a caller-supplied prefix or, by default, PREFIX, which prefers
 * a stored custom URL and otherwise uses the enterprise host. The locale comes from the stored
 * display language and defaults to en.
 */
using MvvmCross.Platform;
using lanlaVo.cs.app.opt.helpers;
using lanlaVo.cs.db.tables;

namespace lanlaVo.cs.services.utils
{
	public static class Urls
	{
        /// <summary>
        /// Paths are relative and end with a slash; getUrl adds the host and locale.
        /// </summary>
        public const string SignUp = "free/register/sign_up/";
		public const string AdminLogin = "auth/login/";
        public const string AdminPwdVerify = "auth/pwd_verify/";
        public const string AdminForgetPassword = "auth/send_forget_password/";
        public const string AdminSendVerifyingCode = "free/register/verify_sms/";
        public const string AdminResendVerifyCode = "free/register/resend_sms/";
        public const string AdminPreload = "admin/data_preload/";
        public const string AdminSetFcmToken = "admin/set_token/";
        public const string AdminReservationAllotmentStatus = "admin/reservation/allotment_status/";
        public const string AdminReservationGetGuest = "admin/reservation/retrieve_client/";
		public const string AdminReservationSearch = "admin/reservation/search/";
		public const string AdminReservationView = "admin/reservation/view/";
        public const string AdminReservationConfirm = "admin/reservation/confirm/";
        public const string AdminReservationCancel = "admin/reservation/cancel/";
        public const string AdminReservationMoveTable = "admin/reservation/move_table/";
        public const string AdminReservationExport = "admin/reservation/toPDF/";
        public const string AdminReservationExportExcel = "admin/reservation/toExcel/";
		public const string AdminCheckInfoRetrieve = "admin/reservation/request_check_info/";
		public const string AdminCheckCheckin = "admin/restaurant/check/check_in/";
		public const string AdminCheckCheckout = "admin/restaurant/check/check_out/";
		public const string AdminCheckTableStatus = "admin/restaurant/check/get_tables/";
		public const string AdminRealTimeStat = "admin/restaurant/realTime/statistics/";
		public const string AdminRealTimeTablesInfo = "admin/restaurant/realTime/tables_info/";
		public const string AdminNewFloorPlan = "admin/restaurant/realTime/new_floor_plan/";
        public const string AdminConfigSave = "admin/utils/config/save/";
        public const string AdminLogout = "auth/logout/";
        public const string AdminWhitelistVerification = "admin/get_verification/";
        public const string AdminValidateVerificationCode = "admin/validate_verification_code/";
        public const string AdminWhitelistResendSms = "admin/resend_verification/";
        public const string AdminGetNotifications = "admin/get_notifications/";

        public const string ReservationValidate = "admin/reservation/validate/";
        public const string ReservationSave = "admin/reservation/save_reservation/";
        public const string ReservationRetrieveTimeslots = "admin/reservation/timeslot/get/";
        public const string JitInfoInit = "admin/restaurant/jit/get_info/";

		public const string PromoAgentsList = "admin/promotion/benefit/agent_list/";
		public const string PromoBenefitSave = "admin/promotion/benefit/edit_agent_benefit/";
		public const string PromoBenefitApprove = "admin/promotion/benefit/approve/";
		public const string PromoBenefitDenial = "admin/promotion/benefit/reject/";


		/// <summary>
		/// PREFIX never falls back to _PREFIX or _JIT_PREFIX; reaching those hosts means passing
		/// one as getUrl's prefix. These are mutable statics, not constants.
		/// </summary>
		public static string _PREFIX = "https://free.reservations.example/";
		public static string _PREFIX_ENTERPRISE = "https://app.reservations.example/";

		public static string _JIT_PREFIX = "https://www.dining.example/";

        public static string PREFIX
        {
			get
			{
                var act = Mvx.Resolve<AbstractCommonActions>();

				string base_url = string.Empty;
				var db_config = DbFConfig.Get("_custom_url");
				if (db_config != null)
				{
					// The stored value is used as-is, so it must end with a slash for getUrl's
					// concatenation to form a valid path.
					base_url = db_config.Value;
				}

				// An empty stored custom URL counts as absent, so the enterprise host is used.
				if (string.IsNullOrEmpty(base_url))
				{
                    base_url = _PREFIX_ENTERPRISE;
                }

				return base_url;
			}
        }

        /// <summary>
        /// Read fresh on each call, so a language change applies to the next URL built.
        /// </summary>
        public static string getLocale()
        {
			var resource = DbFConfig.Get("_display_language");
			string locale = "en";
			if (resource != null)
			{
				locale = resource.Value;
			}

            return locale;
        }

        public static string getUrl(string url_item, string prefix = null)
        {
            var new_url = url_item;
            // For example, getUrl(AdminLogin) with no custom URL and language en gives the
            // enterprise prefix followed by en/auth/login/. A null prefix, like an omitted one,
            // falls back to PREFIX, but an empty prefix does not.
            return (prefix ?? PREFIX) + getLocale() + "/" + new_url;
        }
	}
}
