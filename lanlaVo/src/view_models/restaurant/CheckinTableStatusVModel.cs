/*
 * Table-status list for check-in that asks TableHelper for table availability at a given time and
 * party size. The constructor replaces the OPTDateTime.Now default of Time with the converted
 * check-in timestamp. Load passes Time and GuestCount to TableHelper along with the base class's
 * response handler.
 */
using MvvmCross.Core.Navigation;
using lanlaVo.cs.app.opt.datetime;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.helpers.restaurant;
using System;

namespace lanlaVo.cs.view_models.restaurant
{
    public class CheckinTableStatusVModel : TableStatusVModel
    {
        public DateTimeOffset Time { get; set; } = OPTDateTime.Now;

        public int GuestCount { get; set; }

        public CheckinTableStatusVModel(IMvxNavigationService navigationService, int guest_count, long checkin_ts) : base(navigationService)
        {
            GuestCount = guest_count;
            Time = DateTimeHelper.UnixTimeStampToLocalDateTime(checkin_ts);
        }

        public override void Load()
        {
            TableHelper.GetCheckinStatus(this, this.GetResponseHandler(), Time, GuestCount);
        }
    }
}
