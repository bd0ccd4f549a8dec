/*
 * Loads table status from the network and turns it into item view holders, then lets a list view
 * model act on the selected table. TableStatusVModel passes a set of response callbacks to
 * TableHelper.GetStatus. Those callbacks set IsLoading, raise the start, complete and success
 * handlers, and rebuild Tables from the "section_info" JSON. TableStatusListVModel subscribes to a
 * TableStatusVModel's selection event, stores the chosen Table and re-raises its action flags. Its
 * commands then open reservation, check-in or check-out screens for that table. The file also
 * holds small event and data classes, plus MealPeriod, which can hide timeslots that are not later
 * than its creation time.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Navigation;
using lanlaVo.cs.app.opt.view_models;
using System;
using System.Collections.Generic;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.helpers.restaurant;
using Newtonsoft.Json.Linq;
using System.Windows.Input;
using MvvmCross.Platform;
using lanlaVo.cs.view_holders.restaurant;
using System.Net.Http;
using lanlaVo.cs.app.opt.datetime;
using lanlaVo.cs.app.opt.helpers.datetime;
using System.Collections.ObjectModel;
using lanlaVo.cs.services.reservation;
using lanlaVo.cs.view_models.reservation;
using MvvmCross.Platform.Platform;
using lanlaVo.cs.enums.restaurant;

namespace lanlaVo.cs.view_models.restaurant
{
    /// <summary>
    /// Stamps each instance with the time it was created, read from OPTDateTime.Now.
    /// </summary>
    public class DataUpdatedEvent
    {
        public DateTimeOffset Time;
        public DataUpdatedEvent()
        {
            Time = OPTDateTime.Now;
        }
    }

    /// <summary>
    /// The setters are internal, so code outside the assembly can only read the values given to the
    /// constructor.
    /// </summary>
    public class TimeSlotDataPiece
    {
        public string Name
        {
            get; internal set;
        }
        public long UnixTS
        {
            get; internal set;
        }
        public int Value
        {
            get; internal set;
        }
        public TimeSlotDataPiece(string name, long ts, int val)
        {
            Name = name;
            UnixTS = ts;
            Value = val;
        }
    }

    public class PartySizeDataPiece
    {
        public string Name
        {
            get; internal set;
        }
        public int Value
        {
            get; internal set;
        }
        public PartySizeDataPiece(string name, int val)
        {
            Name = name;
            Value = val;
        }
    }

    /// <summary>
    /// The two icon names come from one base name plus a suffix; for example, "cal" gives
    /// "cal_blue_01" and "cal_w". A null base name gives just the suffix, because C# string
    /// concatenation treats null as empty.
    /// </summary>
    public class SelectTypeListItem
    {
        private string IconName
        {
            get; set;
        }
        public string IconNameBlue
        {
            get
            {
                return IconName + "_blue_01";
            }
        }
        public string IconNameWhite
        {
            get
            {
                return IconName + "_w";
            }
        }
        public DashboardPeriodSelectVModel.SelectionType Type
        {
            get; private set;
        }
        public string Name
        {
            get; private set;
        }
        public SelectTypeListItem(DashboardPeriodSelectVModel.SelectionType _type, string _name, string _icon_name = null)
        {
            this.Type = _type;
            this.Name = _name;
            this.IconName = _icon_name;
        }
    }

    public class TableStatusListVModel : BaseViewModel
    {
        private TableStatusVModel _vm;
        /// <summary>
        /// The getter is private, so only this class reads the linked view model. The setter
        /// dereferences value, so assigning null throws. Each assignment adds a selection handler
        /// and empty start and complete handlers to the assigned view model.
        /// </summary>
        public TableStatusVModel TableStatusVM
        {
            private get
            {
                return _vm;
            }
            set
            {
                _vm = value;
                _vm.ItemSelectedEvts += new EventHandler<TableStatusItemSelectedEvt>((object sender, TableStatusItemSelectedEvt evt) =>
                {
                    // The selection event carries the Table model, not the view holder, and that
                    // model feeds every flag below.
                    SelectedTable = evt.Table;
                    NotifyActionsReset();
                });
                _vm.LoadStartHandler += new EventHandler<TbStatusLoadStartEvt>((object sender, TbStatusLoadStartEvt evt) => { });
                _vm.LoadCompleteHandler += new EventHandler<TbStatusLoadCompletedEvt>((object sender, TbStatusLoadCompletedEvt evt) => { });
            }
        }
        public Table SelectedTable
        {
            get; private set;
        }
        public Action<IMvxViewModel> ShowTableActions;
        /// <summary>
        /// Calls the ShowTableActions callback first, then raises change notifications for every
        /// derived flag, so bound controls re-read them after a selection.
        /// </summary>
        private void NotifyActionsReset()
        {
            if (ShowTableActions != null)
            {
                ShowTableActions(this);
            }
            RaisePropertyChanged(() => ShowActionBar);
            RaisePropertyChanged(() => CanShowRsvnList);
            RaisePropertyChanged(() => CanMakeRsvn);
            RaisePropertyChanged(() => CanCheckin);
            RaisePropertyChanged(() => CanCheckout);
            RaisePropertyChanged(() => HasRsvns);
        }

        public bool ShowActionBar
        {
            get
            {
                // True only when a table is selected and no load is running; with no linked view
                // model, loading counts as finished.
                return (TableStatusVM == null || !TableStatusVM.IsLoading) && (SelectedTable != null);
            }
        }

        public bool CanShowRsvnList
        {
            get
            {
                return true;
            }
        }

        public bool CanMakeRsvn
        {
            get
            {
                if (SelectedTable == null)
                {
                    return false;
                }
                else
                {
                    // A table can take a reservation in any status except BlockedAbsolute.
                    return SelectedTable.Status != TableStatus.BlockedAbsolute;
                }
            }
        }

        public bool CanCheckin
        {
            get
            {
                if (SelectedTable == null)
                {
                    return false;
                }
                else
                {
                    // Check-in and check-out are complementary: when a table is selected, exactly
                    // one of them is true, depending on whether it has a Check.
                    return SelectedTable.Check == null;
                }
            }
        }

        public bool CanCheckout
        {
            get
            {
                if (SelectedTable == null)
                {
                    return false;
                }
                else
                {
                    return SelectedTable.Check != null;
                }
            }
        }

        public bool HasRsvns
        {
            get {
                // The null test runs first, so Reservations is never read when nothing is
                // selected.
                return SelectedTable != null && SelectedTable.Reservations.Count > 0;
            }
        }

        public TableStatusListVModel(IMvxNavigationService navigationService)
            : base(navigationService)
        {
        }

        public override string GetName()
        {
            return "table_status";
        }

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);
        }

        public override void Start()
        {
            base.Start();
        }

        private MvxCommand<Table> _rsvnListActionCommand;
        public ICommand RsvnListAction
        {
            get
            {
                return _rsvnListActionCommand ?? (_rsvnListActionCommand = new MvxCommand<Table>(DoRsvnListAction));
            }
        }
        /// <summary>
        /// Unlike the other actions, this one builds the view model itself and hands it to a
        /// factory resolved from the IoC container, instead of navigating by type.
        /// </summary>
        public void DoRsvnListAction(Table table)
        {
            IFactoryRsvnList ft = Mvx.Resolve<IFactoryRsvnList>();
            ReservationListOfTableVModel vm = new ReservationListOfTableVModel(NavigationService, table);
            ft.ShowViewModel(vm);
        }

        private MvxCommand<Table> _checkinActionCommand;
        public ICommand CheckinAction
        {
            get
            {
                return _checkinActionCommand ?? (_checkinActionCommand = new MvxCommand<Table>(DoCheckinActions));
            }
        }
        /// <summary>
        /// The first reservation of the table becomes the preselected one. A table with no
        /// reservations sends 0 as init_rsvn_id.
        /// </summary>
        public void DoCheckinActions(Table table)
        {
            string table_id = table.Id;
            int initial_rsvn_id = 0;
            if(table.Reservations.Count > 0) {
                initial_rsvn_id = table.Reservations[0].ReservationId.Value;
            }
            ShowViewModel<CheckinVModel>(
                new
                {
                    goto_checkin = true,
                    init_table_id = table_id,
                    init_table_name = table.Name,
                    init_rsvn_id = initial_rsvn_id
                }
            );
        }

        private MvxCommand<Table> _checkoutActionCommand;
        public ICommand CheckoutAction
        {
            get
            {
                return _checkoutActionCommand ?? (_checkoutActionCommand = new MvxCommand<Table>(DoCheckoutActions));
            }
        }
        /// <summary>
        /// Navigation happens only for a positive check id. A table without a Check, or with a
        /// check id of 0 or less, makes this command do nothing.
        /// </summary>
        public void DoCheckoutActions(Table table)
        {
            string table_id = table.Id;
            int check_id = 0;
            Check tab = table.Check;
            if(tab != null) {
                check_id = tab.Id;
            }
            if (check_id > 0)
            {
                ShowViewModel<CheckoutVModel>(
                    new
                    {
                        goto_checkout = true,
                        init_table_id = table_id,
                        init_table_name = table.Name,
                        init_table_check_id = check_id
                    }
                );
            }
        }

        private MvxCommand<Table> _makeRsvnActionCommand;
        public ICommand MakeRsvnAction
        {
            get
            {
                return _makeRsvnActionCommand ?? (_makeRsvnActionCommand = new MvxCommand<Table>(DoMakeRsvnActions));
            }
        }
        /// <summary>
        /// The table id and name travel in an IMvxBundle resolved from the container, under the
        /// keys init_table_id and init_table_name.
        /// </summary>
        public void DoMakeRsvnActions(Table table)
        {
            string table_id = table.Id;
            string table_name = table.Name;

            IMvxBundle bndl = Mvx.Resolve<IMvxBundle>();
            IMvxJsonConverter cvter = Mvx.Resolve<IMvxJsonConverter>();
            bndl.Data["init_table_id"] = table_id;
            bndl.Data["init_table_name"] = table_name;

            ShowViewModel<MakeReservationVModel>(bndl);
        }
    }

    /// <summary>
    /// The load callbacks and selection both work on Tables. IsLoading is true between the start
    /// callback and the complete or success callback.
    /// </summary>
    public class TableStatusVModel : BaseViewModel
    {
        public EventHandler<TbStatusLoadStartEvt> LoadStartHandler
        {
            get; set;
        }
        public EventHandler<TbStatusLoadCompletedEvt> LoadCompleteHandler
        {
            get; set;
        }
        /// <summary>
        /// A public delegate field, not an event, so any holder of the view model can invoke or
        /// replace it.
        /// </summary>
        public EventHandler<TableStatusItemSelectedEvt> ItemSelectedEvts;
        public EventHandler<TbStatusLoadSuccessEvt> SuccessHandler
        {
            get; set;
        }
        private AbTableItemViewHolder _selected_table
        {
            get; set;
        }
        public AbTableItemViewHolder SelectedTable
        {
            get
            {
                return _selected_table;
            }
            private set
            {
                _selected_table = value;
                RaisePropertyChanged(() => SelectedTable);
            }
        }
        /// <summary>
        /// An index outside Tables clears the selection; for example, with 3 tables, position 3 or
        /// -1 leads to null. The selection event and the Tables notification fire only when the
        /// chosen holder has an Item.
        /// </summary>
        public void SetSelectedItemPosition(int position)
        {
            if (position >= 0 && Tables.Count > position)
            {
                SelectedTable = Tables[position];
            }
            else
            {
                SelectedTable = null;
            }
            if (SelectedTable != null && SelectedTable.Item != null)
            {
                if (ItemSelectedEvts != null)
                {
                    ItemSelectedEvts(this, new TableStatusItemSelectedEvt(position, SelectedTable.Item));
                }
                RaisePropertyChanged(() => Tables);
            }
        }

        private ObservableCollection<AbTableItemViewHolder> _tables
        {
            get; set;
        }
        /// <summary>
        /// Created on first read, so callers never see a null collection unless null is assigned
        /// through the setter.
        /// </summary>
        public ObservableCollection<AbTableItemViewHolder> Tables
        {
            get
            {
                if (_tables == null)
                {
                    _tables = new ObservableCollection<AbTableItemViewHolder>();
                }
                return _tables;
            }
            set
            {
                _tables = value;
                RaisePropertyChanged(() => Tables);
            }
        }
        public bool IsLoading
        {
            get; private set;
        }

        public TableStatusVModel(IMvxNavigationService navigationService)
            : base(navigationService)
        {
        }

        public override string GetName()
        {
            return "table_status";
        }

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);
        }

        public override void Start()
        {
            base.Start();
        }

        /// <summary>
        /// Builds the callbacks that TableHelper.GetStatus runs for this request. IsLoading is set
        /// to true on start and back to false on complete and on success.
        /// </summary>
        protected ResponseActionables GetResponseHandler()
        {
            return new ResponseActionables()
            {
                onStart = new Action<IMvxViewModel, HttpClient>((view_model, client) =>
                {
                    IsLoading = true;
                    if (LoadStartHandler != null)
                    {
                        LoadStartHandler(this, new TbStatusLoadStartEvt(view_model, client));
                    }
                }),
                onComplete = new Action<IMvxViewModel, HttpClient, HttpResponseMessage>((view_model, client, msg) =>
                {
                    IsLoading = false;
                    if (LoadCompleteHandler != null)
                    {
                        LoadCompleteHandler(this, new TbStatusLoadCompletedEvt(view_model, client, msg));
                    }
                }),
                onSuccess = new Action<IMvxViewModel, HttpClient, HttpResponseMessage, JObject, string>((view_model, client, msg, json, str) =>
                {
                    IsLoading = false;
                    // parse data
                    JObject sect_json = (json["section_info"] as JObject);
                    ObservableCollection<Table> rt = new ObservableCollection<Table>();
                    Tables.Clear();
                    List<string> tb_keys = new List<string>();

                    if (sect_json != null)
                    {
                        foreach (KeyValuePair<string, JToken> kp_sect in sect_json)
                        {
                            string cat_key = kp_sect.Key;
                            JObject tables_json = (kp_sect.Value as JObject);
                            JObject tb_json = (tables_json["tables"] as JObject);
                            foreach (KeyValuePair<string, JToken> kp_tb in tb_json)
                            {
                                string key = kp_tb.Key;
                                // A table key seen in an earlier section is skipped. For example,
                                // if key "12" appears under two sections, only the first section's
                                // entry is kept.
                                if (!tb_keys.Contains(key))
                                {
                                    tb_keys.Add(key);
                                    JObject n_tb_json = (kp_tb.Value as JObject);
                                    Table new_tb = Table.makeModel(n_tb_json);
                                    // Each holder comes from the IoC container and is given its
                                    // parsed Table as Item before it joins Tables.
                                    AbTableItemViewHolder ih = Mvx.Resolve<AbTableItemViewHolder>();
                                    ih.Item = new_tb;
                                    Tables.Add(ih);
                                }
                            }
                        }
                    }
                    RaisePropertyChanged(() => Tables);
                    if (SuccessHandler != null)
                    {
                        // The event carries the live Tables collection, not a copy, so later
                        // reloads change what subscribers hold.
                        SuccessHandler(this, new TbStatusLoadSuccessEvt(this, client, msg, json, Tables));
                    }
                })
            };
        }

        /// <summary>
        /// Virtual, so subclasses can change how the status request is made.
        /// </summary>
        public virtual void Load()
        {
            TableHelper.GetStatus(this, GetResponseHandler());
        }

        /// <summary>
        /// Stored here but not invoked anywhere in this class.
        /// </summary>
        public Action<int, AbTableItemViewHolder> SelectionChangedAction
        {
            get; set;
        }

        private MvxCommand<AbTableItemViewHolder> _selectionActionCommand;
        public ICommand SelectionAction
        {
            get
            {
                return _selectionActionCommand ?? (_selectionActionCommand = new MvxCommand<AbTableItemViewHolder>(DoSelectionActions));
            }
        }
        /// <summary>
        /// Finds the index by comparing Item.Id with each holder. If nothing matches, position ends
        /// equal to Tables.Count, which SetSelectedItemPosition treats as out of range, so the
        /// selection is cleared. For example, with 4 tables and no match, position is 4. The direct
        /// field write is then replaced by SetSelectedItemPosition.
        /// </summary>
        private void DoSelectionActions(AbTableItemViewHolder view_holder)
        {
            _selected_table = view_holder;
            int position = 0;
            foreach(AbTableItemViewHolder i in Tables) {
                if(i.Item.Id == view_holder.Item.Id) {
                    break;
                }
                position++;
            }
            SetSelectedItemPosition(position);
        }
    }

    /// <summary>
    /// Carries the requesting view model and HttpClient to LoadStartHandler subscribers.
    /// </summary>
    public class TbStatusLoadStartEvt
    {
        public IMvxViewModel ViewModel
        {
            get; set;
        }
        public HttpClient Client
        {
            get; set;
        }
        public TbStatusLoadStartEvt(IMvxViewModel view_model, HttpClient client)
        {
            this.ViewModel = view_model;
            this.Client = client;
        }
    }

    /// <summary>
    /// Carries the view model, client and response message to LoadCompleteHandler subscribers.
    /// </summary>
    public class TbStatusLoadCompletedEvt
    {
        public IMvxViewModel ViewModel
        {
            get; set;
        }
        public HttpClient Client
        {
            get; set;
        }
        public HttpResponseMessage Message
        {
            get; set;
        }
        public TbStatusLoadCompletedEvt(IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg)
        {
            this.ViewModel = view_model;
            this.Client = client;
            Message = msg;
        }
    }

    /// <summary>
    /// Adds the parsed JSON and the rebuilt holder collection to what the completed event carries.
    /// </summary>
    public class TbStatusLoadSuccessEvt
    {
        public IMvxViewModel ViewModel
        {
            get; set;
        }
        public HttpClient Client
        {
            get; set;
        }
        public HttpResponseMessage Message
        {
            get; set;
        }
        public JObject Json
        {
            get; set;
        }
        public ObservableCollection<AbTableItemViewHolder> Items
        {
            get; set;
        }
        public TbStatusLoadSuccessEvt(IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json, ObservableCollection<AbTableItemViewHolder> items)
        {
            this.ViewModel = view_model;
            this.Client = client;
            Message = msg;
            Json = json;
            Items = items;
        }
    }

    /// <summary>
    /// The constructor takes the position first and the table second, the reverse of the property
    /// order.
    /// </summary>
    public class TableStatusItemSelectedEvt
    {
        public Table Table
        {
            get; set;
        }
        public int Position
        {
            get; set;
        }
        public TableStatusItemSelectedEvt(int position, Table tb)
        {
            this.Table = tb;
            this.Position = position;
        }
    }

    /// <summary>
    /// ShowFutureOnly is true by default. InitTime is captured in the constructor, so "future"
    /// means later than when the object was created, not later than when a member is called.
    /// </summary>
    public class MealPeriod
    {
        public string Name
        {
            get; set;
        }
        public int Id
        {
            get; set;
        }
        public string WorkDate
        {
            get; set;
        }
        public List<RsvnTimeslot> Timeslots
        {
            get; set;
        }
        public bool ShowFutureOnly = true;
        private DateTimeOffset InitTime;

        /// <summary>
        /// Counts slots whose time in Unix seconds is strictly greater than InitTime, so a slot in
        /// the same second as InitTime is not counted. With ShowFutureOnly false it returns the
        /// full list count.
        /// </summary>
        public int ValidTimeslotCount
        {
            get
            {
                if (!ShowFutureOnly)
                {
                    return Timeslots.Count;
                }
                int cnt = 0;
                long now_unix = DateTimeHelper.GetUnixSeconds(InitTime);
                foreach (RsvnTimeslot slot in Timeslots)
                {
                    if (DateTimeHelper.GetUnixSeconds(slot.DateTime) > now_unix)
                    {
                        cnt++;
                    }
                }
                return cnt;
            }
        }

        /// <summary>
        /// The index counts only future slots. For example, with slots [past, A, B], index 1
        /// returns B. When filtering, an index past the last future slot returns null. When not
        /// filtering, the list is indexed directly, and an out-of-range index throws.
        /// </summary>
        public RsvnTimeslot GetValidTimeslotAt(int index)
        {
            if (!ShowFutureOnly)
            {
                return Timeslots[index];
            }
            int cnt = 0;
            long now_unix = DateTimeHelper.GetUnixSeconds(InitTime);
            for (int i = 0, len = Timeslots.Count; i < len; i++)
            {
                RsvnTimeslot slot = Timeslots[i];
                if (DateTimeHelper.GetUnixSeconds(slot.DateTime) > now_unix)
                {
                    if (index == cnt)
                        return slot;
                    cnt++;
                }
            }
            return null;
        }

        public MealPeriod()
        {
            InitTime = OPTDateTime.Now;
            Timeslots = new List<RsvnTimeslot>();
        }

        /// <summary>
        /// Missing "name" and "work_date" become empty strings and a missing "period_id" becomes 0.
        /// Each "slots" element is cast to JObject and parsed by RsvnTimeslot.MakeModel in order.
        /// </summary>
        public static MealPeriod makeModel(JObject json)
        {
            MealPeriod rt = new MealPeriod();
            string name = lanlaVo.cs.app.opt.helpers.json.JsonHelper.getString(json, "name", "");
            int period_id = lanlaVo.cs.app.opt.helpers.json.JsonHelper.getInt(json, "period_id", 0);
            string work_date = lanlaVo.cs.app.opt.helpers.json.JsonHelper.getString(json, "work_date", "");
            rt.Name = name;
            rt.Id = period_id;
            rt.WorkDate = work_date;
            List<RsvnTimeslot> timeslots = new List<RsvnTimeslot>();
            JArray sl_js = lanlaVo.cs.app.opt.helpers.json.JsonHelper.getJSONArray(json, "slots");
            foreach(var p in sl_js) {
                RsvnTimeslot t = RsvnTimeslot.MakeModel(p as JObject);
                timeslots.Add(t);
            }
            rt.Timeslots = timeslots;
            return rt;
        }
    }
}
