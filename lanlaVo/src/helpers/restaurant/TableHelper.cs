/*
 * Wraps the table-related GET requests of the restaurant admin API and maps a table status to a
 * display color. Each request method resolves the network action and fills a fresh query
 * dictionary. It then hands the reply to the caller's handler. GetTableColor is a pure function
 * with no network use.
 */
using MvvmCross.Platform;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.enums.restaurant;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.services.utils;
using System;
using System.Collections.Generic;

namespace lanlaVo.cs.helpers.restaurant
{
    public static class TableHelper
    {
        /// <summary>
        /// Asks for tables as a list with their status at the given datetime for a party size. The
        /// fixed flags are sent as the string "1", plus "v" as "2".
        /// </summary>
        public static void GetCheckinStatus(MvvmCross.Core.ViewModels.MvxViewModel view, ResponseActionables handler, DateTimeOffset time, int guest_count)
        {
            INetworkAction network = Mvx.Resolve<INetworkAction>();
            var query_dict = new Dictionary<string, object>();
            query_dict.Add("datetime", DateTimeHelper.ToString(time, DateTimeHelper.DEFAULT_DB_DATETIME_FORMAT));
            query_dict.Add("as_list", "1");
            query_dict.Add("c", "1");
            query_dict.Add("get_table_status", "1");
            query_dict.Add("v", "2");
            query_dict.Add("guest_count", Convert.ToString(guest_count));
            network.execute(RequestType.GET, view, "admin/restaurant/check/get_tables/", query_dict, handler);
        }

        /// <summary>
        /// The real-time floor plan is requested with only the waiting_list flag; no time or party
        /// size is sent.
        /// </summary>
        public static void GetStatus(MvvmCross.Core.ViewModels.MvxViewModel view, ResponseActionables handler)
        {
            INetworkAction network = Mvx.Resolve<INetworkAction>();
            var query_dict = new Dictionary<string, object>();
            query_dict.Add("waiting_list", "1");
            network.execute(RequestType.GET, view, "admin/restaurant/realTime/new_floor_plan/", query_dict, handler);
        }

        /// <summary>
        /// Reservation variant by id: a null or 0 rsvn_id omits reservation_id, while any other
        /// value, negative included, is sent.
        /// </summary>
        public static void GetStatusAtTime(MvvmCross.Core.ViewModels.MvxViewModel view, DateTimeOffset datetime, int guest_count, int? rsvn_id, ResponseActionables handler)
        {
            INetworkAction network = Mvx.Resolve<INetworkAction>();
            var query_dict = new Dictionary<string, object>();
            query_dict.Add("c", "1");
            query_dict.Add("datetime", DateTimeHelper.ToString(datetime, DateTimeHelper.DEFAULT_DB_DATETIME_FORMAT));
            query_dict.Add("get_table_status", "1");
            query_dict.Add("guest_count", Convert.ToString(guest_count));
            if (rsvn_id != null && rsvn_id != 0)
            {
                query_dict.Add("reservation_id", Convert.ToString(rsvn_id));
            }
            network.execute(RequestType.GET, view, "admin/restaurant/realTime/tables_info/", query_dict, handler);
        }

        /// <summary>
        /// Same request as the id overload, except that the reservation's ReservationId is sent
        /// whenever rsvn is non-null, even if it is 0. A bare null argument matches both overloads
        /// and will not compile without a cast.
        /// </summary>
        public static void GetStatusAtTime(MvvmCross.Core.ViewModels.MvxViewModel view, DateTimeOffset datetime, int guest_count, lanlaVo.cs.view_models.reservation.Reservation rsvn, ResponseActionables handler)
        {
            INetworkAction network = Mvx.Resolve<INetworkAction>();
            var query_dict = new Dictionary<string, object>();
            query_dict.Add("c", "1");
            query_dict.Add("datetime", DateTimeHelper.ToString(datetime, DateTimeHelper.DEFAULT_DB_DATETIME_FORMAT));
            query_dict.Add("get_table_status", "1");
            query_dict.Add("guest_count", Convert.ToString(guest_count));
            if (rsvn != null)
            {
                query_dict.Add("reservation_id", Convert.ToString(rsvn.ReservationId));
            }
            network.execute(RequestType.GET, view, "admin/restaurant/realTime/tables_info/", query_dict, handler);
        }

        /// <summary>
        /// Returns a six-digit hex RGB string without a leading '#'. Any int is cast to
        /// TableStatus, and values matching no listed case fall to the default branch.
        /// </summary>
        public static string GetTableColor(int status, int rsvn_count)
        {
            var bg_color = "555555";

            switch ((TableStatus)status)
            {
                // Status takes precedence over reservations: CheckedIn with rsvn_count 3 still
                // gives "DF4949".
                case TableStatus.CheckedIn:
                    bg_color = "DF4949";
                    break;
                case TableStatus.Cleaning:
                    bg_color = "00CCFF";
                    break;
                // This sets the same value as the initial default, so BlockedAbsolute never takes
                // the reservation-based color.
                case TableStatus.BlockedAbsolute:
                    bg_color = "555555";
                    break;
                default:
                    // For other statuses, rsvn_count 1 or more gives "F5AF2B"; 0 or a negative
                    // count gives "267F12".
                    if (rsvn_count > 0) bg_color = "F5AF2B";
                    else bg_color = "267F12";
                    break;
            }
            return bg_color;
        }
    }
}
