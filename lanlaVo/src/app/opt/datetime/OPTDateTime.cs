/*
 * Derives the app's clock from an hours offset read through IConfigManager on every access,
 * falling back to 8. Now, Today, LocalTimeSpan and NextNeutralizedHour each read Timezone again,
 * so every call looks up the config.
 */
using System;
using lanlaVo.cs.app.opt.helpers.datetime;
using MvvmCross.Platform;
using lanlaVo.cs.app.opt.helpers.utils;
using lanlaVo.cs.app.utils;
using lanlaVo.cs.services.utils;

namespace lanlaVo.cs.app.opt.datetime
{
    public class OPTDateTime
    {
        public static double Timezone
        {
            get
            {
                double t = 8.00;
                var data = Mvx.Resolve<IConfigManager>().Get("timezone");
                // A failed TryParse sets t to 0, so the default of 8 is restored.
                if (data != null && !double.TryParse(data.GetValue().ToString(), out t)) t = 8.00;
                return t;
            }
        }

        public static DateTimeOffset NextNeutralizedHour
        {
            get
            {
                var now = DateTimeHelper.GetUnixSeconds(Now);
                // Rounds up to the next whole hour: 7300 becomes 7300 + 3600 - 100 = 10800, and an
                // exact hour such as 7200 still moves on to 10800.
                now += 3600 - now % 3600;
                return DateTimeHelper.UnixTimeStampToLocalDateTime(now);
            }
        }

        public static DateTimeOffset Now
        {
            get
            {
                DateTime now = DateTime.Now;
                now = now.ToUniversalTime();
                // UTC ticks are first taken as clock time at the configured offset. AddHours then
                // shifts by the same hours, so the clock shows UTC plus the offset at the real
                // instant.
                return new DateTimeOffset(now.Ticks, LocalTimeSpan).AddHours(Timezone);
            }
        }

        public static DateTimeOffset Today
        {
            get
            {
                var now = Now;
                // Midnight of Now's date, at the same offset.
                return new DateTimeOffset(now.Year, now.Month, now.Day, 0, 0, 0, LocalTimeSpan);
            }
        }

        public static TimeSpan LocalTimeSpan
        {
           get
            { 
            var hour = OPTDateTime.Timezone;
            return TimeSpan.FromHours(hour);
            }
        }
    }
}
