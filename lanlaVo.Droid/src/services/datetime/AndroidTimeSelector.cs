/*
 * Shows a time picker preset to the given time, or to OPTDateTime.NextNeutralizedHour when none is
 * given. On TimeSet it reports the chosen hour and minute on today's date, with seconds set to
 * zero and the offset set to OPTDateTime.LocalTimeSpan.
 */
namespace lanlaVo.Droid.cs.services.datetime
{
    using System;

    using FragmentManager = Android.App.FragmentManager;

    using Com.Calrario.Materialdatetimepicker.Time;

    using lanlaVo.cs.app.opt.datetime;
    using lanlaVo.cs.services.datetime;

    public class AndroidTimeSelector : AbstractTimeSelector
    {
        public void Init(FragmentManager fm, TimeActionable actionable)
        {
            // With no time given, the picker opens on OPTDateTime.NextNeutralizedHour.
            this.Init(fm, actionable, null);
        }

        public void Init(FragmentManager fm, TimeActionable actionable, DateTimeOffset? selected_time)
        {
            base.Init(actionable);

            DateTimeOffset time = selected_time ?? OPTDateTime.NextNeutralizedHour;

            var time_picker = TimePickerDialog.NewInstance(null, time.Hour, time.Minute, false);
            time_picker.TimeSet += (a, c) =>
            {
                // The date part always comes from today, not from the preset time. Example:
                // picking 14:30 reports today at 14:30:00.
                DateTimeOffset selectedTime = new DateTimeOffset(OPTDateTime.Now.Year, OPTDateTime.Now.Month, OPTDateTime.Now.Day,
                    time_picker.SelectedTime.Hour, time_picker.SelectedTime.Minute, 0, OPTDateTime.LocalTimeSpan);

                actionable.OnTimeSet(selectedTime);
            };
            // Unlike the date selector, the handler is attached before the dialog is shown.
            time_picker.Show(fm, "time_picker");
        }
    }
}
