/*
 * Lets the user choose a dashboard period, with a month calendar for the date and a child
 * TimeslotsViewerFragment listing that date's timeslots. OnCreate registers ProcessSelection as
 * the view model's SelectionChangedHandler. OnCreateView finds the views, opens the calendar on
 * InitDate or now, and adds the timeslot list. Calendar callbacks arrive through CalendarListener:
 * a day click keeps the current time of day, moves SelectedTime to the clicked date and reloads
 * the list. Either the timeslot list or the button showing the chosen time is visible, and picking
 * or clearing a slot updates HasTimeSelected and calls TimeSelectionChangeHandler.
 */
using System;

using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;

using MvvmCross.Core.ViewModels;
using MvvmCross.Localization;
using MvvmCross.Platform;

using Com.Github.Sundeepk.Compactcalendarview;

using lanlaVo.cs.app.opt.datetime;
using lanlaVo.cs.app.opt.helpers.datetime;

using lanlaVo.cs.services.restaurant;

using lanlaVo.cs.view_models.reservation;
using lanlaVo.cs.view_models.restaurant;

using lanlaVo.Droid.cs.app.opt.core.fragment;

using lanlaVo.Droid.cs.views_fragments.reservation;

using static lanlaVo.cs.app.opt.utils.DisplayTextConstants;
using static lanlaVo.cs.view_models.restaurant.DashboardPeriodSelectVModel;

namespace lanlaVo.Droid.cs.views_fragments.restaurant
{
    public class DashboardPeriodSelectFragment : BaseFragment<DashboardPeriodSelectVModel>
    {
        /// <summary>
        /// Set by the first non-null day click; until then, clearing the timeslot does not force
        /// the list back into view.
        /// </summary>
        private bool date_selected_once = false;

        private static readonly string TAG_TIMESLOTS_LIST = "timeslots_list";
        private CompactCalendarView calendar = null;
        private TimeslotsViewerFragment timeslots_fragment = null;

        private Button value_selected_time = null;
        private FrameLayout timeslots_wrapper = null;
        private ViewGroup calendar_wrapper = null;
        private ViewGroup specific_time_wrapper = null;
        private TextView value_month = null;
        /// <summary>
        /// Kept in a field, so the fragment holds a managed reference to the listener for as long
        /// as the fragment lives.
        /// </summary>
        private CalendarListener calendar_listener = null;
        protected override int LayoutId
        {
            get { return Resource.Layout.frg_dashboard_period_select; }
        }

        /// <summary>
        /// Binds the view model directly and attaches an empty arguments bundle, so the view model
        /// is held only by this instance and nothing about it is stored in the bundle.
        /// </summary>
        public static DashboardPeriodSelectFragment NewInstance(DashboardPeriodSelectVModel view_model)
        {
            var fragment = new DashboardPeriodSelectFragment();
            fragment.ViewModel = view_model;
            fragment.DataContext = view_model;
            var args_bundle = new Bundle();
            fragment.Arguments = args_bundle;
            return fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Registered here, but ProcessSelection reads the wrapper views and button that are
            // only found in OnCreateView.
            this.ViewModel.SelectionChangedHandler = ProcessSelection;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var frame = base.OnCreateView(inflater, container, savedInstanceState);

            this.value_selected_time = frame.FindViewById<Button>(Resource.Id.value_selected_time);
            this.timeslots_wrapper = frame.FindViewById<FrameLayout>(Resource.Id.timeslots_wrapper);
            this.calendar_wrapper = frame.FindViewById<ViewGroup>(Resource.Id.calendar_wrapper);
            this.specific_time_wrapper = frame.FindViewById<ViewGroup>(Resource.Id.specific_time_wrapper);
            this.value_month = frame.FindViewById<TextView>(Resource.Id.value_month);

            // A null InitDate falls back to the current time, and the timeslot list below uses the
            // same fallback.
            var today = ViewModel.InitDate ?? OPTDateTime.Now;
            this.ShowMonthTitle(today);

            calendar = frame.FindViewById<CompactCalendarView>(Resource.Id.calendar_view);
            calendar_listener = new CalendarListener(this);
            // Java's Date constructor counts years from 1900 and months from 0, so month 3 of a
            // DateTimeOffset becomes 2 here and year Y becomes Y minus 1900.
            calendar.SetCurrentDate(new Java.Util.Date(today.Year - 1900, today.Month - 1, today.Day));
            calendar.SetUseThreeLetterAbbreviation(true);
            calendar.SetListener(calendar_listener);

            //setup children view

            var transaction = this.ChildFragmentManager.BeginTransaction();
            var shared_restaurant = Mvx.Resolve<GlobalSelectedRestaurant>();
            // The list is loaded for the restaurant held in the shared GlobalSelectedRestaurant.
            this.timeslots_fragment = TimeslotsViewerFragment.NewInstance(shared_restaurant.Id, ViewModel.InitDate ?? OPTDateTime.Now, true);
            timeslots_fragment.OnItemSelected += OnTimeslotSelected;
            timeslots_fragment.OnNothingSelected += OnNothingSelected;
            transaction.Add(Resource.Id.timeslots_wrapper, timeslots_fragment, TAG_TIMESLOTS_LIST);
            transaction.Commit();

            //setup handler

            value_selected_time.Click += (object sender, EventArgs e) =>
            {
                // Tapping the chosen-time button swaps it back for the timeslot list so another
                // slot can be picked.
                value_selected_time.Visibility = ViewStates.Gone;
                this.timeslots_wrapper.Visibility = ViewStates.Visible;
            };

            return frame;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Runs after OnCreateView, so anything that reacts to this assignment finds the views
            // already in place.
            this.ViewModel.SelectedType = SelectionType.SpecificDateTime; // force to loadData again
        }

        internal void HandleDateSelect(Java.Util.Date date)
        {
            if (date != null)
            {
                date_selected_once = true;

                // date.Time is the Java epoch-milliseconds value of the clicked day.
                var selected_date = DateTimeHelper.UnixTimeStampToLocalDateTime(date.Time);
                var selected_time = this.ViewModel.SelectedTime;
                // Only the date changes; the hour, minute and second of the current SelectedTime
                // are kept, so a selected 19:30:00 stays 19:30:00 on the clicked day.
                selected_date = DateTimeHelper.ChangeTime(selected_date, selected_time.Hour, selected_time.Minute, selected_time.Second, 0);

                this.ViewModel.SelectedTime = selected_date;
                // The list reloads for the new date and is shown with the button hidden, so the
                // user picks again from that day's slots.
                this.timeslots_fragment?.loadByDate(this.ViewModel, ViewModel.SelectedTime);

                this.timeslots_wrapper.Visibility = ViewStates.Visible;
                value_selected_time.Visibility = ViewStates.Gone;
            }
        }

        internal void HandleMonthScroll(Java.Util.Date date)
        {
            // Reverses the Java offsets with Year + 1900 and Month + 1, pinned to the first of the
            // month at midnight in the app's local offset. For example, Java month 0 gives month
            // 1.
            this.ShowMonthTitle(new DateTimeOffset(date.Year + 1900, date.Month + 1, 1, 0, 0, 0, OPTDateTime.LocalTimeSpan));
        }

        private void ShowMonthTitle(DateTimeOffset date)
        {
            if (value_month != null)
            {
                var title = "";
                title = DateTimeHelper.GetMonthYearDesc(date);
                value_month.Text = title;
            }
        }

        /// <summary>
        /// The chosen slot replaces SelectedTime entirely, both date and time, and the list
        /// collapses into the button.
        /// </summary>
        private void OnTimeslotSelected(int period_id, RsvnTimeslot timeslot, EventArgs e)
        {
            this.timeslots_wrapper.Visibility = ViewStates.Gone;
            value_selected_time.Visibility = ViewStates.Visible;

            ViewModel.SelectedTime = timeslot.DateTime;
            // Announces a change of SelectedTimeText so anything bound to it reads the new time.
            ViewModel.RaisePropertyChanged(() => ViewModel.SelectedTimeText);
            ViewModel.HasTimeSelected = true;
            ViewModel.TimeSelectionChangeHandler?.Invoke();
        }

        private void OnNothingSelected(TimeslotsViewerFragment fragment)
        {
            // Before any day click the visibility is left alone; after one, clearing the slot
            // reopens the list.
            if (date_selected_once)
            {
                this.timeslots_wrapper.Visibility = ViewStates.Visible;
                value_selected_time.Visibility = ViewStates.Gone;
            }
            ViewModel.HasTimeSelected = false;
            ViewModel.TimeSelectionChangeHandler?.Invoke();
        }

        /// <summary>
        /// The timeslot list and the chosen-time button are never shown together. Any type other
        /// than SpecificDateTime dims the time section and shows the button.
        /// </summary>
        private void ProcessSelection()
        {

            var selection = ViewModel.SelectedType;
            switch (selection)
            {
                // For the specific date-time type the section is fully opaque, and the chosen-time
                // button replaces the list once a time is held. Without a chosen time, the list is
                // shown instead.
                case SelectionType.SpecificDateTime:
                    {
                        this.specific_time_wrapper.Alpha = 1;
                        if (ViewModel.HasTimeSelected)
                        {
                            value_selected_time.Visibility = ViewStates.Visible;
                            this.timeslots_wrapper.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            value_selected_time.Visibility = ViewStates.Gone;
                            this.timeslots_wrapper.Visibility = ViewStates.Visible;
                        }
                    }
                    break;
                default:
                    {
                        // An alpha of 0.3 only dims the time section; its views stay in place.
                        this.specific_time_wrapper.Alpha = 0.3f;
                        value_selected_time.Visibility = ViewStates.Visible;
                        this.timeslots_wrapper.Visibility = ViewStates.Gone;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Forwards calendar callbacks to a DashboardPeriodSelectFragment through a weak reference, so
    /// the listener does not keep the fragment alive. Once the fragment has been collected, day
    /// clicks and month scrolls are ignored.
    /// </summary>
    class CalendarListener : Java.Lang.Object, CompactCalendarView.ICompactCalendarViewListener
    {
        WeakReference<DashboardPeriodSelectFragment> Ref;
        public CalendarListener(DashboardPeriodSelectFragment act)
        {
            Ref = new WeakReference<DashboardPeriodSelectFragment>(act);
        }

        public void OnDayClick(Java.Util.Date date)
        {
            // TryGetTarget leaves target null when the fragment is gone, which the check below
            // handles.
            Ref.TryGetTarget(out DashboardPeriodSelectFragment target);
            if (target != null)
            {
                target.HandleDateSelect(date);
            }
        }

        public void OnMonthScroll(Java.Util.Date date)
        {
            Ref.TryGetTarget(out DashboardPeriodSelectFragment target);
            if (target != null)
            {
                target.HandleMonthScroll(date);
            }
        }
    }
}
