using System;
using Android.Runtime;

namespace Com.Calrario.Materialdatetimepicker.Date
{
	/// <summary>
	/// <para>Controller class to communicate among the various components of the date picker dialogs</para>
	/// </summary>
	/// <java-name>com/calrario/materialdatetimepicker/date/DatePickerController</java-name>
	[global::Android.Runtime.Register ("com/calrario/materialdatetimepicker/date/DatePickerController", "", "Com.Calrario.Materialdatetimepicker.Date.IDatePickerControllerInvoker")]
	public interface IDatePickerController : global::Android.Runtime.IJavaObject, IDisposable
	{

		/// <java-name>getAccentColor</java-name>
		int AccentColor { [global::Android.Runtime.Register ("getAccentColor", "()I", "GetGetAccentColorHandler:Com.Calrario.Materialdatetimepicker.Date.IDatePickerControllerInvoker, MaterialDateTimePicker")] get; }

		/// <java-name>getEndDate</java-name>
		global::Java.Util.Calendar EndDate { [global::Android.Runtime.Register ("getEndDate", "()Ljava/util/Calendar;", "GetGetEndDateHandler:Com.Calrario.Materialdatetimepicker.Date.IDatePickerControllerInvoker, MaterialDateTimePicker")] get; }

		/// <summary>
		/// Java Calendar weekday number, one of Calendar.SUNDAY (1) to Calendar.SATURDAY (7), not
		/// the .NET DayOfWeek value where Sunday is 0. Use it as the first column when laying out a
		/// month grid.
		/// </summary>
		int FirstDayOfWeek { [global::Android.Runtime.Register ("getFirstDayOfWeek", "()I", "GetGetFirstDayOfWeekHandler:Com.Calrario.Materialdatetimepicker.Date.IDatePickerControllerInvoker, MaterialDateTimePicker")] get; }

		/// <java-name>isThemeDark</java-name>
		bool IsThemeDark { [global::Android.Runtime.Register ("isThemeDark", "()Z", "GetIsThemeDarkHandler:Com.Calrario.Materialdatetimepicker.Date.IDatePickerControllerInvoker, MaterialDateTimePicker")] get; }

		/// <java-name>getMaxYear</java-name>
		int MaxYear { [global::Android.Runtime.Register ("getMaxYear", "()I", "GetGetMaxYearHandler:Com.Calrario.Materialdatetimepicker.Date.IDatePickerControllerInvoker, MaterialDateTimePicker")] get; }

		/// <java-name>getMinYear</java-name>
		int MinYear { [global::Android.Runtime.Register ("getMinYear", "()I", "GetGetMinYearHandler:Com.Calrario.Materialdatetimepicker.Date.IDatePickerControllerInvoker, MaterialDateTimePicker")] get; }

		/// <java-name>getSelectedDay</java-name>
		global::Com.Calrario.Materialdatetimepicker.Date.MonthAdapter.CalendarDay SelectedDay { [global::Android.Runtime.Register ("getSelectedDay", "()Lcom/calrario/materialdatetimepicker/date/MonthAdapter$CalendarDay;", "GetGetSelectedDayHandler:Com.Calrario.Materialdatetimepicker.Date.IDatePickerControllerInvoker, MaterialDateTimePicker")] get; }

		/// <summary>
		/// Lower bound of the selectable range, paired with EndDate. Each read marshals a Calendar
		/// reference across the Java bridge, so callers inside a drawing loop should read it once
		/// and keep the result. Whether the bound itself may be picked is decided by IsOutOfRange,
		/// not by this property.
		/// </summary>
		global::Java.Util.Calendar StartDate { [global::Android.Runtime.Register ("getStartDate", "()Ljava/util/Calendar;", "GetGetStartDateHandler:Com.Calrario.Materialdatetimepicker.Date.IDatePickerControllerInvoker, MaterialDateTimePicker")] get; }

		/// <java-name>getTimeZone</java-name>
		global::Java.Util.TimeZone TimeZone { [global::Android.Runtime.Register ("getTimeZone", "()Ljava/util/TimeZone;", "GetGetTimeZoneHandler:Com.Calrario.Materialdatetimepicker.Date.IDatePickerControllerInvoker, MaterialDateTimePicker")] get; }

		/// <summary>
		/// <para>Get the current set of highlighted days.</para>
		/// </summary>
		/// <returns>
		///   <para>An array of Calendar objects containing the highlighted dates.</para>
		/// </returns>
		/// <java-name>getHighlightedDays</java-name>
		[global::Android.Runtime.Register ("getHighlightedDays", "()[Ljava/util/Calendar;", "GetGetHighlightedDaysHandler:Com.Calrario.Materialdatetimepicker.Date.IDatePickerControllerInvoker, MaterialDateTimePicker")]
		global::Java.Util.Calendar[] GetHighlightedDays ();

		/// <summary>
		/// <para>Checks whether a given date is out of the allowed range</para>
		/// </summary>
		/// <returns>
		///   <para>True if the date is out of range</para>
		/// </returns>
		/// <java-name>isOutOfRange</java-name>
		[global::Android.Runtime.Register ("isOutOfRange", "(III)Z", "GetIsOutOfRange_IIIHandler:Com.Calrario.Materialdatetimepicker.Date.IDatePickerControllerInvoker, MaterialDateTimePicker")]
		bool IsOutOfRange (int p0, int p1, int p2);

		/// <summary>
		/// <para>The callback when a day is selected</para>
		/// </summary>
		/// <java-name>onDayOfMonthSelected</java-name>
		[global::Android.Runtime.Register ("onDayOfMonthSelected", "(III)V", "GetOnDayOfMonthSelected_IIIHandler:Com.Calrario.Materialdatetimepicker.Date.IDatePickerControllerInvoker, MaterialDateTimePicker")]
		void OnDayOfMonthSelected (int p0, int p1, int p2);

		/// <summary>
		/// <para>The callback when the year view is changed to the month view</para>
		/// </summary>
		/// <java-name>onYearSelected</java-name>
		[global::Android.Runtime.Register ("onYearSelected", "(I)V", "GetOnYearSelected_IHandler:Com.Calrario.Materialdatetimepicker.Date.IDatePickerControllerInvoker, MaterialDateTimePicker")]
		void OnYearSelected (int p0);

		/// <java-name>tryVibrate</java-name>
		[global::Android.Runtime.Register ("tryVibrate", "()V", "GetTryVibrateHandler:Com.Calrario.Materialdatetimepicker.Date.IDatePickerControllerInvoker, MaterialDateTimePicker")]
		void TryVibrate ();
	}
}
