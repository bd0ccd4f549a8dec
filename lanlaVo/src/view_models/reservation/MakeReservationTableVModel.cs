/*
 * Loads table availability for a guest count, a time and an optional reservation id. The
 * constructor turns the Unix-second timestamp into local time. Load passes those values and the
 * base class's response handler to TableHelper.GetStatusAtTime.
 */
using System;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.view_models.restaurant;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using lanlaVo.cs.helpers.restaurant;
using Newtonsoft.Json.Linq;

namespace lanlaVo.cs.view_models.reservation
{
    public class MakeReservationTableVModel : TableStatusVModel
    {
        public int GuestCount { get; set; }
        public DateTimeOffset Time { get; set; } = lanlaVo.cs.app.opt.datetime.OPTDateTime.Now;
        /// <summary>
        /// Starts at 0, but the constructor always overwrites it with the argument, which may be
        /// null.
        /// </summary>
        public int? ReservationId { get; private set; } = 0;

        public MakeReservationTableVModel(IMvxNavigationService navigationService, int guest_count, long reservation_ts, int? reservation_id) : base (navigationService)
        {
            GuestCount = guest_count;
            Time = DateTimeHelper.UnixTimeStampToLocalDateTime(reservation_ts);
            ReservationId = reservation_id;
        }
        
        public override void Load()
        {
            TableHelper.GetStatusAtTime(this, Time, GuestCount, ReservationId, GetResponseHandler());
        }
    }
}
