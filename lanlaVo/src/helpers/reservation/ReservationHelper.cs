/*
 * Wraps the reservation endpoints of the admin API and decodes the combined integer reservation
 * status used for display. Each request method builds a parameter dictionary and passes it to the
 * INetworkAction resolved from MvvmCross; Validate and Save also keep their in-flight
 * ResponseActionables in static fields, so a new call cancels the previous one, and relay every
 * event to the caller's AbstractResponseActionables. The status helpers split an integer into a
 * tens part, looked up as ReservationStatus, and a units digit, looked up as
 * ReservationArrivalStatus, through lazily built enum maps, and turn them into localized labels or
 * a hex colour string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.services.utils;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.cs.enums.reservation;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.opt.utils;

namespace lanlaVo.cs.helpers.reservation
{
    public class ReservationHelper
    {
        /// <summary>
        /// Static and shared by every caller: holds the pending validation request until its
        /// completion callback clears it, so a later Validate can cancel it.
        /// </summary>
        public static ResponseActionables validate_handler;
        /// <summary>
        /// Same role as validate_handler, for Save requests.
        /// </summary>
        public static ResponseActionables save_handler;

        /// <summary>
        /// Backing fields for the two lazy maps below; null until first access.
        /// </summary>
        private static Dictionary<int, ReservationStatus> _rsvn_status_map;
        private static Dictionary<int, ReservationArrivalStatus> _arrival_status_map;

        /// <summary>
        /// Built on first access from every value of ReservationStatus, keyed by its integer value;
        /// two members sharing a value would make Add throw ArgumentException at that point.
        /// </summary>
        private static Dictionary<int, ReservationStatus> RsvnStatusMap
        {
            get
            {
                if (_rsvn_status_map == null)
                {
                    _rsvn_status_map = new Dictionary<int, ReservationStatus>();

                    foreach (ReservationStatus status in Enum.GetValues(typeof(ReservationStatus))){
                        _rsvn_status_map.Add((int)status, status);
                    }
                }
                return _rsvn_status_map;
            }
        }

        /// <summary>
        /// Same lazy map as RsvnStatusMap, built from ReservationArrivalStatus.
        /// </summary>
        private static Dictionary<int, ReservationArrivalStatus> ArrivalStatusMap
        {
            get
            {
                if (_arrival_status_map == null)
                {
                    _arrival_status_map = new Dictionary<int, ReservationArrivalStatus>();

                    foreach (ReservationArrivalStatus status in Enum.GetValues(typeof(ReservationArrivalStatus)))
                    {
                        _arrival_status_map.Add((int)status, status);
                    }
                }
                return _arrival_status_map;
            }
        }

        /// <summary>
        /// Posts vars to admin/reservation/validate/ and relays start, success, error and
        /// completion to handler; a null handler means none of these reach the caller.
        /// </summary>
        public static void Validate(MvxViewModel view, Dictionary<string, object> vars, AbstractResponseActionables handler)
        {
            // Only one validation is kept in flight: an earlier request still pending is cancelled
            // before the new one replaces it in the static field.
            if (validate_handler != null)
            {
                validate_handler.cancel();
            }

            validate_handler = new ResponseActionables(handler) {
                onComplete = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg) =>
                {
                    // Clearing the field marks that no validation is pending, so the next Validate
                    // has nothing to cancel.
                    validate_handler = null;

                    if (handler != null)
                    {
                        handler.onComplete(view_model, client, msg);
                    }
                },
                onError = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json, string str) =>
                {
                    if (handler != null)
                    {
                        handler.onError(view_model, client, msg, json, str);
                    }
                },
                onStart = (IMvxViewModel view_model, HttpClient client) =>
                {
                    if (handler != null)
                    {
                        handler.onStart(view_model, client);
                    }
                },
                onSuccess = (IMvxViewModel vm, HttpClient client, HttpResponseMessage msg, JObject json, string str) =>
                {
                    if (handler != null)
                    {
                        handler.onSuccess(vm, client, msg, json, str);
                    }
                }
            };

            // Besides the actionables, execute receives a callback that is given a YesNoChoice.
            Mvx.Resolve<INetworkAction>()
               .execute(RequestType.POST, view, "admin/reservation/validate/", vars, validate_handler,
               (choice) =>
               {
                   // A Yes choice is reported to handler as a success with no client and no
                   // response message, an empty JObject and an empty string, so handler.onSuccess
                   // must cope with those values.
                   if(choice == lanlaVo.cs.app.opt.view_models.messaging.YesNoChoice.Yes && handler != null){
                       handler.onSuccess(view, null, null, new JObject(), "");
                   }
               });
        }

        /// <summary>
        /// Posts vars to admin/reservation/save_reservation/ with the same cancel-then-relay
        /// pattern as Validate, using save_handler.
        /// </summary>
        public static void Save(MvxViewModel view, Dictionary<string, object> vars, AbstractResponseActionables handler)
        {
            if (save_handler != null)
            {
                save_handler.cancel();
            }

            save_handler = new ResponseActionables(handler) {
                onComplete = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg) =>
                {
                    save_handler = null;

                    if (handler != null)
                    {
                        handler.onComplete(view_model, client, msg);
                    }
                },
                onError = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json, string str) =>
                {
                    if (handler != null)
                    {
                        handler.onError(view_model, client, msg, json, str);
                    }
                },
                onStart = (IMvxViewModel view_model, HttpClient client) =>
                {
                    if (handler != null)
                    {
                        handler.onStart(view_model, client);
                    }
                },
                onSuccess = (IMvxViewModel vm, HttpClient client, HttpResponseMessage msg, JObject json, string str) =>
                {
                    if (handler != null)
                    {
                        handler.onSuccess(vm, client, msg, json, str);
                    }
                }
            };

            var net_action = Mvx.Resolve<INetworkAction>();

            // A missing key, a null value or an empty string all count as no area code; the
            // configured default_area_code is then written into the caller's own dictionary, so
            // vars is changed by this call. A null vars throws here.
            if (!vars.ContainsKey("area_code") || vars["area_code"] == null || vars["area_code"].Equals(string.Empty))
            {
                var config_manager = Mvx.Resolve<IConfigManager>();
                string default_area_code = Convert.ToString(config_manager.Get("default_area_code").GetValue());
                vars["area_code"] = default_area_code;
            }
            net_action.execute(RequestType.POST, view, "admin/reservation/save_reservation/", vars, save_handler);
        }

        /// <summary>
        /// Searches reservations for one table by sending its Id as table_id, so table must not be
        /// null. The handler goes straight to execute and earlier searches are not cancelled.
        /// </summary>
        public static void RealtimeSearchByTable(MvxViewModel view, Table table, ResponseActionables handler)
        {
            var net_action = Mvx.Resolve<INetworkAction>();
            Dictionary<string, object> dicts = new Dictionary<string, object>();

            dicts.Add("table_id", table.Id);

            net_action.execute(RequestType.GET, view, "admin/reservation/search/", dicts, handler);
        }

        /// <summary>
        /// Searches a single day: from and to carry the same date in the DB date format, capped at
        /// 300 results with cancelled reservations included.
        /// </summary>
        public static void SearchByDate(MvxViewModel view, DateTimeOffset date, ResponseActionables handler)
        {
            var net_action = Mvx.Resolve<INetworkAction>();
            Dictionary<string, object> dicts = new Dictionary<string, object>();

            string date_str = DateTimeHelper.ToString(date, DateTimeHelper.DEFAULT_DB_DATE_FORMAT);
            dicts.Add("from", date_str);
            dicts.Add("to", date_str);
            dicts.Add("limit", "300");
            dicts.Add("include_cancel", "1");

            net_action.execute(RequestType.GET, view, "admin/reservation/search/", dicts, handler);
        }

        public static void SearchByDateQuery(MvxViewModel view, DateTimeOffset? date, string query, ResponseActionables handler)
        {
            var net_action = Mvx.Resolve<INetworkAction>();
            Dictionary<string, object> dicts = new Dictionary<string, object>();

            // No from or to is sent when date is null or GetUnixSeconds does not return a positive
            // value.
            if (date.HasValue && DateTimeHelper.GetUnixSeconds(date.Value) > 0)
            {
                string date_str = DateTimeHelper.ToString(date, DateTimeHelper.DEFAULT_DB_DATE_FORMAT);
                dicts.Add("from", date_str);
                dicts.Add("to", date_str);
            }

            // A null or empty query sends no keywords parameter.
            if (!string.IsNullOrEmpty(query))
            {
                dicts.Add("keywords", query);
            }

            // Results are asked for ordered by arrival_time ascending, at most 300, with cancelled
            // reservations included.
            dicts.Add("limit", "300");
            dicts.Add("order_by", "arrival_time");
            dicts.Add("order_direction", "ASC");
            dicts.Add("include_cancel", "1");
            net_action.execute(RequestType.GET, view, "admin/reservation/search/", dicts, handler);
        }

        public static void Search(MvxViewModel view, int day_start, int day_length, ResponseActionables handler)
        {
            //day_start = -1 to search enquiry
            //day_start >= 0 to search reservation between day_start to day_start+day_length
            var net_action = Mvx.Resolve<INetworkAction>();
            Dictionary<string, object> dicts = new Dictionary<string, object>();

            // A negative day_start switches to the enquiry search and day_length is then not sent;
            // otherwise both go as strings, e.g. day_start 0 and day_length 7 send "0" and "7".
            if (day_start < 0)
            {
                dicts.Add("type", "enquiry");
            }
            else
            {
                dicts.Add("day_start", Convert.ToString(day_start));
                dicts.Add("day_length", Convert.ToString(day_length));
            }

            dicts.Add("limit", "300");
            dicts.Add("include_cancel", "1");

            net_action.execute(RequestType.GET, view, "admin/reservation/search/", dicts, handler);
        }

        /// <summary>
        /// Fetches one reservation by id from admin/reservation/view/ with get_check "1";
        /// restaurant_id defaults to 0, which is still sent as rid "0".
        /// </summary>
        public static void Get(IMvxViewModel view, int reservation_id, ResponseActionables handler, int restaurant_id = 0)
        {
            var net_action = Mvx.Resolve<INetworkAction>();
            Dictionary<string, object> dicts = new Dictionary<string, object>();

            dicts.Add("reservation_id", Convert.ToString(reservation_id));
            dicts.Add("rid", Convert.ToString(restaurant_id));
            dicts.Add("get_check", "1");

            net_action.execute(RequestType.GET, view, "admin/reservation/view/", dicts, handler);
        }

        /// <summary>
        /// Confirms by reservation id with a GET, while CancelReservation below uses POST; in both,
        /// handler goes straight to execute.
        /// </summary>
        public static void ConfirmReservation(MvxViewModel view, int reservation_id, ResponseActionables handler)
        {
            var net_action = Mvx.Resolve<INetworkAction>();
            Dictionary<string, object> dicts = new Dictionary<string, object>();

            dicts.Add("reservation_id", Convert.ToString(reservation_id));

            net_action.execute(RequestType.GET, view, "admin/reservation/confirm/", dicts, handler);
        }

        public static void CancelReservation(MvxViewModel view, int reservation_id, ResponseActionables handler)
        {
            var net_action = Mvx.Resolve<INetworkAction>();
            Dictionary<string, object> dicts = new Dictionary<string, object>();

            dicts.Add("reservation_id", Convert.ToString(reservation_id));

            net_action.execute(RequestType.POST, view, "admin/reservation/cancel/", dicts, handler);
        }

        public static void MoveReservation(MvxViewModel view, int reservation_id, string table_id, ResponseActionables handler)
        {
            var net_action = Mvx.Resolve<INetworkAction>();
            Dictionary<string, object> dicts = new Dictionary<string, object>();

            dicts.Add("reservation_id", Convert.ToString(reservation_id));
            // The table parameter is a list holding the single target table id, sent together with
            // exchangable "0".
            List<string> tables = new List<string> { table_id };
            dicts.Add("table", tables);
            dicts.Add("exchangable", "0");

            net_action.execute(RequestType.GET, view, "admin/reservation/move_table/", dicts, handler);
        }

        /// <summary>
        /// The tens part selects the reservation status: status 32 gives 32 - 2 = 30. A value whose
        /// tens part is no enum value makes the dictionary indexer throw KeyNotFoundException.
        /// </summary>
        public static ReservationStatus GetReservationStatus(int status){
            return RsvnStatusMap[status - (status % 10)];
        }

        /// <summary>
        /// The units digit selects the arrival status: status 32 gives 2. A digit that is no enum
        /// value throws KeyNotFoundException the same way.
        /// </summary>
        public static ReservationArrivalStatus GetArrivalStatus(int status){
            return ArrivalStatusMap[status % 10];
        }

        /// <summary>
        /// Maps the reservation-status part to a localization key and resolves it through
        /// TextHelper; a status missing from the switch leaves the label empty and returns an empty
        /// string.
        /// </summary>
        public static string GetRsvnStatusName(int status){
            string label = string.Empty;
            string status_text = string.Empty;
            ReservationStatus rsvn_status = GetReservationStatus(status);

            switch (rsvn_status)
            {
                case ReservationStatus.WAITING_LIST:
                    label = "label_rsvn_status_waiting";
                    break;
                case ReservationStatus.CANCEL:
                    label = "label_rsvn_status_cancel";
                    break;
                case ReservationStatus.CONFIRMED:
                    label = "label_rsvn_status_confirmed";
                    break;
                case ReservationStatus.INCOMPLETE:
                    label = "label_rsvn_status_incomplete";
                    break;
                case ReservationStatus.RESERVED:
                    label = "label_rsvn_status_reserved";
                    break;
            }

            if (!string.IsNullOrEmpty(label))
            {
                status_text = TextHelper.GetDisplayText(label);
            }
            return status_text;
        }

        /// <summary>
        /// Works like GetRsvnStatusName for the units digit, except that the default branch gives
        /// every mapped value a label.
        /// </summary>
        public static string GetRsvnArrivalStatusName(int status){
            string label = string.Empty;
            string status_text = string.Empty;
            ReservationArrivalStatus arrival_status = GetArrivalStatus(status);

            switch (arrival_status)
            {
                case ReservationArrivalStatus.NO_SHOW:
                    label = "label_rsvn_arrival_status_no_show";
                    break;
                case ReservationArrivalStatus.SHOW:
                    label = "label_rsvn_arrival_status_show";
                    break;
                case ReservationArrivalStatus.PENDING:
                    label = "label_rsvn_arrival_status_pending";
                    break;
                case ReservationArrivalStatus.LATE:
                    label = "label_rsvn_arrival_status_late";
                    break;
                case ReservationArrivalStatus.CHECKED_IN:
                    label = "label_rsvn_arrival_status_checked_in";
                    break;
                case ReservationArrivalStatus.CHECKED_OUT:
                    label = "label_rsvn_arrival_status_checked_out";
                    break;
                case ReservationArrivalStatus.DEFAULT:
                // DEFAULT shares the default branch, so any arrival status not named above also
                // shows the default label.
                default:
                    label = "label_rsvn_arrival_status_default";
                    break;
            }

            if (!string.IsNullOrEmpty(label))
            {
                status_text = TextHelper.GetDisplayText(label);
            }

            return status_text;
        }

        /// <summary>
        /// Returns a six-digit hex colour without a leading #, or an empty string when no branch
        /// matches; the first matching branch wins, so the order of checks decides the colour.
        /// </summary>
        public static string GetRsvnStatusColor(int status)
        {
            string color = "";

            //arrival status
            ReservationArrivalStatus a_status = ReservationHelper.GetArrivalStatus(status);
            //rsvn status
            ReservationStatus r_status = ReservationHelper.GetReservationStatus(status);

            // Order of checks: arrival CHECKED_IN, arrival CHECKED_OUT, reservation TENTATIVE, any
            // raw status of 50 or more, arrival SHOW, NO_SHOW and PENDING, the exact value 10,
            // arrival LATE, the exact value 30, anything below 30, and finally the exact value 32;
            // a status below 30 therefore reaches its branch only if no earlier arrival check
            // matched.
            if (a_status == ReservationArrivalStatus.CHECKED_IN)
            {
                //FF0000
                color = "FF0000";
            }
            else if (a_status == ReservationArrivalStatus.CHECKED_OUT)
            {
                //00CCFF
                color = "00CCFF";
            }
            else if (r_status == ReservationStatus.TENTATIVE)
            {
                color = "F4B466";
            }
            else if (status >= 50)
            {
                //666666
                color = "666666";
            }
            else if (a_status == ReservationArrivalStatus.SHOW)
            {
                //734484
                color = "734484";
            }
            else if (a_status == ReservationArrivalStatus.NO_SHOW)
            {
                //CCBA20
                color = "ccba20";
            }
            else if (a_status == ReservationArrivalStatus.PENDING)
            {
                //A9502F
                color = "A9502F";
            }
            else if (status == 10)
            {
                //80919d
                color = "80919d";
            }
            else if (a_status == ReservationArrivalStatus.LATE)
            {
                //FF66CC
                color = "ff66cc";
            }
            else if (status == 30){
                //038AE8
                color = "038AE8";
            }
            else if (status < 30)
            {
                //48507D
                color = "48507D";
            }
            else if (status == 32){
                // Reached for status 32 only when its arrival status and reservation status
                // matched none of the checks above, since 32 is neither below 30 nor equal to 30.
                color = "734484";
            }

            // Stays empty when nothing matched, e.g. a status from 31 to 49 other than 32 whose
            // arrival status is none of those tested and whose reservation status is not
            // TENTATIVE.
            return color;
        }
    }
}
