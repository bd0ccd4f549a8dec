/*
 * Formats optional date-times into localized display strings, and a null input yields the supplied
 * default. Month, weekday and AM/PM names are read in en-US form and lowercased. They are then
 * turned into text keys, resolved through the MvvmCross text provider and placed into message
 * templates by TextHelper.
 */
namespace lanlaVo.cs.services.datetime
{
	using System;
	using System.Globalization;
	using lanlaVo.cs.app.opt.utils;
    using MvvmCross.Localization;
    using MvvmCross.Platform;

    public abstract class IDateTimeService
	{
		public virtual string ToDefaultDateString(DateTimeOffset? dt, string default_value = "")
		{
			CultureInfo enUS = new System.Globalization.CultureInfo("en-US");
			if (!dt.HasValue) return default_value;
			DateTimeOffset _dt = dt.Value;
            var lang = Mvx.Resolve<IMvxTextProvider>();
			// The en-US culture keeps the keys independent of device language: a March Monday
			// gives label_month_mar and label_weekday_mon.
			return TextHelper.GetDisplayText("msg_general_date", "", ""
					, _dt.Day
					, lang.GetText("", "", "label_month_"+_dt.ToString("MMM", enUS).ToLower())
					, _dt.Year
                    , lang.GetText("", "", "label_weekday_" + _dt.ToString("ddd", enUS).ToLower()));
		}

		public virtual string ToDefaultTimeString(DateTimeOffset? dt, string default_value = "")
		{
			CultureInfo enUS = new System.Globalization.CultureInfo("en-US");
			if (!dt.HasValue) return default_value;
			DateTimeOffset d = dt.Value;
            var lang = Mvx.Resolve<IMvxTextProvider>();
			// Hour (12-hour, two digits) and minute use the current culture. Only the tt marker is
			// forced to en-US, so its key is label_ampm_am or label_ampm_pm.
			String output = TextHelper.GetDisplayText("msg_general_time_ampm", "", ""
					, (d.ToString("hh"))
					, (d.ToString("mm"))
					, lang.GetText("", "", "label_ampm_" + d.ToString("tt", enUS).ToLower()));
			return String.Format(output);
		}
	}
}
