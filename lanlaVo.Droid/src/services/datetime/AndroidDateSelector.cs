/*
 * Shows a date picker dialog preset to the given date, or to OPTDateTime.Now when no date is
 * given. When the user picks a day, it is reported to the DateActionable as midnight at
 * OPTDateTime.LocalTimeSpan.
 */
namespace lanlaVo.Droid.cs.services.datetime
{
    using System;

    using FragmentManager = Android.App.FragmentManager;

    using Com.Calrario.Materialdatetimepicker.Date;

    using lanlaVo.cs.app.opt.datetime;
    using lanlaVo.cs.services.datetime;

    public class AndroidDateSelector : AbstractDateSelector
    {
        public void Init(FragmentManager fm, DateActionable actionable)
        {
            // With no date given, the picker opens on the current date.
            this.Init(fm, actionable, null);
        }

        public void Init(FragmentManager fm, DateActionable actionable, DateTimeOffset? selected_date)
        {
            base.Init(actionable);

            DateTimeOffset date = selected_date ?? OPTDateTime.Now;

            // The picker counts months from zero, so December (12) is passed as 11. DateSet adds 1
            // back.
            var dpd = DatePickerDialog.NewInstance(null, date.Year, date.Month-1, date.Day);
            dpd.Show(fm, "date_selector");

            dpd.DateSet += (a, c) =>
            {
                var tmp = dpd.SelectedDay;

                // skipping timezone offset, so selected date is starting at 0:00 AM
                DateTimeOffset selectedDate = new DateTimeOffset(tmp.Year, tmp.Month+1, tmp.Day, 
                                                                 0, 0, 0, OPTDateTime.LocalTimeSpan);

                // Example: picking the 5th of the picker's month 2 reports the 5th of month 3 at
                // 00:00:00 with the local offset.
                actionable.OnDateSet(selectedDate);
            };

        }
    }
}
