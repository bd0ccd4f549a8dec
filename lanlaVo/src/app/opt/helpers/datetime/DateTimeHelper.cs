/*
 * Converts between Unix timestamps, DateTime and DateTimeOffset values, and builds localized text
 * for dates, months, durations and times. Labels come from TextHelper.GetDisplayText, with
 * resource keys built from lower-cased en-US month and weekday abbreviations, so a key stays the
 * same whatever the device culture is. Timestamps beyond DateTime's range in seconds are read as
 * milliseconds. GetDurationDesc assembles its text from the hour, minute and second formatters at
 * the end.
 */
using System;
using System.Collections.Generic;	
using System.Globalization;
using lanlaVo.cs.app.opt.datetime;
using lanlaVo.cs.app.opt.utils;

namespace lanlaVo.cs.app.opt.helpers.datetime
{
	public static class DateTimeHelper
	{
		/// <summary>
		/// 86400 seconds; GetDefaultDateDesc adds it to the current Unix time to reach tomorrow.
		/// </summary>
		public static readonly int DAY_SECONDS = 60 * 60 * 24;

		public static readonly String DEFAULT_DB_DATE_FORMAT = "yyyy-MM-dd";
		public static readonly String DEFAULT_DB_DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

		// See: https://msdn.microsoft.com/en-us/library/8kb3ddd4(v=vs.110).aspx

		public static readonly String DEFAULT_DATE_FORMAT = "dd/MM/yyyy";
		public static readonly String DEFAULT_DATETIME_FORMAT = "dd/MM/yyyy h:mm tt";

		public static readonly String DEFAULT_TIME_24_FORMAT = "HH:mm";
		public static readonly String DEFAULT_TIME_12_FORMAT = "h:mm tt";

		private static readonly DateTime UnixEpoch = new DateTime(year: 1970,
			month: 1, day: 1, hour: 0, minute: 0, second: 0, kind: DateTimeKind.Utc);
		/// <summary>
		/// About 253,402,300,800 seconds, the largest span from the epoch that DateTime can hold.
		/// The UnixTimeStampTo* methods read any value up to this as seconds and any larger value
		/// as milliseconds.
		/// </summary>
		private static readonly double MaxUnixSeconds = (DateTime.MaxValue - UnixEpoch).TotalSeconds;

		public static String GetDateDesc(DateTimeOffset date, bool with_weekday = true) {
			CultureInfo enUS = new System.Globalization.CultureInfo("en-US");
			// March gives the key label_month_mar_short, so 5 March 2024 yields "05 <month text>,
			// 2024" plus the weekday in brackets.
			String month_desc = TextHelper.GetDisplayText ("label_month_" + date.ToString ("MMM", enUS).ToLower () + "_short");
			String day_desc =  String.Format ("{0} {1}, {2}", date.ToString ("dd"), month_desc, date.ToString ("yyyy"));
			if(with_weekday) {
				String week_day = TextHelper.GetDisplayText ("label_weekday_" + date.ToString ("ddd", enUS).ToLower () + "_short"); // Take into account of system language
				return day_desc + String.Format (" ({0})", week_day);
			} else {
				return day_desc;
			}
		}

		public static String GetMonthDesc(DateTimeOffset date) {
			CultureInfo enUS = new System.Globalization.CultureInfo("en-US");
			return TextHelper.GetDisplayText ("label_month_" + date.ToString ("MMM", enUS).ToLower () + "_short"); // Take into account of system language
		}
		
		public static String GetMonthYearDesc(DateTimeOffset date) {
			String month_desc = GetMonthDesc (date);
			return String.Format ("{0}, {1}", month_desc, date.ToString ("yyyy"));
		}

		/// <summary>
		/// Level 1 shows only the largest non-zero unit, or 0 seconds for an empty span.
		/// </summary>
		public static String GetDurationDesc(Int64 from, Int64 to, bool full_desc = false) {
			return GetDurationDesc (from, to, full_desc, 1);
		}

		/// <summary>
		/// A level below 1 means no cap; otherwise it caps how many of the hour and minute parts
		/// are emitted. Seconds are added only while the cap is not reached and never count toward
		/// it. Tracing 3,723,000 ms with no cap: hours take 3,600,000 for "1" plus the hour label,
		/// the remaining 123,000 gives 2 minutes, and the last 3,000 gives 3 seconds, all joined by
		/// spaces. Negative spans are clamped to zero.
		/// </summary>
		public static String GetDurationDesc(Int64 from, Int64 to, bool full_desc, int level) {
			Int64 diff = to - from;

			List<String> ret = new List<String> ();
			int SECOND_MILLIS = 1000;
			int MINUTE_MILLIS = 60 * SECOND_MILLIS;
			int HOUR_MILLIS = 60 * MINUTE_MILLIS;
			Int32 levelCnt = 0;
			String separator = " ";

			if(diff < 0) {
				diff = 0;
			}

			Int64 _ms = diff;
			// Hour
			Int64 rem = _ms % HOUR_MILLIS;
			String val = MsToHrDesc (_ms - rem, full_desc);
			if(!String.IsNullOrEmpty (val)) {
				ret.Add(val);
				levelCnt ++;
			}

			// Min
			if(level < 1 || levelCnt < level) {
				Int64 rem1 = rem;
				rem %= MINUTE_MILLIS;
				// A zero minute count still shows once an hour part exists, so 3,605,000 ms with
				// no cap gives 1 hour, 0 minutes and 5 seconds.
				val = MsToMinDesc (rem1 - rem, ret.Count > 0, full_desc);
				if(!String.IsNullOrEmpty (val)) {
					ret.Add(val);
					levelCnt ++;
				}

				// Seconds
				if(level < 1 || levelCnt < level) {
					Int64 rem2 = rem;
					rem = rem % SECOND_MILLIS;
					// Zero seconds show only while fewer than two parts exist, so a zero span
					// still prints 0 seconds.
					val = MsToSecDesc (rem2 - rem, ret.Count < 2, full_desc);
					if(!String.IsNullOrEmpty (val)) {
						ret.Add (val);
					}
				}
			}

			return String.Join(separator, ret);
		}

		/*
		 * Unix Time
		 */

		public static DateTime UnixTimeStampToDateTime(Int64 unixTimeStamp)
		{
			// 1,700,000,000 is in range and read as seconds; 1,700,000,000,000 exceeds it and is
			// read as milliseconds, which lands on the same instant.
			if(unixTimeStamp <= MaxUnixSeconds) {
				return UnixEpoch.AddSeconds(unixTimeStamp);
			} else {
				return UnixEpoch.AddMilliseconds (unixTimeStamp);
			}
		}

		public static DateTimeOffset UnixTimeStampToDateTimeOffset(this Int64 unixTimeStamp)
		{
			if(unixTimeStamp <= MaxUnixSeconds) {
				return UnixEpoch.AddSeconds(unixTimeStamp);
			} else {
				return UnixEpoch.AddMilliseconds (unixTimeStamp);
			}
		}

		public static DateTime UnixTimeStampToDeviceDateTime(this Int64 unixTimeStamp) {
			return DateTimeHelper.UnixTimeStampToDateTime (unixTimeStamp).ToLocalTime ();
		}

		public static DateTimeOffset UnixTimeStampToLocalDateTime(this Int64 unixTimeStamp) {
			DateTimeOffset date = UnixTimeStampToDateTimeOffset (unixTimeStamp);
			// Keeps the UTC clock reading but labels it with OPTDateTime.LocalTimeSpan as its
			// offset, then moves the clock by OPTDateTime.Timezone hours. With Timezone 8, stamp 0
			// gives 08:00 on 1 January 1970, carrying that offset.
			date = new DateTimeOffset (date.Ticks, OPTDateTime.LocalTimeSpan);
			return date.AddHours (lanlaVo.cs.app.opt.datetime.OPTDateTime.Timezone);
		}

		public static String GetGeneralTimeDesc(DateTimeOffset datetime) {
			return DateTimeHelper.ToString (datetime, DateTimeHelper.DEFAULT_TIME_12_FORMAT);
		}

		public static String GetGeneralDateTimeDesc(this DateTimeOffset datetime) {
			return GetDateDesc(datetime) + " - " + GetGeneralTimeDesc (datetime);
		}

		public static String ToString(DateTime? datetime, String format) {
			if(datetime == null) {
				return null;
			} else {
				return ((DateTime) datetime).ToString (format);
			}
		}

		public static String ToString(DateTimeOffset? datetime, String format) {
			if(datetime == null) {
				return null;
			} else {
				return ((DateTimeOffset) datetime).ToString (format);
			}
		}

		public static Int64 GetUnixSeconds(this DateTime datetime) {
			// ConvertTime treats a DateTime of Unspecified kind as local time, and the cast
			// truncates fractional seconds toward zero.
			datetime = TimeZoneInfo.ConvertTime(datetime, TimeZoneInfo.Utc);
			return (Int64) (datetime - new DateTime (1970, 1, 1, 0, 0, 0)).TotalSeconds;
		}

		public static Int64 GetUnixSeconds(this DateTimeOffset datetime) {
			datetime = TimeZoneInfo.ConvertTime(datetime, TimeZoneInfo.Utc);
			return (Int64) (datetime - new DateTimeOffset (1970, 1, 1, 0, 0, 0, new TimeSpan())).TotalSeconds;
		}

		public static Int64 GetUnixMSeconds(DateTime datetime) {
			datetime = TimeZoneInfo.ConvertTime(datetime, TimeZoneInfo.Utc);
			return (Int64) (datetime - new DateTime (1970, 1, 1, 0, 0, 0)).TotalMilliseconds;
		}

		public static Int64 GetUnixMSeconds(DateTimeOffset datetime) {
			datetime = TimeZoneInfo.ConvertTime(datetime, TimeZoneInfo.Utc);
			return (Int64) (datetime - new DateTimeOffset (1970, 1, 1, 0, 0, 0, new TimeSpan())).TotalMilliseconds;
		}

		/*
		 * Date related
		 */

		public static DateTime ChangeDate(this DateTime dateTime, int year, int month, int day) {
			// Keeps the time of day and Kind but drops ticks below a millisecond. A date that does
			// not exist, such as 30 February, throws ArgumentOutOfRangeException.
			return new DateTime(year, month, day, dateTime.Hour, dateTime.Minute, dateTime.Second, dateTime.Millisecond, dateTime.Kind);
		}

		public static DateTimeOffset ChangeDate(this DateTimeOffset dateTime, int year, int month, int day) {
			return new DateTimeOffset(year, month, day, dateTime.Hour, dateTime.Minute, dateTime.Second, dateTime.Millisecond, dateTime.Offset);
		}

		public static DateTime ChangeTime(this DateTime dateTime, int hours, int minutes, int seconds, int milliseconds) {
			return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, hours, minutes, seconds, milliseconds, dateTime.Kind);
		}

		public static DateTimeOffset ChangeTime(this DateTimeOffset dateTime, int hours, int minutes, int seconds, int milliseconds) {
			return new DateTimeOffset(dateTime.Year, dateTime.Month, dateTime.Day, hours, minutes, seconds, milliseconds, dateTime.Offset);
		}

		public static bool WithinPeriod(Int64 PeriodFrom, Int64 PeriodTo, Int64 From, Nullable<Int64> To = null){
			// Inclusive overlap test, where a null To means an open end. For the period 10..20:
			// From 5 with To 25 matches the enclosing case, From 20 matches on the boundary, From
			// 25 with no To fails, and From 5 with no To matches.
			if(		//From in range
				((PeriodFrom <= From) && (PeriodTo >= From)) ||
					//To in range
					((To != null) && (PeriodFrom <= To) && ((Int64)To <= PeriodTo)) ||
					//From and To out of range
					((To != null) && (From <= PeriodFrom) && ((Int64)To >= PeriodTo))
					//no To given (open end)
					|| ((To == null) && (PeriodTo >= From))){
				return true;
			} else {
				return false;
			}
		}

		public static string GetDefaultDateDesc(DateTimeOffset datetime) {
			DateTimeOffset now = OPTDateTime.Now;
			// Tomorrow is now plus 86400 seconds, passed back through
			// UnixTimeStampToLocalDateTime. The checks below compare only calendar dates.
			DateTimeOffset tmr = UnixTimeStampToLocalDateTime (GetUnixSeconds (now) + DateTimeHelper.DAY_SECONDS);

			if(datetime.Date == now.Date) {
				CultureInfo enUS = new System.Globalization.CultureInfo("en-US");
				String week_day = TextHelper.GetDisplayText ("label_weekday_" + now.ToString ("ddd", enUS).ToLower () + "_short"); // Take into account of system language
				return string.Format("{0} ({1})", TextHelper.GetDisplayText ("label_date_today"), week_day);
			} else if(datetime.Date == tmr.Date) {
				CultureInfo enUS = new System.Globalization.CultureInfo("en-US");
				String week_day = TextHelper.GetDisplayText ("label_weekday_" + tmr.ToString ("ddd", enUS).ToLower () + "_short"); // Take into account of system language
				return string.Format("{0} ({1})", TextHelper.GetDisplayText ("label_date_tmr"), week_day);
			} else {
				return GetDateDesc(datetime);
			}
		}

		/// <summary>
		/// Counts whole hours by integer division, so 5,400,000 ms gives "1" followed directly by
		/// the hour label. Less than an hour gives an empty string.
		/// </summary>
		public static String MsToHrDesc(Int64 ms, bool full) {
			String val = String.Empty;

			int ms_to_hr = 1000 * 60 * 60;
			Int64 hour = ms / ms_to_hr;

			if(hour > 0) {
				val = hour + (full ? TextHelper.GetDisplayText("label_time_hour") : TextHelper.GetDisplayText("label_time_hour_short"));
			}

			return val;
		}

		/// <summary>
		/// zero_display forces output below 60,000 ms as "0" plus the minute label.
		/// </summary>
		public static String MsToMinDesc(Int64 ms, bool zero_display, bool full) {
			String val = String.Empty;

			int ms_to_hr = 1000 * 60;
			Int64 min = ms / ms_to_hr;

			if(zero_display || min > 0) {
				val = min + (full ? TextHelper.GetDisplayText("label_time_min") : TextHelper.GetDisplayText("label_time_min_short"));
			}

			return val;
		}

		public static String MsToSecDesc(Int64 ms, bool zero_display, bool full) {
			String val = String.Empty;

			int ms_to_sec = 1000;
			Int64 sec = ms / ms_to_sec;

			if(zero_display || sec > 0) {
				val = sec + (full ? TextHelper.GetDisplayText("label_time_sec") : TextHelper.GetDisplayText("label_time_sec_short"));
			}

			return val;
		}
	}
}
