/*
 * Sends a GET request for the reservation allotment status at one moment and party size. The
 * request goes through the network action resolved from the container. Any reply goes to a
 * ResponseActionables built around the caller's optional extra handler.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.services.utils;
using System;
using System.Collections.Generic;

namespace lanlaVo.cs.helpers.reservation
{
    public static class AllotmentHelper
    {
        public static void GetAllotmentStatusAtTime(IMvxViewModel vm, DateTimeOffset dt, int guest_count, int reservation_id = 0, ResponseActionables additional_handler = null)
        {
            // The caller's handler is wrapped in a new ResponseActionables, so the default null
            // argument still yields a handler object for execute.
            var handler = new ResponseActionables(additional_handler);

            INetworkAction network = Mvx.Resolve<INetworkAction>();
            var query_dict = new Dictionary<string, object>();
            // The default of 0, or any negative id, leaves reservation_id out of the query; only a
            // positive id is sent.
            if (reservation_id > 0)
            {
                query_dict.Add("reservation_id", Convert.ToString(reservation_id));
            }
            query_dict.Add("guest_count", Convert.ToString(guest_count));
            query_dict.Add("get_rsvn_info", "1");
            // Date and time go as two separate fields taken from the same DateTimeOffset, in the
            // database date format and the 24-hour time format.
            query_dict.Add("selected-date", DateTimeHelper.ToString(dt, DateTimeHelper.DEFAULT_DB_DATE_FORMAT));
            query_dict.Add("selected-time", DateTimeHelper.ToString(dt, DateTimeHelper.DEFAULT_TIME_24_FORMAT));
            query_dict.Add("locking", "0");

            network.execute(RequestType.GET, vm, "admin/reservation/allotment_status/", query_dict, handler);
        }
    }
}
