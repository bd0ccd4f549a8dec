/*
 * Drives the check-in form: it collects the guest's name, salutation, phone, party size, check-in
 * time and table, optionally prefilled from a reservation, and submits them through
 * CheckHelper.CheckIn. Init must run first; it sets the time, a placeholder table, the
 * SalutationSelector and the error handler, and starts RetrieveData when it gets a reservation id.
 * The table choice is held both as SelectedTable and as the free-text AltTableDesc;
 * DisplayTableSelection and RetrieveData keep the two in step, and DoCheckin reconciles them
 * before sending. IsLoading and Enabled together lock the form while requests run.
 */
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.datetime;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.opt.helpers.json;
using lanlaVo.cs.app.opt.ui;
using lanlaVo.cs.app.opt.ui.handlers;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.helpers.restaurant;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.services;
using lanlaVo.cs.services.person;
using lanlaVo.cs.services.restaurant;
using lanlaVo.cs.view_models.person;
using lanlaVo.cs.view_models.reservation;
using System;



namespace lanlaVo.cs.view_models.restaurant
{
    public class CheckinVModel : BaseViewModel
    {
        /// <summary>
        /// These hold the table id and reservation id passed to Init. InitRsvnId is also sent with
        /// the check-in request, and RemoveRsvnBind resets it to 0.
        /// </summary>
        public string InitTableId;
        public int InitRsvnId;
        public bool Dependent;

        private bool _is_loading;

        private bool _is_enabled = true;

        /// <summary>
        /// This is the free-text table name the user may edit; DoCheckin uses it to look up the
        /// real table.
        /// </summary>
        private string _alt_table_desc = "";

        private DateTimeOffset _checkin_time;

        public SalutationSelector SalutationSelector;

        public string Firstname { get; set; } = string.Empty;

        public string Lastname { get; set; } = string.Empty;

        public string ContactTel { get; set; } = string.Empty;

        /// <summary>
        /// The setter also raises Enabled, because Enabled reads IsLoading.
        /// </summary>
        public bool IsLoading { get
            {
                return this._is_loading;
            }
            set
            {
                this._is_loading = value;
                RaisePropertyChanged(() => IsLoading);
                RaisePropertyChanged(() => Enabled);
            }
        }

        public bool Enabled {
            // The form is usable only when it is not explicitly disabled and not loading; either
            // flag alone turns it off.
            get { return this._is_enabled && !IsLoading; }
            set { this._is_enabled = value; RaisePropertyChanged(() => Enabled); }
        }

        public DateTimeOffset CheckinTime { get {
                return _checkin_time;
            }
            set
            {
                // The setter also raises the hour and minute strings derived from this value, so
                // bound views refresh all three.
                _checkin_time = value;
                RaisePropertyChanged(() => CheckinTime);
                RaisePropertyChanged(() => CheckinTimeHr);
                RaisePropertyChanged(() => CheckinTimeMin);
            }
        }

        /// <summary>
        /// The hour and minute parts are separate properties so each can be bound to its own view.
        /// </summary>
        public string CheckinTimeHr { get { return DateTimeHelper.ToString(CheckinTime, "hh"); } }

        public string CheckinTimeMin { get { return DateTimeHelper.ToString(CheckinTime, "mmtt"); } }

        /// <summary>
        /// These are optional callbacks the view can set; RetrieveData forwards its load start,
        /// completion and success to them.
        /// </summary>
        public Action<IMvxViewModel, System.Net.Http.HttpClient> LoadStartHandler;

        public Action<IMvxViewModel, System.Net.Http.HttpClient, System.Net.Http.HttpResponseMessage> LoadCompleteHandler;

        public Action<IMvxViewModel, System.Net.Http.HttpClient, System.Net.Http.HttpResponseMessage, JObject> SuccessHandler;

        /// <summary>
        /// RemoveRsvnBind calls this with the reservation that was just detached.
        /// </summary>
        public Action<IMvxViewModel, Reservation> RsvnBindRemovedHandler;

        public AbstractErrorHandler ErrorHandler;

        public void NotifySalutationUpdated()
        {
            RaisePropertyChanged(() => Salutation);
            RaisePropertyChanged(() => SalutaionText);
        }

        /// <summary>
        /// The GuestCount and ChildCount setters call these on every assignment, even when the
        /// value is unchanged, and those setters raise no property change themselves.
        /// </summary>
        public Action<int> GuestCountUpdateListener;
        public Action<int> ChildCountUpdateListener;

        /// <summary>
        /// Shows "--" until a salutation is picked. It reads SalutationSelector, so Init must have
        /// run.
        /// </summary>
        public string SalutaionText
        {
            get
            {
                string salutation = "--";

                if (SalutationSelector.SelectedSalutation != null)
                {
                    salutation = SalutationSelector.SelectedSalutation.NAME;
                }
                return salutation;
            }
        }

        public Reservation Reservation { get; set; }

        public Table _selected_table;
        public Table SelectedTable
        {
            get
            {
                return _selected_table;
            }
            // Only SelectedTableName is raised here; SelectedTableId sends no change notice.
            set {
                _selected_table = value;
                RaisePropertyChanged(() => SelectedTableName);
            }
        }
        
        /// <summary>
        /// The display name falls back to "--" when no table is chosen. SelectedTableId falls back
        /// to an empty string instead, and that is what DoCheckin sends when no table matched.
        /// </summary>
        public string SelectedTableName {
            get
            {
                if (SelectedTable == null)
                {
                    return "--";
                }

                return SelectedTable.Name;
            }
        }

        public string SelectedTableId
        {
            get
            {
                if (SelectedTable == null)
                {
                    return string.Empty;
                }
                return SelectedTable.Id;
            }
        }

        public int Salutation
        {
            get
            {
                return SalutationSelector.SelectedSalutationId;
            }
            // The id is resolved through ISalutationService; an id it does not know leaves the
            // current selection unchanged.
            set
            {
                Salutation salutation = Mvx.Resolve<ISalutationService>().GetSalutationById(value);
                if (salutation != null)
                {
                    SalutationSelector.SelectedSalutation = salutation;
                }
            }
        }

        int _guest_count { get; set; }

        int _child_count { get; set; }

        public int GuestCount
        {
            get { return this._guest_count; }
            set
            {
                _guest_count = value;
                GuestCountUpdateListener?.Invoke(_guest_count);
            }
        }

        public int ChildCount
        {
            get { return this._child_count; }
            set
            {
                _child_count = value;
                ChildCountUpdateListener?.Invoke(_child_count);
            }
        }
        
        /// <summary>
        /// This is separate from SelectedTable; TableName and TableId read this one and return
        /// empty strings while it is null.
        /// </summary>
        public Table Table { get; set; }

        public string TableName
        {
            get
            {
                if (this.Table == null)
                {
                    return string.Empty;
                }
                return this.Table.Name;
            }
        }

        public string TableId
        {
            get
            {
                if (this.Table == null)
                {
                    return string.Empty;
                }
                return this.Table.Id;
            }
        }

        public CheckinVModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }

        public void Init(bool dependent, string init_table_id, string init_table_name, int init_rsvn_id)
        {
            // Order matters: SalutationSelector and ErrorHandler are created in this method, and
            // Salutation, SalutaionText and DoCheckin all read them.
            CheckinTime = OPTDateTime.Now;

            InitTableId = init_table_id;
            InitRsvnId = init_rsvn_id;
            Dependent = dependent;

            // This placeholder is built only from the passed id and name, so the form shows the
            // table before any server data arrives; RetrieveData may replace it.
            Table tb = new Table();
            tb.Id = init_table_id;
            tb.Name = init_table_name;

            SelectedTable = tb;
            AltTableDesc = init_table_name;

            // Only a positive reservation id starts a fetch; zero or less leaves the form with
            // just the table and the time.
            if (InitRsvnId > 0)
            {
                RetrieveData();
            }

            SalutationSelector = new SalutationSelector(this._navigationService);

            ErrorHandler = Mvx.Resolve<AbstractErrorHandler>();
        }//Init

        public override void Start()
        {
            base.Start();
        }

        public override string GetName() => string.Empty;

        private void RetrieveData()
        {
            if (InitRsvnId > 0)
            {
                ResponseActionables listener = new ResponseActionables()
                {
                    onStart = (IMvxViewModel view_model, System.Net.Http.HttpClient client) => {
                        // onStart and onComplete toggle IsLoading, which also disables the form
                        // through Enabled, and then forward to the optional view callbacks.
                        IsLoading = true;
                        LoadStartHandler?.Invoke(view_model, client);
                    },
                    onComplete = (IMvxViewModel view_model, System.Net.Http.HttpClient client, System.Net.Http.HttpResponseMessage msg) => {
                        IsLoading = false;
                        LoadCompleteHandler?.Invoke(view_model, client, msg);
                    },
                    onSuccess = (IMvxViewModel view_model, System.Net.Http.HttpClient client, System.Net.Http.HttpResponseMessage msg, JObject json, string response_str) => {

                        // The reservation is parsed before SuccessHandler runs, so that callback
                        // can read it from this model.
                        Reservation = Reservation.makeReservationModel(json);

                        SuccessHandler?.Invoke(this, client, msg, json);

                        int salutation = Reservation.Salutation;
                        Firstname = Reservation.Firstname;
                        Lastname = Reservation.Lastname;
                        GuestCount = Reservation.GuestCount;
                        ChildCount = Reservation.ChildCount;
                        ContactTel = Reservation.ContactNumber;
                        // This goes through the Salutation setter, so the id is resolved to a
                        // salutation object.
                        Salutation = salutation;

                        // tables is a JSON object whose values describe tables. The first value
                        // that is itself an object becomes SelectedTable and AltTableDesc, and the
                        // rest are ignored.
                        if (json["tables"] != null)
                        {
                            JObject tables = JsonHelper.getJSONObject(json, "tables");
                            if (tables != null && tables.Count > 0)
                            {
                                foreach (var jtoken in tables)
                                {
                                    var key = jtoken.Key;
                                    JToken table_info = jtoken.Value;
                                    if (table_info is JObject)
                                    {
                                        SelectedTable = Table.makeModel(table_info as JObject);
                                        AltTableDesc = SelectedTable.Name;
                                        break;
                                    }
                                }
                            }
                        }

                        // This call is needed because Firstname, Lastname and ContactTel are plain
                        // properties that raise nothing when set above.
                        RaiseAllPropertiesChanged();
                    }//onSuccess
                };//Listener

                CheckHelper.GetCheckInfo(this, InitTableId, InitRsvnId, listener);
            }//if rsvn_id
        }//retrieveData

        /// <summary>
        /// Pops up a listing of available tables
        /// </summary>
        public void DisplayTableSelection()
        {
            IFactoryCheckinTbStatus tb_status_service = Mvx.Resolve<IFactoryCheckinTbStatus>();

            // The picker is seeded with the current GuestCount and CheckinTime, so later changes
            // to them do not reach a picker that is already open.
            CheckinTableStatusListVModel checkin_tb_status_vm
                = new CheckinTableStatusListVModel(_navigationService, GuestCount, CheckinTime);

            checkin_tb_status_vm.TableSelectedEvts += (object sender, TableStatusItemSelectedEvt evt) =>
            {
                // When the event comes from the wrapper service hosting the picker, that host is
                // closed before the choice is applied.
                if (sender is IFactoryVMWrapperService)
                {
                    (sender as IFactoryVMWrapperService).RequestClose();
                }

                // The chosen table also overwrites AltTableDesc, so evt.Table must not be null.
                SelectedTable = evt.Table;
                AltTableDesc = SelectedTable.Name;
            };
            tb_status_service.ShowViewModel(checkin_tb_status_vm);
        }

        /// <summary>
        /// Detaches the reservation so that a following DoCheckin sends reservation id 0. It does
        /// nothing when no reservation is bound.
        /// </summary>
        public void RemoveRsvnBind()
        {
            Reservation rsvn = Reservation;

            if (rsvn != null)
            {
                Reservation = null;
                InitRsvnId = 0;

                RsvnBindRemovedHandler?.Invoke(this, rsvn);
            }
        }

        public void DoCheckin(Action<IMvxViewModel, System.Net.Http.HttpClient> start_handler,
                              Action<IMvxViewModel, System.Net.Http.HttpClient, System.Net.Http.HttpResponseMessage> complete_handler,
                              Action<IMvxViewModel, System.Net.Http.HttpClient, System.Net.Http.HttpResponseMessage, JObject> success_handler)
        {
            ResponseActionables listener = new ResponseActionables()
            {
                onStart = (IMvxViewModel view_model, System.Net.Http.HttpClient client) => {
                    // The form is disabled when the request starts and enabled again in
                    // onComplete.
                    Enabled = false;
                    start_handler?.Invoke(view_model, client);
                },
                onComplete = (IMvxViewModel view_model, System.Net.Http.HttpClient client, System.Net.Http.HttpResponseMessage msg) => {
                    Enabled = true;
                    complete_handler?.Invoke(view_model, client, msg);
                },
                onSuccess = (IMvxViewModel view_model, System.Net.Http.HttpClient client, System.Net.Http.HttpResponseMessage msg, JObject json, string response_str) => {
                    success_handler?.Invoke(view_model, client, msg, json);

                    IMessageDisplay messageDisplay = Mvx.Resolve<IMessageDisplay>();
                    string table_name = (string)json["table_desc"];

                    // On success the confirmation toast is shown and this view model closes
                    // itself.
                    messageDisplay.showToast(TextHelper.GetDisplayText("msg_checkin_success"), ToastLength.Short);
                    Close(this);
                },
                onError = (IMvxViewModel view_model, System.Net.Http.HttpClient client, System.Net.Http.HttpResponseMessage msg, JObject json, string response_string) => {
                    // Server errors are turned into entries in ErrorHandler and then shown
                    // together.
                    Mvx.Resolve<IErrorCreator>().ProcessErrors(ErrorHandler, json);
                    ErrorHandler.showErrors();
                }
            };//listener


            // The guest is built from the form fields, with the salutation id taken straight from
            // SalutationSelector.
            Person guest = new Person();
            guest.SalutationId = SalutationSelector.SelectedSalutationId;
            guest.Firstname = Firstname;
            guest.LastName = Lastname;
            guest.Tel = ContactTel;

            string alt_table_name = AltTableDesc;

            // The table that is sent depends on the text in AltTableDesc, not on the earlier pick.
            // SelectedTable is cleared first and is set again only if ITableService finds a table
            // by that name, in which case the free text is blanked. So "T5" matching a table sends
            // that table's id and an empty name, while an unmatched "Patio" sends an empty id and
            // "Patio".
            SelectedTable = null;

            if (!string.IsNullOrEmpty(alt_table_name))
            {
                Table alt_table = Mvx.Resolve<ITableService>().GetTableByName(alt_table_name);

                if (alt_table != null)
                {
                    SelectedTable = alt_table;
                    alt_table_name = string.Empty;
                }
            }

            // At most one of SelectedTableId and alt_table_name is non-empty here. Both are empty
            // when AltTableDesc was empty.
            CheckHelper.CheckIn(this, SelectedTableId, CheckinTime, GuestCount, ChildCount, guest, InitRsvnId, alt_table_name, listener);
        }

        /// <summary>
        /// The setter raises its own change so the editable table field stays in step when code
        /// sets the value.
        /// </summary>
        public string AltTableDesc
        {
            get
            {
                return this._alt_table_desc;
            }
            set
            {
                this._alt_table_desc = value;
                RaisePropertyChanged(() => AltTableDesc);
            }
        }
    }//CheckinVModel
}
