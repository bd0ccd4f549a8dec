// Stands in for the Java classes of the date and time picker library that the binding (Com.Calrario.Materialdatetimepicker) wraps: the two dialogs and the values they hand out.
using Android.App;
using Android.Runtime;
using Android.Widget;

namespace JavaSide
{
	/// <summary>A picker dialog fragment: its dialog shows the selection; a pick stores it, calls the listener back and closes the dialog.</summary>
	abstract class PickerDialog : JavaObject
	{
		protected JavaObject listener;
		Dialog dialog;

		/// <summary>What Android.App.DialogFragment.Show opens for a fragment bound to this object.</summary>
		internal Dialog OnCreateDialog(Activity activity)
		{
			dialog = new Screen(activity, this);
			dialog.SetContentView(new TextView(activity) { Text = Selection });
			return dialog;
		}

		protected abstract string Selection { get; }

		protected void Notify(string method, string signature, int a, int b, int c)
		{
			JNIEnv.Call(listener, method, signature, this, a, b, c);
			dialog?.Dismiss();
		}

		/// <summary>The picker's window on the host's screen.</summary>
		internal sealed class Screen : Dialog
		{
			internal Screen(Activity activity, PickerDialog picker) : base(activity) { Picker = picker; }
			internal PickerDialog Picker { get; }
		}
	}

	[Register("com/calrario/materialdatetimepicker/date/DatePickerDialog")]
	sealed class DatePickerDialog : PickerDialog
	{
		int year, month, day;

		public static DatePickerDialog NewInstance(JavaObject listener, int year, int month, int day)
		{
			var picker = new DatePickerDialog();
			picker.Initialize(listener, year, month, day);
			return picker;
		}

		public void Initialize(JavaObject listener, int year, int month, int day) => (this.listener, this.year, this.month, this.day) = (listener, year, month, day);
		public void SetOnDateSetListener(JavaObject listener) => this.listener = listener;
		public CalendarDay GetSelectedDay() => new CalendarDay { year = year, month = month, day = day };
		protected override string Selection => $"{year:D4}-{month + 1:D2}-{day:D2}";

		/// <summary>The user picks a day (month counted from 0) and confirms it.</summary>
		internal void Pick(int year, int month, int day)
		{
			(this.year, this.month, this.day) = (year, month, day);
			Notify("onDateSet", "(Lcom/calrario/materialdatetimepicker/date/DatePickerDialog;III)V", year, month, day);
		}
	}

	[Register("com/calrario/materialdatetimepicker/date/MonthAdapter$CalendarDay")]
	sealed class CalendarDay : JavaObject
	{
		internal int year, month, day;
	}

	[Register("com/calrario/materialdatetimepicker/time/TimePickerDialog")]
	sealed class TimePickerDialog : PickerDialog
	{
		int hour, minute;

		public static TimePickerDialog NewInstance(JavaObject listener, int hour, int minute, bool is24HourMode) => NewInstance(listener, hour, minute, 0, is24HourMode);

		public static TimePickerDialog NewInstance(JavaObject listener, int hour, int minute, int second, bool is24HourMode)
		{
			var picker = new TimePickerDialog();
			picker.Initialize(listener, hour, minute, second, is24HourMode);
			return picker;
		}

		public void Initialize(JavaObject listener, int hour, int minute, int second, bool is24HourMode) => (this.listener, this.hour, this.minute) = (listener, hour, minute);
		public void SetOnTimeSetListener(JavaObject listener) => this.listener = listener;
		public Timepoint GetSelectedTime() => new Timepoint { hour = hour, minute = minute };
		protected override string Selection => $"{hour:D2}:{minute:D2}";

		/// <summary>The user picks a time of day (to the minute) and confirms it.</summary>
		internal void Pick(int hour, int minute)
		{
			(this.hour, this.minute) = (hour, minute);
			Notify("onTimeSet", "(Lcom/calrario/materialdatetimepicker/time/TimePickerDialog;III)V", hour, minute, 0);
		}
	}

	[Register("com/calrario/materialdatetimepicker/time/Timepoint")]
	sealed class Timepoint : JavaObject
	{
		internal int hour, minute;
		public int GetHour() => hour;
		public int GetMinute() => minute;
	}
}
