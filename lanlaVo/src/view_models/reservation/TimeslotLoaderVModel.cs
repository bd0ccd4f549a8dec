/*
 * Loads the meal periods and their timeslots for a date through the registered
 * IRsvnTimeslotService and keeps them in a MealPeriodCollection for binding. A load clears the
 * collection when the request starts, fills it on success with each period marked by
 * ShowFutureOnly, and reports start, completion and success through the optional actions.
 * MealPeriodCollection adds counting and indexing over only the periods that have valid timeslots.
 */
using System;
using Newtonsoft.Json.Linq;
using MvvmCross.Core.Navigation;
using MvvmCross.Platform;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.cs.enums.reservation;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.helpers.restaurant;
using lanlaVo.cs.helpers.reservation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Platform;
using System.Net.Http;

namespace lanlaVo.cs.view_models.reservation {
    // works with meal period only
    public class TimeslotLoaderVModel : BaseViewModel {
        public Action<TimeslotLoaderVModel> OnLoadStart;
        public Action<TimeslotLoaderVModel> OnLoadCompleted;
        public Action<TimeslotLoaderVModel> OnLoadSuccess;

        public MealPeriodCollection Periods {
            get; set;
        }

        public bool ShowFutureOnly = true;

        private RsvnTimeslot _selected_timeslot;

        /// <summary>
        /// With a date given, the load begins inside the constructor, before the caller has had a
        /// chance to set OnLoadStart, OnLoadCompleted or OnLoadSuccess; whether they fire for that
        /// first load depends on when the service invokes its callbacks.
        /// </summary>
        public TimeslotLoaderVModel(DateTimeOffset? init_date = null, bool show_future_only = true) : base(Mvx.Resolve<IMvxNavigationService>()) {
            this.ShowFutureOnly = show_future_only;
            this.Periods = new MealPeriodCollection();

            if (init_date != null) {
                LoadByDate(init_date);
            }
        }

        public override string GetName() {
            return String.Empty;
        }

        public override void Start() {
            base.Start();
        }

        public event EventHandler<RsvnTimeslot> OnSelectionChanged;

        public RsvnTimeslot SelectedTimeslot {
            get { return this._selected_timeslot; }
            set {
                // The event fires on every set, including null or the same timeslot again.
                this._selected_timeslot = value;

                if (OnSelectionChanged != null) {
                    OnSelectionChanged(this, this._selected_timeslot);
                }
            }
        }

        public void LoadByDate(DateTimeOffset? dt) {
            var instance = Mvx.Resolve<IRsvnTimeslotService>();
            // A null date does nothing: the collection and callbacks are left untouched.
            if (dt != null) {
                var date = dt.Value;
                instance.loadByDate(this, 0, date, new TimeslotLoaderActionable() {
                    onStart = (vm) => {
                        this.Periods.Clear();
                        if (OnLoadStart != null) {
                            OnLoadStart.Invoke(this);
                        }
                    },
                    onComplete = (vm) => {
                        if (OnLoadCompleted != null) {
                            OnLoadCompleted.Invoke(this);
                        }
                    },
                    onSuccess = (vm, periods) => {
                        foreach (var period in periods) {
                            // ShowFutureOnly is copied onto each period as it is added, so
                            // changing it later does not affect periods already loaded.
                            period.ShowFutureOnly = this.ShowFutureOnly;
                            this.Periods.Add(period);
                        }
                        RaisePropertyChanged(() => this.Periods);

                        if (OnLoadSuccess != null) {
                            OnLoadSuccess.Invoke(this);
                        }
                    },
                    onError = (vm, msg, json, str) => {
                        
                    }
                });
            }
        }
    }

    public class MealPeriodCollection : MvxObservableCollection<MealPeriod> {
        public int NonEmptyCount {
            get {
                var count = 0;
                foreach (var period in this) {
                    if (period.ValidTimeslotCount > 0) {
                        count++;
                    }
                }

                return count;
            }
        }

        /// <summary>
        /// The index counts only periods with ValidTimeslotCount above zero: with counts [3, 0, 2],
        /// index 1 returns the third period, and a negative index or one at or beyond NonEmptyCount
        /// returns null.
        /// </summary>
        public MealPeriod GetNonEmptyItemAt(int index) {
            var ix = 0;
            var skipped = 0;
            for (var count = Count; ix < count; ix++) {
                if (this[ix].ValidTimeslotCount > 0) {
                    if (index == skipped) {
                        return this[ix];
                    }
                    skipped++;
                }
            }

            return null;
        }
    }
}
