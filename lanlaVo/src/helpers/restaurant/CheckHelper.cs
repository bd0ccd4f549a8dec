/*
 * Builds the check-info, check-in and check-out calls of the restaurant admin API. Each method
 * fills a fresh dictionary and sends it through the network action resolved from the container.
 * The caller's handler receives the reply. No state is kept between calls.
 */
using MvvmCross.Platform;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.services.utils;
using System;
using System.Collections.Generic;

namespace lanlaVo.cs.helpers.restaurant
{
    public class CheckHelper
    {
        /// <summary>
        /// table_id is always sent as a one-element list, so the key holds an array even for a
        /// single table; with no table (check-in opened for a reservation) it is empty.
        /// </summary>
        public static void GetCheckInfo(MvvmCross.Core.ViewModels.MvxViewModel view, string table_id, int reservation_id, ResponseActionables handler)
        {
            INetworkAction network = Mvx.Resolve<INetworkAction>();
            var query_dict = new Dictionary<string, object>();
            // A null table_id is turned into an empty string, so the list always has exactly one
            // element.
            var table_ids = new List<string> { table_id ?? "" };
            query_dict.Add("table_id", table_ids);
            // Unlike the other fields here, reservation_id is added as an int rather than a
            // string, and only when positive.
            if (reservation_id > 0) query_dict.Add("reservation_id", reservation_id);
            network.execute(RequestType.GET, view, "admin/reservation/request_check_info/", query_dict, handler);
        }

        /// <summary>
        /// Posts a check-in. Some fields are always sent and others depend on the arguments, as the
        /// steps below show.
        /// </summary>
        public static void CheckIn(MvvmCross.Core.ViewModels.MvxViewModel view, string table_id, DateTimeOffset checkin_time, int guest_count, int child_count, lanlaVo.cs.view_models.person.Person guest, int reservation_id, string alt_table_desc, ResponseActionables handler)
        {
            INetworkAction network = Mvx.Resolve<INetworkAction>();
            var post_data = new Dictionary<string, object>();
            // reservation_id is always posted, even when it is 0.
            post_data.Add("reservation_id", reservation_id);
            post_data.Add("checkin_time", DateTimeHelper.ToString(checkin_time, DateTimeHelper.DEFAULT_DB_DATETIME_FORMAT));
            var table_ids = new List<string>();
            post_data.Add("guest_count", Convert.ToString(guest_count));
            post_data.Add("child_count", Convert.ToString(child_count));
            // "tables" is added only for a non-empty table_id; otherwise the key is absent rather
            // than an empty list.
            if (!string.IsNullOrEmpty(table_id))
            {
                table_ids.Add(table_id);
                post_data.Add("tables", table_ids);
            }
            // The description is a fallback for when there is no table. With table_id "T5" and
            // alt_table_desc "patio", only tables ["T5"] is sent.
            if (table_ids.Count == 0 && !string.IsNullOrEmpty(alt_table_desc))
            {
                post_data.Add("alt_table_desc", alt_table_desc);
            }

            // Guest fields are sent only with a guest. Null names and phone become empty strings,
            // while SalutationId is passed as it is.
            if (guest != null)
            {
                post_data.Add("salutation", guest.SalutationId);
                post_data.Add("firstname", guest.Firstname ?? "");
                post_data.Add("lastname", guest.LastName ?? "");
                post_data.Add("tel", guest.Tel ?? "");
            }

            network.execute(RequestType.POST, view, "admin/restaurant/check/check_in/", post_data, handler);
        }

        public static void CheckOut(MvvmCross.Core.ViewModels.MvxViewModel view, int check_id, DateTimeOffset checkout_time, double total_amount, ResponseActionables handler)
        {
            INetworkAction network = Mvx.Resolve<INetworkAction>();
            var post_data = new Dictionary<string, object>();
            post_data.Add("check_id", Convert.ToString(check_id));
            post_data.Add("checkout_time", DateTimeHelper.ToString(checkout_time, DateTimeHelper.DEFAULT_DB_DATETIME_FORMAT));
            // An amount of zero or less leaves total_amount out of the post.
            if (total_amount > 0) post_data.Add("total_amount", Convert.ToString(total_amount));
            network.execute(RequestType.POST, view, "admin/restaurant/check/check_out/", post_data, handler);
        }
    }
}
