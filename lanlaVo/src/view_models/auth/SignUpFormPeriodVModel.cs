/*
 * Holds one opening period for the sign-up form: a name, a cover limit, a start and end time, and
 * whether it is included. Init fills the backing fields from Unix timestamps through
 * DateTimeHelper and then raises a single change notification for every property. Each time is
 * exposed in two forms: a 12-hour string for display and a 24-hour string that SignUpVModel.Submit
 * posts. Assigning IsEnable also calls UpdatePeriodItemIsEnable, so the owner can react when the
 * user toggles a period.
 */
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.opt.view_models;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Localization;
using System;

namespace lanlaVo.cs.view_models.auth
{
    public class SignUpFormPeriodVModel : BaseViewModel
    {
        /// <summary>
        /// Optional callback run after every IsEnable assignment, once the change event has been
        /// raised, so a listener reads the new value; null means no listener.
        /// </summary>
        public Action UpdatePeriodItemIsEnable = null;


        public int _id = 0;
        public int Id
        {
            get => _id;
            set
            {
                _id = value;
                RaisePropertyChanged(() => Id);
            }
        }
        public bool _is_enable = true;
        public bool IsEnable
        {
            get => _is_enable;
            set
            {
                _is_enable = value;
                RaisePropertyChanged(() => IsEnable);
                // Fires on every assignment, even when the value is unchanged.
                UpdatePeriodItemIsEnable?.Invoke();
            }
        }



        public string _name = null;
        /// <summary>
        /// Name and MaxCover raise no change event, so bindings only see new values after Init's
        /// RaiseAllPropertiesChanged.
        /// </summary>
        public string Name
        {
            get => _name;
            set
            {
                _name = value;
            }
        }
        public int _max_cover = 0;
        public int MaxCover
        {
            get => _max_cover;
            set
            {
                _max_cover = value;
            }
        }

        // Start Time Text
        public DateTimeOffset _start_time;
        public DateTimeOffset StartTime
        {
            get => _start_time;
            set
            {
                _start_time = value;
                // Only the display string is notified; bindings to StartTime or
                // StartTimePostString are not refreshed by this setter.
                RaisePropertyChanged(() => StartTimeString);
            }
        }
        public string StartTimeString
        {
            get
            {
                var d = _start_time;
                // The format "hh:mm tt" is 12-hour with an AM/PM designator, so 14:30 reads as
                // "02:30 PM".
                return DateTimeHelper.ToString(StartTime, "hh:mm tt");
            }
        }
        public string StartTimePostString
        {
            get
            {
                var d = _start_time;
                // The format "HH:mm" is 24-hour, so 14:30 stays "14:30"; Submit sends this form as
                // start_time.
                return DateTimeHelper.ToString(StartTime, "HH:mm");
            }
        }
        // End Time
        public DateTimeOffset _end_time;
        public DateTimeOffset EndTime
        {
            get => _end_time;
            set
            {
                _end_time = value;
                // As with StartTime, only the display string is notified here.
                RaisePropertyChanged(() => EndTimeString);
            }
        }
        public string EndTimeString
        {
            get
            {
                var d = _end_time;
                return DateTimeHelper.ToString(EndTime, "hh:mm tt");
            }
        }
        public string EndTimePostString
        {
            get
            {
                var d = _end_time;
                // Sent as end_time in the same 24-hour form, for example 22:00.
                return DateTimeHelper.ToString(EndTime, "HH:mm");
            }
        }


        public SignUpFormPeriodVModel(IMvxNavigationService navigationService)
            : base(navigationService)
        {
        }

        /// <summary>
        /// Resolves the navigation service from the Mvx container, so the item can be built with
        /// new and no arguments.
        /// </summary>
        public SignUpFormPeriodVModel()
            : base(MvvmCross.Platform.Mvx.Resolve<IMvxNavigationService>())
        {
        }


        /// <summary>
        /// Writes the backing fields directly and skips the setters, so UpdatePeriodItemIsEnable is
        /// not called during setup; one RaiseAllPropertiesChanged then refreshes all bindings. id
        /// defaults to 0 and enabled to true.
        /// </summary>
        public void Init(string name, int max_cover, long start_time, long end_time, int id = 0, bool enabled = true)
        {
            _id = id;
            _name = name;
            _max_cover = max_cover;

            _start_time = DateTimeHelper.UnixTimeStampToLocalDateTime(start_time);
            _end_time = DateTimeHelper.UnixTimeStampToLocalDateTime(end_time);
            _is_enable = enabled;
            this.RaiseAllPropertiesChanged();
        }


        public override string GetName()
        {
            return "";
        }
    }
}
