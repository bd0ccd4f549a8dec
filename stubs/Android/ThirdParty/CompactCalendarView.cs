// Stands in for the Compactcalendarview binding (Com.Github.Sundeepk.Compactcalendarview): a month calendar view that tells its listener the day tapped and the month scrolled to.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Com.Github.Sundeepk.Compactcalendarview
{
	[Register("com/github/sundeepk/compactcalendarview/CompactCalendarView", DoNotGenerateAcw = true)]
	public class CompactCalendarView : View
	{
		ICompactCalendarViewListener listener;

		public CompactCalendarView(Context context, IAttributeSet attrs = null) : base(context, attrs) { }

		/// <summary>The selected day; its month is the one shown.</summary>
		public DateTime CurrentDate { get; private set; } = DateTime.Today;
		public bool UseThreeLetterAbbreviation { get; private set; }

		public Java.Util.Date FirstDayOfCurrentMonth => new Java.Util.Date(new DateTime(CurrentDate.Year, CurrentDate.Month, 1));

		public void SetUseThreeLetterAbbreviation(bool use) => UseThreeLetterAbbreviation = use;
		public void SetListener(ICompactCalendarViewListener listener) => this.listener = listener;
		public void SetCurrentDate(Java.Util.Date date) => CurrentDate = date.Value.Date;
		public void ShowCalendar() => Visibility = ViewStates.Visible;
		public void HideCalendar() => Visibility = ViewStates.Invisible;

		/// <summary>A tap on a day: it becomes the selected day and the listener hears it.</summary>
		public void ClickDay(DateTime day)
		{
			CurrentDate = day.Date;
			listener?.OnDayClick(new Java.Util.Date(CurrentDate));
		}

		/// <summary>A swipe by <paramref name="months"/> months (negative: back): the listener hears the first day of the month now shown.</summary>
		public void ScrollMonth(int months)
		{
			CurrentDate = new DateTime(CurrentDate.Year, CurrentDate.Month, 1).AddMonths(months);
			listener?.OnMonthScroll(FirstDayOfCurrentMonth);
		}

		public interface ICompactCalendarViewListener : IJavaObject
		{
			void OnDayClick(Java.Util.Date dateClicked);
			void OnMonthScroll(Java.Util.Date firstDayOfNewMonth);
		}
	}
}

namespace Com.Github.Sundeepk.Compactcalendarview.Domain { /// <summary>Placeholder: the app imports this namespace only.</summary>
	public static class NamespacePlaceholder { } }

namespace Com.Github.Sundeepk.Compactcalendarview.Comparators.Displayevents { /// <summary>Placeholder: the app imports this namespace only.</summary>
	public static class NamespacePlaceholder { } }
