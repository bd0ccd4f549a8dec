/*
 * View model for one page of reservations. It loads reservations over HTTP (by table, by day
 * range, or by date and query) or reuses the current list, wraps each row in an item view holder,
 * and exposes a filtered copy for display. Filtering combines the parent list's selected period
 * and keyword with a configuration switch for cancelled bookings; the parent's values arrive
 * through OnFilterRefresh while the view is visible. Caller-supplied handlers are told when a load
 * starts, completes and succeeds. Setting Date reloads only after a first HTTP load has started
 * and while DateRefreshLock is off.
 */
using System;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Navigation;
using System.Collections.ObjectModel;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.view_models.reservation;
using System.Linq;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.helpers.reservation;
using lanlaVo.cs.app.opt.helpers.person;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.enums.reservation;
using MvvmCross.Platform;
using lanlaVo.cs.db;

namespace lanlaVo.cs.view_holders.reservation
{
    public class ReservationListPageVModel
        : BaseViewModel
    {
        #region Property Definitions

        private DateTimeOffset? _date;
        /// <summary>
        /// Becomes true in the onStart callback of an HTTP load; until then the Date setter stores
        /// values without reloading, so the constructor's Date assignment sends no request.
        /// </summary>
        private bool _inited = false;
        /// <summary>
        /// Weak reference so this page does not keep the parent list alive; the parent's filter
        /// event is subscribed and removed through it.
        /// </summary>
        public WeakReference<ReservationListVModel> Parent;
        /// <summary>
        /// Copied from the parent on filter refresh; null means no time-window filter.
        /// </summary>
        private Period SelectedPeriod { get; set; }
        protected ObservableCollection<AbReservationItemViewHolder> _reservations;
        /// <summary>
        /// Subset of _reservations bound to the view, cleared and refilled in place by
        /// ApplyFilters.
        /// </summary>
        protected ObservableCollection<AbReservationItemViewHolder> _filtered_reservations;

        private int _id { get; set; }
        public int Id { get { return _id; } set { _id = value; } }
        private bool _is_tentative_list = false;

        public bool LoadByHttpRequest { get { return _load_by_http; } set { _load_by_http = value; } }
        /// <summary>
        /// DayStart and DayLength are passed to ReservationHelper.Search when Table, Date and Query
        /// are all unset. Both negative with no Keywords also shows cancelled reservations.
        /// </summary>
        public int DayStart { get; set; }
        public int DayLength { get; set; } = 1;
        public DateTimeOffset? Date
        {
            get { return _date; }
            set
            {
                bool valid = _inited && !DateRefreshLock;
                this._date = value;
                // Reloads when the new date is present, or when it is null but Query is non-empty
                // and differs from the last searched query. Either way, _inited must be true and
                // DateRefreshLock false.
                if ((_date.HasValue || (!string.IsNullOrEmpty(Query) && !Query.Equals(_searched_query))) && valid)
                {
                    this.Reload();
                }
            }
        }

        /// <summary>
        /// Query sent by the last SearchByDateQuery call; the Date setter compares against it so
        /// that clearing the date with an unchanged query does not reload.
        /// </summary>
        private string _searched_query = string.Empty;
        private string _query { get; set; }

        string _keywords = string.Empty;

        public string Query
        {
            get
            {
                // Never returns null; an unset query reads as empty.
                return string.IsNullOrEmpty(_query) ? string.Empty : this._query;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // Trimmed before storing, so a whitespace-only query becomes empty.
                    value = value.Trim();
                }
                this._query = value;
            }
        }

        public string Keywords
        {
            get { return _keywords; }
            set { _keywords = value; }
        }

        // Specifically for the table action.
        private Table _table { get; set; }
        public Table Table { get { return this._table; } set { this._table = value; } }

        /// <summary>
        /// When true, Date can be set without triggering Reload.
        /// </summary>
        public bool DateRefreshLock { get; set; }
        private bool _load_by_http = true;

        /// <summary>
        /// These handlers are set-only. Reload invokes them when present, passing null client and
        /// response when the list is not loaded over HTTP.
        /// </summary>
        public Action<IMvxViewModel, HttpClient> LoadStartHandler { private get; set; }
        public Action<IMvxViewModel, HttpClient, HttpResponseMessage> LoadCompleteHandler { private get; set; }
        public Action<IMvxViewModel, HttpClient, HttpResponseMessage, JObject, ObservableCollection<AbReservationItemViewHolder>> SuccessHandler { private get; set; }

        // Reservation List
        public ObservableCollection<AbReservationItemViewHolder> Reservations
        {
            get
            {
                // Created lazily so items can be added before any load.
                if (_reservations == null)
                {
                    this._reservations = new ObservableCollection<AbReservationItemViewHolder>();
                }
                return this._reservations;
            }
            set
            {
                this._reservations = value;
                // Replacing the list re-runs the filters so FilteredReservations matches the new
                // contents.
                this.ApplyFilters();
            }
        }

        public ObservableCollection<AbReservationItemViewHolder> FilteredReservations {
            get
            {
                if (_filtered_reservations == null)
                {
                    this._filtered_reservations = new ObservableCollection<AbReservationItemViewHolder>();
                }
                return this._filtered_reservations;
            }
            set
            {
                // Assigning swaps the collection object, so both notifications are raised for
                // bindings.
                this._filtered_reservations = value;
                this.RaisePropertyChanged(() => this.FilteredReservations);
                this.RaisePropertyChanged(() => this.NoRsvns);
            }
        }

        /// <summary>
        /// Rebuilds FilteredReservations from Reservations under RsvnLock. An item is kept only if
        /// it lies inside SelectedPeriod (when set), matches Keywords (when non-empty), and is
        /// below CANCEL status unless cancelled reservations are enabled. Kept items are numbered
        /// from 1 in list order.
        /// </summary>
        private void ApplyFilters()
        {
            lock (RsvnLock)
            {
                var cancel_cond = false;
                // A missing or empty _display_cxl_rsvns value counts as "0", which hides cancelled
                // reservations; any other value shows them.
                var cxl_status = DbHelper.GetConfigValue("_display_cxl_rsvns") ?? "0";
                if (string.IsNullOrEmpty(cxl_status))
                {
                    cxl_status = "0";
                }
                cancel_cond = !cxl_status.Equals("0");

                // Both day values negative with no keywords also shows cancelled reservations,
                // e.g. DayStart -1 and DayLength -1.
                if (this.DayStart < 0 && this.DayLength < 0 && string.IsNullOrEmpty(Keywords))
                {
                    cancel_cond = true;
                }

                // Works from a copy, so the loop reads a fixed set of items even if Reservations
                // changes meanwhile.
                var all_rsvns = Reservations.ToList();
                (this.FilteredReservations).Clear();
                int index = 1;
                foreach (var rsvn in all_rsvns)
                {

                    // The period test uses the reservation time converted to Unix seconds.
                    if (SelectedPeriod != null && !
                        SelectedPeriod.WithinPeriod(DateTimeHelper.GetUnixSeconds(rsvn.Item.ReservationTime)))
                    {
                        continue;
                    }

                    if (!string.IsNullOrEmpty(Keywords) && !
                        rsvn.MatchKeyword(Keywords))
                    {
                        continue;
                    }

                    // Any status comparing at or above CANCEL counts as cancelled here.
                    if (!cancel_cond && ReservationHelper.GetReservationStatus(rsvn.Item.Status) >= ReservationStatus.CANCEL)
                    {
                        continue;
                    }

                    // 1-based position among kept items only, so hidden items leave no gaps: of
                    // three items with the second filtered out, the others get 1 and 2.
                    rsvn.PositionName = index++;
                    // Each shown item is told whether this page is the tentative list.
                    rsvn.DisplayTentativeStatus = IsTentativeList;
                    (this.FilteredReservations).Add(rsvn);
                }

                this.RaisePropertyChanged(() => this.FilteredReservations);
                this.RaisePropertyChanged(() => this.NoRsvns);
            }
        }

        /// <summary>
        /// Serializes ApplyFilters calls so one clear-and-refill cannot interleave with another.
        /// </summary>
        object RsvnLock = new object();

        /// <summary>
        /// True when nothing passes the filters, even if the unfiltered list has items.
        /// </summary>
        public bool NoRsvns => this.FilteredReservations.Count < 1;

        // Is the list used for tentative reservation?
        public bool IsTentativeList
        {
            get { return _is_tentative_list; }
            set { _is_tentative_list = value; this.RaisePropertyChanged(() => IsTentativeList); }
        }

        // Constructors

        public ReservationListPageVModel(IMvxNavigationService navigationService, bool is_tentative = false): base(navigationService)
        {
            this.IsTentativeList = is_tentative;
        }

        /// <summary>
        /// With a Table set, Reload searches by that table regardless of Date or Query.
        /// </summary>
        public ReservationListPageVModel(IMvxNavigationService navigationService, Table table, bool is_tentative = false) : base(navigationService)
        {
            this.Table = table;
            this.IsTentativeList = is_tentative;
        }

        public ReservationListPageVModel(IMvxNavigationService navigationService, DateTimeOffset? date, string keywords = "", ReservationListVModel parent = null, bool is_tentative = false) : base(navigationService)
        {
            // Date is assigned before Query; because _inited is still false, this stores the date
            // without loading.
            this.Date = date;
            this.Query = keywords;
            this.IsTentativeList = is_tentative;
            if (parent != null) { this.Parent = new WeakReference<ReservationListVModel>(parent); }
        }

        public ReservationListPageVModel(IMvxNavigationService navigationService, int day_start, int day_length, ReservationListVModel parent = null, bool is_tentative = false) : base(navigationService)
        {
            // Day-range page: with no Date or Query, Reload calls Search with these values.
            this.DayStart = day_start;
            this.DayLength = day_length;
            this.IsTentativeList = is_tentative;
            if (parent != null) { this.Parent = new WeakReference<ReservationListVModel>(parent); }
        }

        #endregion

        /// <summary>
        /// Subscribes to the parent's filter refresh and applies the parent's current period and
        /// keyword at once, so the page shows the right subset as it becomes visible.
        /// </summary>
        public override void ViewAppeared()
        {
            base.ViewAppeared();

            // Any Filter
            if (this.Parent != null)
            {
                ReservationListVModel parent = null;
                this.Parent.TryGetTarget(out parent);
                if (parent != null)
                {
                    parent.OnFilterRefresh += OnFilterRefreshListener;
                    // Called directly with a null sender to apply the parent's current filters
                    // immediately.
                    OnFilterRefreshListener(null, parent);
                }
            }
        }
        /// <summary>
        /// Unsubscribes so a hidden page stops refiltering; if the parent has been collected there
        /// is nothing to remove.
        /// </summary>
        public override void ViewDisappeared()
        {
            base.ViewDisappeared();
            if (this.Parent != null)
            {
                ReservationListVModel parent = null;
                this.Parent.TryGetTarget(out parent);
                if (parent != null)
                {
                    parent.OnFilterRefresh -= OnFilterRefreshListener;
                }
            }
        }

        void OnFilterRefreshListener(object sender, ReservationListVModel source)
        {
            this.SelectedPeriod = source.SelectedPeriod;
            // The parent's keyword applies only when this page has no Query of its own. Otherwise
            // Keywords is cleared, leaving the Query used at load time as the only text narrowing.
            this.Keywords = string.IsNullOrEmpty(Query) ? source.Keyword : string.Empty;
            this.ApplyFilters();
        }

        public override string GetName()
        {
            return string.Empty;
        }

        public void Init(bool LoadByHttpRequest)
        {
            this.LoadByHttpRequest = LoadByHttpRequest;
        }

        /// <summary>
        /// Chooses the source in order: Table first, then a day-range search when there is neither
        /// Date nor Query, else a date/query search. Without HTTP, it reuses the current
        /// Reservations, calls the handlers with null client and response, and refilters.
        /// </summary>
        public void Reload()
        {
            if (this.LoadByHttpRequest)
            {
                ResponseActionables actionables = new ResponseActionables()
                {
                    onStart = new Action<IMvxViewModel, HttpClient>((view_model, client) => {
                        // Marks the page initialized so later Date changes can reload.
                        this._inited = true;
                        this.LoadStartHandler?.Invoke(view_model, client);
                    }),
                    onComplete = new Action<IMvxViewModel, HttpClient, HttpResponseMessage>((view_model, client, response_msg) =>
                    {
                        LoadCompleteHandler?.Invoke(view_model, client, response_msg);
                    }),
                    onSuccess = new Action<IMvxViewModel, HttpClient, HttpResponseMessage, JObject, string>((view_model, client, response_msg, json, response) =>
                    {
                        // Replaces the whole list with the response rows; each row becomes a
                        // Reservation wrapped in a view holder resolved from the container.
                        JArray rows = json["rows"] as JArray;
                        Reservations.Clear();
                        for (int i = 0, c = rows.Count; i < c; ++i)
                        {
                            Reservation reservation = Reservation.makeReservationModel(rows[i] as JObject);
                            AbReservationItemViewHolder itemvh = Mvx.Resolve<AbReservationItemViewHolder>();
                            itemvh.Item = reservation;
                            Reservations.Add(itemvh);
                        }
                        RaisePropertyChanged(() => NoRsvns);
                        ApplyFilters();
                        // The success handler receives the full unfiltered list, not
                        // FilteredReservations.
                        SuccessHandler?.Invoke(view_model, client, response_msg, json, (this.Reservations));
                    })
                };

                if (this.Table != null)
                {
                    ReservationHelper.RealtimeSearchByTable(this, Table, actionables);
                }
                else if (!this.Date.HasValue && string.IsNullOrEmpty(Query))
                {
                    ReservationHelper.Search(this, DayStart, DayLength, actionables);
                }
                else
                {
                    // Remembered so the Date setter can tell whether the query changed since this
                    // search.
                    _searched_query = Query;
                    ReservationHelper.SearchByDateQuery(this, Date, Query, actionables);
                }
            }
            else
            {
                SuccessHandler?.Invoke(this, null, null, null, (Reservations));
                LoadCompleteHandler?.Invoke(this, null, null);
                this.RaiseAllPropertiesChanged();
                this.ApplyFilters();
            }
        }

        /// <summary>
        /// Replaces every entry whose ReservationId matches with a new view holder, or appends one
        /// when none matches, then refilters. index follows the copy's positions, which match
        /// Reservations because the loop only replaces items in place.
        /// </summary>
        public void OnReservationUpdate(Reservation reservation)
        {
            AbReservationItemViewHolder new_itemvh = Mvx.Resolve<AbReservationItemViewHolder>();
            new_itemvh.Item = reservation;

            int index = 0;
            var replaced = false;
            foreach (var rsvn in Reservations.ToList())
            {
                // Update if the reservation is found
                if (rsvn.Item.ReservationId == reservation.ReservationId)
                {
                    Reservations[index] = new_itemvh;
                    replaced = true;
                }
                ++index;
            }

            // If it is not in the list, then add it in
            if (!replaced)
            {
                this.Reservations.Add(new_itemvh);
            }

            this.ApplyFilters();
        }

        /// <summary>
        /// Removes the parent subscription only when the view is finishing; a non-finishing destroy
        /// keeps it.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            if (viewFinishing && this.Parent != null)
            {
                ReservationListVModel parent = null;
                this.Parent.TryGetTarget(out parent);
                if (parent != null)
                {
                    parent.OnFilterRefresh -= OnFilterRefreshListener;
                }
            }
        }

        #region Actions
        /// <summary>
        /// Set by the view to show the action menu for an item; ShowActions invokes it if present.
        /// </summary>
        public Action<AbReservationItemViewHolder> ShowRsvnActionsAction { get; set; }

        private MvxCommand<AbReservationItemViewHolder> _showActionsCommand;
        public ICommand ShowActions
        {
            get
            {
                // The command is created on first access and reused afterwards.
                _showActionsCommand = _showActionsCommand ?? new MvxCommand<AbReservationItemViewHolder>(DoShowActions);
                return this._showActionsCommand;
            }
        }

        private void DoShowActions(AbReservationItemViewHolder view_holder)
        {
            this.ShowRsvnActionsAction?.Invoke(view_holder);
        }
        #endregion
    }
}
