/*
 * Drives a reservation create/edit form. InitFromBundle takes the starting data from the
 * navigation bundle: an existing reservation id (loaded from the server), an explicit phone
 * number, or the last call number, plus an optional table, date and arrival time. Setting
 * ArrivalTime to a different second calls GetAllotmentInfo, which fills the period and time
 * counters and CoverGroupsInfo and then raises OnAllotmentDataUpdated. Changing the contact number
 * raises OnContactNumberChanged; after an 800 ms pause this looks up a guest and fills the name
 * fields while the form is still untouched. GetVars builds the request dictionary used by
 * DoValidation, ValidateData, SaveReservation and the approve action, and reservations awaiting a
 * tentative decision go through the tentative options, approve and reject paths instead. The view
 * connects through public delegate fields such as UpdateValues, ShowLoading, ScrollToGuestInfo and
 * ShowTentativeOptions.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Core.Navigation;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.services.reservation;
using System.Net.Http;
using lanlaVo.cs.network.utils;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.cs.app.utils;
using lanlaVo.cs.services.utils;
using System.Linq;
using lanlaVo.cs.view_holders.reservation;
using lanlaVo.cs.app.opt;
using lanlaVo.cs.app.opt.ui;
using lanlaVo.cs.app.opt.ui.handlers;
using lanlaVo.cs.app.opt.datatype;
using lanlaVo.cs.view_models.person;
using lanlaVo.cs.app.opt.helpers;
using lanlaVo.cs.app.opt.datetime;
using lanlaVo.cs.app.opt.helpers.datetime;
using System.Threading.Tasks;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.helpers.reservation;
using lanlaVo.cs.services.events.phone;
using lanlaVo.cs.app.opt.helpers.messaging;
using lanlaVo.cs.app.opt.helpers.utils;
using static lanlaVo.cs.app.opt.helpers.messaging.ActionsHandler;
using lanlaVo.cs.app.opt.helpers.json;
using System.Globalization;
using lanlaVo.cs.auth;
using lanlaVo.cs.services.auth;
using lanlaVo.cs.services.person;
using lanlaVo.cs.services;
using lanlaVo.cs.helpers.people;
using lanlaVo.cs.enums.reservation;
using lanlaVo.cs.models.reservation;

namespace lanlaVo.cs.view_models.reservation
{
    /// <summary>
    /// Several read-only properties (ReserveBtnEnabled, the date and time strings,
    /// TimeReservedCoverDesc) have no storage of their own, so the setters of the values they read
    /// raise change notifications for them as well.
    /// </summary>
    public class MakeReservationVModel : lanlaVo.cs.app.opt.view_models.BaseViewModel
    {
        /// <summary>
        /// Debounce delay for the phone lookup. Each number change cancels the pending timer and
        /// starts a new one, so the lookup runs only after the number has stayed the same for 800
        /// ms.
        /// </summary>
        private const int TEXT_UPDATE_TIMER_MS = 800;
        public const int ACTION_CODE_FINISH = 1;
        public const int ACTION_CODE_VIEW = 2;
        public const int ACTION_CODE_CONTINUE = 3;
        public const int TENTATIVE_ALLOW = 1;
        public const int TENTATIVE_REJECT = 2;

        /// <summary>
        /// Bundle keys read by InitFromBundle. That method checks for some keys with string
        /// literals of the same text and reads others through these constants, so a key's literal
        /// and its constant must change together.
        /// </summary>
        public static class Arguments
        {
            public const string ARG_INIT_RSVN = "init_rsvn";
            public const string ARG_INTI_TABLE_ID = "init_table_id";
            public const string ARG_INTI_TABLE_NAME = "init_table_name";
            public const string ARG_IS_NEW_RSVN = "is_new_rsvn";
            public const string ARG_INIT_RSVN_DATE = "init_rsvn_date";
            public const string ARG_INIT_RSVN_TIME = "init_rsvn_time";
            public const string ARG_INIT_AREA_CODE = "init_area_code";
            public const string ARG_INIT_TEL = "init_tel";
        }

        /// <summary>
        /// Built lazily by PreferenceList and kept afterwards, so Checked flags persist for the
        /// life of the view model.
        /// </summary>
        private List<PreferenceCheckable> _preference_list;
        /// <summary>
        /// Lookup by preference Value over the same PreferenceCheckable objects as the list.
        /// </summary>
        private Dictionary<string, PreferenceCheckable> preference_map;

        public List<PreferenceCheckable> PreferenceList
        {
            get
            {
                if (_preference_list == null)
                {
                    // The config entry stored under this key is cast directly to the preference
                    // service. A direct cast throws if the entry is of another type.
                    var preference_pair = Mvx.Resolve<IConfigManager>().Get("preferences_map");
                    IPreferenceService preference_service = (IPreferenceService) preference_pair;
                    _preference_list = new List<PreferenceCheckable>();
                    // One checkable is created per preference, in the order the service returns
                    // them.
                    foreach(var pr in preference_service.GetAllPreferences().ToArray())
                    {
                        _preference_list.Add(new PreferenceCheckable(_navigationService, pr));
                    }
                }
                return _preference_list;
            }
        }

        public Dictionary<string, PreferenceCheckable> PreferenceMap
        {
            get
            {
                if (preference_map == null)
                {
                    preference_map = new Dictionary<string, PreferenceCheckable>();
                    // The map holds the list's own instances, so checking an item through the map
                    // also changes the matching list entry.
                    foreach(PreferenceCheckable pr in this.PreferenceList)
                    {
                        // Preferences with an empty Value are left out. When two share a Value,
                        // the first one in list order is kept.
                        if (!string.IsNullOrEmpty(pr.Value) && !preference_map.ContainsKey(pr.Value))
                        {
                            preference_map.Add(pr.Value, pr);
                        }
                    }
                }
                return preference_map;
            }
        }

        public List<Preference> CheckedPreferences
        {
            // Rebuilt on every read from the current Checked flags, in PreferenceList order, so it
            // is never stale but allocates a new list each time.
            get
            {
                List<Preference> checked_pref_list = new List<Preference>();
                foreach(PreferenceCheckable pr in this.PreferenceList)
                {
                    if (pr.Checked)
                    {
                        checked_pref_list.Add(pr.Item);
                    }
                }
                return checked_pref_list;
            }
        }

        /// <summary>
        /// Stays true unless InitFromBundle finds an init_rsvn key. While true, the date defaulting
        /// in InitFromBundle applies.
        /// </summary>
        public bool IsNewReservation { get; private set; } = true;
        /// <summary>
        /// Sent as "reservation_id" by GetVars. It is 0 for a new reservation and is replaced by
        /// the server's id when Load succeeds.
        /// </summary>
        public int? ReservationId { get; set; } = 0;
        public string InitTableId;
        /// <summary>
        /// When true, assigning ContactTel updates the value without raising
        /// OnContactNumberChanged, so no guest lookup starts.
        /// </summary>
        public bool FreezePhoneChangeEvent = false;
        public List<CoverGroupDataHolder> CoverGroupsInfo;
        public Func<Dictionary<string, object>> GetLocalizedVars;
        /// <summary>
        /// Backing value for AllotmentTimeName. While it is empty, the property shows "--".
        /// </summary>
        public string _allotment_time_name { get; set; } = string.Empty;
        public string AllotmentTimeName
        {
            get
            {
                if(string.IsNullOrEmpty(_allotment_time_name))
                {
                    return "--";
                }
                return _allotment_time_name;
            }
            set
            {
                _allotment_time_name = value;
                RaisePropertyChanged(() => AllotmentTimeName);
            }
        }

        private string _party_name { get; set; } = string.Empty;
        public string PartyName
        {
            get
            {
                return _party_name;
            }
            set
            {
                _party_name = value;
                RaisePropertyChanged(() => PartyName);
            }
        }

        /// <summary>
        /// Backing value for AllotmentPeriodName, with the same "--" fallback when empty.
        /// </summary>
        public string _allotment_period_name { get; set; } = string.Empty;
        public string AllotmentPeriodName
        {
            get
            {
                if(string.IsNullOrEmpty(_allotment_period_name))
                {
                    return "--";
                }
                return _allotment_period_name;
            }
            set
            {
                _allotment_period_name = value;
                RaisePropertyChanged(() => AllotmentPeriodName);
            }
        }

        private string _period_reserved_count { get; set; } = "0";
        public string PeriodReservedCount
        {
            get
            {
                return _period_reserved_count;
            }
            set
            {
                _period_reserved_count = value;
                RaisePropertyChanged(() => PeriodReservedCount);
            }
        }

        private Reservation reservation;
        public Reservation RESERVATION
        {
            get { return this.reservation; }
            // RaiseAllPropertiesChanged is used because many properties (IsTentativeRsvn,
            // BenefitId, BenefitName, ActionText, ReserveBtnEnabled) are derived from the loaded
            // reservation.
            set { this.reservation = value; this.RaiseAllPropertiesChanged(); }
        }

        private string _period_reserved_cover { get; set; } = "0";
        public string PeriodReservedCover
        {
            get
            {
                return _period_reserved_cover;
            }
            set
            {
                _period_reserved_cover = value;
                RaisePropertyChanged(() => PeriodReservedCover);
            }
        }

        private string _time_reserved_count { get; set; } = "0";
        public string TimeReservedCount
        {
            get
            {
                return _time_reserved_count;
            }
            set
            {
                _time_reserved_count = value;
                RaisePropertyChanged(() => TimeReservedCount);
            }
        }

        private string _time_reserved_cover { get; set; } = "0";
        public string TimeReservedCover
        {
            get
            {
                return _time_reserved_cover;
            }
            set
            {
                _time_reserved_cover = value;
                RaisePropertyChanged(() => TimeReservedCover);
            }
        }

        private string _time_reserved { get; set; }
        /// <summary>
        /// Private, and set only from the allotment response. Its setter also notifies
        /// TimeReservedCoverDesc, which formats this text.
        /// </summary>
        private string TimeReserved
        {
            get
            {
                return _time_reserved;
            }
            set
            {
                _time_reserved = value;
                RaisePropertyChanged(() => TimeReserved);
                RaisePropertyChanged(() => TimeReservedCoverDesc);
            }
        }

        public string TimeReservedCoverDesc
        {
            get
            {
                // Passes TimeReserved as the single format argument to the "label_time_covers"
                // display text.
                return TextHelper.GetDisplayText("label_time_covers", "", "", new object[] { TimeReserved });
            }
        }

        private bool _is_allotment_info_loading;
        public bool IsAllotmentInfoLoading
        {
            get
            {
                return _is_allotment_info_loading;
            }
            set
            {
                _is_allotment_info_loading = value;
                RaisePropertyChanged(() => IsAllotmentInfoLoading);
            }
        }

        private bool _step_two_enabled;
        public bool StepTwoEnabled
        {
            get
            {
                return _step_two_enabled;
            }
            set
            {
                _step_two_enabled = value;
                RaisePropertyChanged(() => StepTwoEnabled);
                RaisePropertyChanged(() => ReserveBtnEnabled);
            }
        }

        /// <summary>
        /// Null until first read. The getter then loads the setting from config once and caches it.
        /// </summary>
        private bool? _primary_tel_mandatory;
        public bool PrimaryTelMandatory
        {
            get
            {
                if (!_primary_tel_mandatory.HasValue)
                {
                    // Defaults to true when the config has no "is_primary_tel_mandatory" entry.
                    // Otherwise Convert.ToBoolean decides, so a value of "false" gives false.
                    bool is_mandatory = true;
                    IDataPair mandatory_pair = Mvx.Resolve<IConfigManager>().Get("is_primary_tel_mandatory");
                    if (mandatory_pair != null)
                    {
                        is_mandatory = Convert.ToBoolean(mandatory_pair.GetValue());
                    }
                    _primary_tel_mandatory = is_mandatory;
                }
                return _primary_tel_mandatory ?? true;
            }
            set
            {
                _primary_tel_mandatory = value;
                RaisePropertyChanged(() => PrimaryTelMandatory);
            }
        }

        public bool IsValidating
        {
            get
            {
                return _validate_loading;
            }
            set
            {
                _validate_loading = value;
                RaisePropertyChanged(() => IsValidating);
                RaisePropertyChanged(() => ReserveBtnEnabled);
            }
        }

        public bool ReserveBtnEnabled
        {
            get
            {
                // Example: step two enabled, not a tentative reservation awaiting action, and no
                // validation running gives true. If any of these fails, the button is disabled.
                return this.StepTwoEnabled && !this.IsAwaitingActionTentativeRsvn && !this.IsValidating;
            }
        }

        public bool IsGuestInfoLoading
        {
            get
            {
                return _is_guest_info_loading;
            }
            set
            {
                _is_guest_info_loading = value;
                RaisePropertyChanged(() => IsGuestInfoLoading);
                RaisePropertyChanged(() => ReserveBtnEnabled);
            }
        }

        /// <summary>
        /// Backing value for IsValidating. It is set to true when a validation request starts and
        /// to false when it completes.
        /// </summary>
        private bool _validate_loading;
        private bool _is_guest_info_loading;

        private DateTimeOffset? _reservation_date;
        public DateTimeOffset? ReservationDate
        {
            get
            {
                return _reservation_date;
            }
            // Every formatted date string depends on this value, so each one is re-raised together
            // with it.
            set
            {
                _reservation_date = value;
                RaisePropertyChanged(() => ReservationDate);
                RaisePropertyChanged(() => ReservationDateString);
                RaisePropertyChanged(() => ReservationDayString);
                RaisePropertyChanged(() => ReservationMonthString);
                RaisePropertyChanged(() => ReservationYearString);
                RaisePropertyChanged(() => ReservationWeekdayString);
            }
        }

        public string ReservationDayString
        {
            get
            {
                if(!_reservation_date.HasValue)
                {
                    // A missing date shows "--" instead of being formatted.
                    return "--";
                }
                return DateTimeHelper.ToString(this.ReservationDate, "dd");
            }
        }

        public string ReservationMonthString
        {
            get
            {
                if (!_reservation_date.HasValue)
                {
                    return "--";
                }
                return DateTimeHelper.GetMonthDesc(this.ReservationDate.Value);
            }
        }

        public string ReservationDateString
        {
            get
            {
                if(!_reservation_date.HasValue)
                {
                    return "--";
                }
                // The format ends with a space, so the result looks like "05-03 ".
                return DateTimeHelper.ToString(this.ReservationDate, "dd-MM ");
            }
        }

        public string ReservationYearString
        {
            get
            {
                return DateTimeHelper.ToString(this.ReservationDate, "yyyy");
            }
        }

        public string ReservationWeekdayString
        {
            get
            {
                // The weekday is formatted with a fixed en-US culture, so the text key does not
                // depend on the device language. For example, a Tuesday gives
                // "label_weekday_tue_short", and the localized text is wrapped as "(…)". With no
                // date, the result is an empty string.
                CultureInfo us_culture = new CultureInfo("en-US");
                string weekday_str = string.Empty;
                if(this.ReservationDate != null)
                {
                    weekday_str = string.Format("({0})", TextHelper.GetDisplayText("label_weekday_" + this.ReservationDate?.ToString("ddd", us_culture).ToLower() + "_short"));
                }
                return weekday_str;
            }
        }

        private DateTimeOffset? _arrival_time;
        public DateTimeOffset? ArrivalTime
        {
            get
            {
                return _arrival_time;
            }
            set
            {
                // The previous value is captured before it is overwritten, so the reload check
                // below can compare the two.
                DateTimeOffset? old_value = this.ArrivalTime;
                _arrival_time = value;
                RaisePropertyChanged(() => ArrivalTime);
                RaisePropertyChanged(() => ArrivalTimeHr);
                RaisePropertyChanged(() => ArrivalTimeMin);
                RaisePropertyChanged(() => HasTimeSet);
                // Allotment data is reloaded only for a non-null new time whose Unix seconds
                // differ from the old value, or when there was no old value. Clearing the time or
                // assigning the same instant again does not send a request.
                if (_arrival_time != null)
                {
                    if (old_value == null || DateTimeHelper.GetUnixSeconds((old_value ?? this._arrival_time).Value) != DateTimeHelper.GetUnixSeconds(_arrival_time.Value))
                    {
                        this.GetAllotmentInfo();
                    }
                }
            }
        }

        public bool HasTimeSet
        {
            get
            {
                // Derived from the backing field; the ArrivalTime setter raises it.
                return _arrival_time != null;
            }
        }

        public string ArrivalTimeHr
        {
            get
            {
                if(_arrival_time == null)
                {
                    return "--";
                }
                // "hh" is a 12-hour hour and "mmtt" is minutes followed by the AM/PM designator.
                // For example, 19:05 shows as "07" and "05PM".
                return DateTimeHelper.ToString(this.ArrivalTime, "hh");
            }
        }

        public string ArrivalTimeMin
        {
            get
            {
                return DateTimeHelper.ToString(this.ArrivalTime, "mmtt");
            }
        }

        private string _firstname { get; set; } = string.Empty;
        private string _lastname { get; set; } = string.Empty;
        private string _email { get; set; } = string.Empty;
        
        private bool _no_phone_number = false;
        public bool NoPhoneNumber
        {
            get
            {
                return _no_phone_number;
            }
            // Turning this on clears ContactTel through its setter. If a number was present,
            // OnContactNumberChanged fires with an empty number unless FreezePhoneChangeEvent is
            // set.
            set
            {
                _no_phone_number = value;
                RaisePropertyChanged(() => NoPhoneNumber);
                RaisePropertyChanged(() => CanInputPhoneNumber);
                if(value)
                {
                    this.ContactTel = string.Empty;
                }
            }
        }

        public bool CanInputPhoneNumber
        {
            get
            {
                return !NoPhoneNumber;
            }
        }

        /// <summary>
        /// Copied into AreaCode of the temporary reservation built for the tentative flows.
        /// </summary>
        public string _init_area_code = string.Empty;
        public string _init_tel = string.Empty;

        /// <summary>
        /// View hook invoked after an existing reservation loads, so the view can copy the loaded
        /// values into its controls.
        /// </summary>
        public System.Action UpdateValues;
        /// <summary>
        /// View hook invoked after every successful guest lookup, whether or not any fields were
        /// filled.
        /// </summary>
        public Action ScrollToGuestInfo;

        /// <summary>
        /// A new form starts with two guests.
        /// </summary>
        private int _guest_count { get; set; } = 2;

        private int _child_count { get; set; }

        private string _additional_request = string.Empty;
        private string _contact_tel = string.Empty;

        /// <summary>
        /// Ensures the permission-denied dialog appears at most once. The flag is cleared after the
        /// first denial.
        /// </summary>
        private bool CheckPermission = true;

        /// <summary>
        /// GuestCount and ChildCount raise no property change notifications; these callbacks are
        /// the only notification their setters send.
        /// </summary>
        public Action<int> GuestCountUpdateListener;
        public Action<int> ChildCountUpdateListener;

        /// <summary>
        /// The guest record last applied from a phone lookup. The lookup compares the form fields
        /// against it to decide whether the user has typed over them.
        /// </summary>
        private NormalGuest guest;
        public string Firstname
        {
            get
            {
                return _firstname;
            }
            set
            {
                _firstname = value;
                RaisePropertyChanged(() => Firstname);
            }
        }
        public string Lastname
        {
            get
            {
                return _lastname;
            }
            set
            {
                _lastname = value;
                RaisePropertyChanged(() => Lastname);
            }
        }
        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                _email = value;
                RaisePropertyChanged(() => Email);

            }
        }

        /// <summary>
        /// Set, to true, only when an allotment request starts.
        /// </summary>
        private bool _can_see_stat_window;
        public bool CanSeeStatWindow
        {
            get
            {
                return _can_see_stat_window;
            }
            private set
            {
                _can_see_stat_window = value;
                RaisePropertyChanged(() => CanSeeStatWindow);
            }
        }

        /// <summary>
        /// Raised by SetContactTel. InitFromBundle subscribes the debounced guest lookup to it.
        /// </summary>
        public EventHandler<ContactNumberChangedEvt> OnContactNumberChanged;
        public EventHandler<AllotmentDataUpdatedEvt> OnAllotmentDataUpdated;

        public bool IsTentativeRsvn
        {
            get
            {
                // False while no reservation is loaded, which includes every new reservation.
                return this.reservation != null && this.reservation.ReservationType == ReservationTypes.TENTATIVE_RESERVATION;
            }
        }

        public bool HasBenefit
        {
            get
            {
                return this.BenefitId > 0;
            }
        }

        public int BenefitId
        {
            get
            {
                // Non-positive ids are normalized to 0, so HasBenefit is false for them.
                if(this.reservation == null || this.reservation.BenefitId <= 0)
                {
                    return 0;
                }
                return this.reservation.BenefitId;
            }
        }

        public string BenefitName
        {
            get
            {
                if(this.reservation == null || string.IsNullOrEmpty(this.reservation.BenefitName))
                {
                    return string.Empty;
                }
                return this.reservation.BenefitName;
            }
        }

        public System.Action ShowLoading;
        public System.Action HideLoading;

        public bool IsAwaitingActionTentativeRsvn
        {
            get
            {
                // Requires both the tentative reservation type and a TENTATIVE status. This value
                // picks the button text, disables ReserveBtnEnabled and sends validation success
                // down the tentative options path.
                return this.IsTentativeRsvn && ReservationHelper.GetReservationStatus(this.reservation.Status) == ReservationStatus.TENTATIVE;
            }
        }

        public string ActionText
        {
            get
            {
                return TextHelper.GetDisplayText(this.IsAwaitingActionTentativeRsvn ? "action_approve_reject_tentative_rsvn" : "action_reserve");
            }
        }

        /// <summary>
        /// View hook that receives the temporary reservation and its options view model when
        /// validation succeeds for a reservation awaiting a tentative decision.
        /// </summary>
        public Action<Reservation, ReservationTentativeActionsVModel> ShowTentativeOptions;
        public Action<Reservation, ReservationTentativeRejectVModel> ShowTentativeRejectOptions;

        public MakeReservationVModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }

        public lanlaVo.cs.services.person.SalutationSelector SalutationSelector;
        public RsvnChannelSelector RsvnChannelSelector;

        public override string GetName()
        {
            return "reservation_create";
        }

        /// <summary>
        /// Creates both selectors and preselects their first entry, which requires both lists to be
        /// non-empty. It also resolves the ErrorHandler that the validation and save callbacks use.
        /// Salutation, RsvnChannelText and the allotment onStart callback all depend on state
        /// created here.
        /// </summary>
        public void Init(string table_id, string table_name)
        {
            CoverGroupsInfo = new List<CoverGroupDataHolder>();
            SalutationSelector = new SalutationSelector(_navigationService);
            SalutationSelector.SelectedSalutation = SalutationSelector.Salutations[0];
            RsvnChannelSelector = new RsvnChannelSelector(_navigationService); 
            RsvnChannelSelector.SelectedChannel = RsvnChannelSelector.Channels[0];

            this.ErrorHandler = Mvx.Resolve<AbstractErrorHandler>();
        }

        /// <summary>
        /// The pending debounce timer for the phone lookup. It is null when no lookup is scheduled.
        /// </summary>
        public OPTimer timer;

        protected override void InitFromBundle(IMvxBundle data)
        {
            base.InitFromBundle(data);

            bool did_init = true;
            
            // The subscription must exist before the SetContactTel calls below, because those
            // calls pass true so that the starting number also triggers a lookup.
            this.OnContactNumberChanged += delegate(object sender, ContactNumberChangedEvt evt)
            {
                // Cancelling and dropping the previous timer restarts the 800 ms wait on every
                // change.
                if(timer != null)
                {
                    timer.Cancel();
                    timer = null;
                }
                // One-shot timer: due time TEXT_UPDATE_TIMER_MS with period 0.
                timer = new OPTimer(delegate (object state)
                {
                    // The callback proceeds only if the timer field is still set, then clears it
                    // so the next change starts fresh.
                    if (timer != null)
                    {
                        timer.Cancel();
                        timer = null;

                        // The lookup uses the configured default area code, not the init_area_code
                        // bundle value.
                        string area_code = Convert.ToString(Mvx.Resolve<IConfigManager>().Get("default_area_code").GetValue());

                        GuestHelper.RetrieveGuest(this, area_code, evt.Tel, false, delegate ()
                        {
                            // The start callback marks guest info as loading, which also re-raises
                            // ReserveBtnEnabled.
                            this.IsGuestInfoLoading = true;
                        }, delegate (JObject json, string str) {

                            NormalGuest fetched_guest = null;
                            // A response without "client_info" leaves fetched_guest null, so no
                            // form fields change.
                            if(json["client_info"] != null)
                            {
                                fetched_guest = NormalGuest.makeModel(json["client_info"] as JObject);
                            }

                            // The form counts as blank when no guest has been applied and last
                            // name, first name and email are all empty. It also counts as blank
                            // when a guest was applied and each of that guest's non-empty first
                            // name, last name and email still equals the form value. For example,
                            // if the user edited the first name after a guest was applied, the
                            // result is false and the typed data stays.
                            bool blank_info = false;
                            if (this.guest == null && string.IsNullOrEmpty(this.Lastname) && string.IsNullOrEmpty(this.Firstname) && string.IsNullOrEmpty(this.Email) ||
                                this.guest != null && (string.IsNullOrEmpty(guest.Firstname) || guest.Firstname.Equals(this.Firstname)) && 
                                (string.IsNullOrEmpty(guest.LastName) || guest.LastName.Equals(this.Lastname)) && 
                                (string.IsNullOrEmpty(guest.Email) || guest.Email.Equals(this.Email))
                                )
                            {
                                blank_info = true;
                            }

                            // Null or empty telephone numbers become an empty string, so the
                            // Equals comparison below cannot see a null receiver.
                            string fetched_guest_tel = string.Empty;
                            if(fetched_guest != null && !string.IsNullOrEmpty(fetched_guest.Tel))
                            {
                                fetched_guest_tel = fetched_guest.Tel;
                            }

                            
                            if(blank_info && fetched_guest != null)
                            {
                                // Fields are overwritten only for a different guest. A lookup that
                                // returns the same telephone number as the applied guest leaves
                                // the form as it is.
                                if(this.guest == null || !fetched_guest_tel.Equals(this.guest.Tel))
                                {
                                    this.guest = fetched_guest;
                                    // The salutation is resolved from the fetched guest's
                                    // SalutationId and pushed into the selector before the name
                                    // fields are set.
                                    var sal = Mvx.Resolve<ISalutationService>().GetSalutationById(guest.SalutationId);
                                    this.SalutationSelector.SelectedSalutation = sal;
                                    this.Firstname = guest.Firstname;
                                    this.Lastname = guest.LastName;
                                    this.Email = guest.Email;
                                }
                            }

                            ScrollToGuestInfo?.Invoke();
                        }, delegate(HttpResponseMessage msg)
                        {
                            // The error callback clears the loading flag.
                            this.IsGuestInfoLoading = false;
                        });

                    }
                }, null, TEXT_UPDATE_TIMER_MS, 0);
            };

            // The three branches are exclusive, in this order of precedence: an existing
            // reservation id, then an explicit telephone number, then the last call number.
            if(data.Data.ContainsKey("init_rsvn"))
            {
                // int.Parse throws on a non-numeric id. Load completes asynchronously, so the
                // reservation is not yet available when the code below runs.
                this.ReservationId = int.Parse(data.Data["init_rsvn"]);
                this.Load((int) this.ReservationId);
                this.IsNewReservation = false;
            } else if(data.Data.ContainsKey("init_tel"))
            {
                // The area code is read from the bundle, but only the telephone number is applied.
                var area_code = Convert.ToString(data.Data["init_area_code"]);
                var tel = Convert.ToString(data.Data["init_tel"]);

                this.SetContactTel(tel, did_init);
            } else
            {
                // When neither argument is present, the number of the last recorded call, if any,
                // is used as the contact number.
                AbstractCallStateEvtHandler call_handler = Mvx.Resolve<AbstractCallStateEvtHandler>();
                string last_number = call_handler.LastCallNumber;
                if (!string.IsNullOrEmpty(last_number))
                {
                    this.SetContactTel(last_number, did_init);
                }
            }

            // When the table id is present, the table name key must also be present, because the
            // dictionary indexer throws on a missing key.
            if(data.Data.ContainsKey("init_table_id"))
            {
                this.InitTableId = data.Data[Arguments.ARG_INTI_TABLE_ID];
                Table t = new Table() { Id = data.Data[Arguments.ARG_INTI_TABLE_ID], Name = data.Data[Arguments.ARG_INTI_TABLE_NAME] };
                this.SelectedTable = t;
            }

            if(IsNewReservation)
            {
                // For new reservations, init_rsvn_date is reduced to its local midnight in the
                // app's configured offset. Without it, the current moment from OPTDateTime.Now is
                // used, time of day included.
                if (data.Data.ContainsKey("init_rsvn_date"))
                {
                    DateTime rsvn_date = DateTime.Parse(data.Data["init_rsvn_date"]);
                    ReservationDate = new DateTimeOffset(rsvn_date.Year, rsvn_date.Month, rsvn_date.Day, 0, 0, 0, OPTDateTime.LocalTimeSpan);
                }
                else
                {
                    ReservationDate = OPTDateTime.Now;
                }
            }

            DateTimeOffset now = OPTDateTime.Now;

            // Existing reservations skip the block above and load asynchronously, so they fall
            // back here to today's midnight.
            if (ReservationDate == null)
            {
                ReservationDate = new DateTimeOffset(now.Year, now.Month, now.Day, 0, 0, 0, OPTDateTime.LocalTimeSpan);
            }

            // Only the hour, minute and second of the init_rsvn_time timestamp are kept; they are
            // combined with ReservationDate's day. For example, a timestamp that converts to
            // 19:30:00 gives ReservationDate's day at 19:30:00 in the local offset.
            if (data.Data.ContainsKey("init_rsvn_time"))
            {
                var arrival_ts = data.Data[Arguments.ARG_INIT_RSVN_TIME];
                DateTimeOffset arrival_time = DateTimeHelper.UnixTimeStampToLocalDateTime(long.Parse(arrival_ts));
                DateTimeOffset rsvn_date = new DateTimeOffset(
                    this.ReservationDate != null ? ((DateTimeOffset)this.ReservationDate).Year : now.Year,
                    this.ReservationDate != null ? ((DateTimeOffset)this.ReservationDate).Month : now.Month,
                    this.ReservationDate != null ? ((DateTimeOffset)this.ReservationDate).Day : now.Day,
                    arrival_time.Hour, arrival_time.Minute, arrival_time.Second, OPTDateTime.LocalTimeSpan);
                // Assigning the arrival time starts an allotment request through the ArrivalTime
                // setter.
                this.ArrivalTime = rsvn_date;
            }
        }
        
        public int Salutation
        {
            get
            {
                // Requires Init to have created SalutationSelector; otherwise this read throws.
                return this.SalutationSelector.SelectedSalutationId;
            }
        }

        /// <summary>
        /// Salutation and SalutaionText have no setters, so the view calls this after changing
        /// SalutationSelector's selection.
        /// </summary>
        public void NotifySalutationUpdated()
        {
            RaisePropertyChanged(() => Salutation);
            RaisePropertyChanged(() => SalutaionText);
        }

        public string SalutaionText
        {
            get
            {
                string str = "--";
                if(this.SalutationSelector.SelectedSalutation != null)
                {
                    str = SalutationSelector.SelectedSalutation.NAME;
                }
                return str;
            }
        }

        /// <summary>
        /// Does the same job as NotifySalutationUpdated for the reservation channel selection.
        /// </summary>
        public void NotifyRsvnChannelUpdated()
        {
            RaisePropertyChanged(() => RsvnChannelId);
            RaisePropertyChanged(() => RsvnChannelText);
        }

        public int RsvnChannelId
        {
            get
            {
                // 0 when no selector exists.
                return this.RsvnChannelSelector?.SelectedChannel.id ?? 0;
            }
        }

        public string RsvnChannelText
        {
            get
            {
                // "--" when there is no selector or no selected channel.
                return this.RsvnChannelSelector?.SelectedChannel?.name ?? "--";
            }
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();
            
            IAuthService auth_service = Mvx.Resolve<IAuthService>();
            // RSVN_EDIT is checked each time the view appears until the first denial. After that,
            // the dialog is not shown again.
            if (CheckPermission && !auth_service.HasAuth(AuthOpName.RSVN_EDIT))
            {
                Mvx.Resolve<AbstractCommonActions>().ShowRequestDenialDialog();
                CheckPermission = false;
            }
        }

        public int GuestCount
        {
            get
            {
                return _guest_count;
            }
            set
            {
                // The setter pushes the new value to GuestCountUpdateListener and raises no
                // property change notification.
                _guest_count = value;
                GuestCountUpdateListener?.Invoke(_guest_count);
            }
        }

        public int ChildCount
        {
            get
            {
                return _child_count;
            }
            set
            {
                _child_count = value;
                ChildCountUpdateListener?.Invoke(_child_count);
            }
        }

        /// <summary>
        /// Public backing field; writing it directly skips the SelectedTableName notification.
        /// </summary>
        public Table _selected_table;
        public Table SelectedTable
        {
            get
            {
                return _selected_table;
            }
            set
            {
                // Only SelectedTableName is notified. SelectedTableId is not.
                _selected_table = value;
                RaisePropertyChanged(() => SelectedTableName);
            }
        }

        public string SelectedTableName
        {
            get
            {
                if(this.SelectedTable == null)
                {
                    return "--";
                }
                return this.SelectedTable.Name;
            }
        }

        public string SelectedTableId
        {
            get
            {
                if (this.SelectedTable == null)
                {
                    return string.Empty;
                }
                return this.SelectedTable.Id;
            }
        }

        public Table Table { get; set; }
        /// <summary>
        /// Mirrors SelectedTableName, while TableId reads the separate Table property.
        /// </summary>
        public string TableName
        {
            get
            {
                return SelectedTableName;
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

        public string AdditionalRequest
        {
            get
            {
                return _additional_request;
            }
            set
            {
                _additional_request = value;
                RaisePropertyChanged(() => AdditionalRequest);
            }
        }

        public string ContactTel
        {
            get
            {
                return _contact_tel;
            }
            set
            {
                // Routed through SetContactTel, so a changed value raises OnContactNumberChanged
                // unless FreezePhoneChangeEvent is set.
                this.SetContactTel(value, !this.FreezePhoneChangeEvent);
            }
        }

        public void SetContactTel(string tel, bool trigger_event = true)
        {
            string old_tel = this._contact_tel;
            // Assigning the current value does nothing: no notification and no event. For example,
            // setting the same number twice fires the event once. string.Equals also treats two
            // nulls as equal.
            if (!string.Equals(old_tel, tel))
            {
                _contact_tel = tel;
                RaisePropertyChanged(() => ContactTel);
                // The event requires both the trigger flag and at least one subscriber.
                if (trigger_event && OnContactNumberChanged != null)
                {
                    OnContactNumberChanged(this, new ContactNumberChangedEvt(this, tel));
                }
            }
        }

        public override void Start()
        {
            base.Start();
        }
        
        /// <summary>
        /// Fetches the reservation by id. On success it stores the model (raising every property),
        /// takes the server's id and guest count, and then calls UpdateValues. Other fields such as
        /// names, telephone and date are not copied into view-model state here.
        /// </summary>
        private void Load(int rsvn_id)
        {
            ReservationHelper.Get(this, rsvn_id, new ResponseActionables
            {
                onStart = delegate (IMvxViewModel view_model, HttpClient client)
                {
                    
                },
                onComplete = delegate (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg)
                {

                },
                onSuccess = delegate (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json, string str)
                {
                    Reservation rsvn = Reservation.makeReservationModel(json);

                    this.RESERVATION = rsvn;
                    this.ReservationId = rsvn.ReservationId;
                    this.GuestCount = rsvn.GuestCount;
                    this.UpdateValues?.Invoke();
                }
            });
        }

        /// <summary>
        /// Builds the form payload from current property values. Each call returns a new
        /// dictionary, so callers may change it freely.
        /// </summary>
        public Dictionary<string, object> GetVars()
        {
            int guests = GuestCount;
            int children = ChildCount;
            Dictionary<string, object> args = new Dictionary<string, object>();
            string time_param = string.Empty;
            string date_param = "";
            
            args.Add("reservation_id", this.ReservationId);

            // With an arrival time, both selected-date and selected-time come from it. Without
            // one, only selected-date is sent, set to today.
            if (ArrivalTime != null)
            {
                date_param = DateTimeHelper.ToString(ArrivalTime, DateTimeHelper.DEFAULT_DB_DATE_FORMAT);
                time_param = DateTimeHelper.ToString(ArrivalTime, DateTimeHelper.DEFAULT_TIME_24_FORMAT);
                args.Add("selected-date", date_param);
                args.Add("selected-time", time_param);
            }
            else
            {
                date_param = DateTimeHelper.ToString(OPTDateTime.Now, DateTimeHelper.DEFAULT_DB_DATE_FORMAT);
                args.Add("selected-date", date_param);
            }

            args.Add("salutation", Salutation);
            args.Add("firstname", Firstname ?? "");
            args.Add("lastname", Lastname ?? "");
            args.Add("contact_tel", ContactTel ?? "");
            args.Add("email", Email ?? "");

            args.Add("disable_tel", NoPhoneNumber ? "1" : "0");
            
            // Negative counts are clamped to 0. For example, a ChildCount of -1 is sent as 0.
            if (guests <= 0)
            {
                guests = 0;
            }
            if (children <= 0)
            {
                children = 0;
            }
            args.Add("guest_count", guests);
            args.Add("child_count", children);

            // Sends the string "3" for a tentative reservation and "1" otherwise.
            args.Add("reservation_type", Convert.ToString(this.IsTentativeRsvn ? 3 : 1));

            args.Add("additional_request", AdditionalRequest ?? "");

            // Fixed values sent with every payload.
            args.Add("pp", 1);
            args.Add("manual", 0);

            args.Add("party_name", PartyName ?? "");

            return args;
        }

        /// <summary>
        /// Validates a fresh GetVars snapshot. GetLocalizedVars is not consulted here.
        /// </summary>
        public void DoValidation(ResponseActionables response_handler)
        {
            var guests = GuestCount;
            var children = ChildCount;
            var args = GetVars();
            this.ValidateData(args, response_handler);
        }

        public AbstractErrorHandler ErrorHandler { get; private set; }

        /// <summary>
        /// Wraps the caller's handler: each wrapper callback does this view model's work and then
        /// forwards to the handler when one is given. The handler is passed to the
        /// ResponseActionables constructor as well as called directly.
        /// </summary>
        public void ValidateData(Dictionary<string, object> vars, AbstractResponseActionables handler, bool auto_retry = true)
        {
            var actionhandler = new ResponseActionables(handler)
            {
                onComplete = delegate (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg)
                {
                    if (handler != null)
                        handler.onComplete.Invoke(view_model, client, msg);

                    // IsValidating is cleared after the caller's onComplete runs. After an
                    // auto-retry, this runs once per request.
                    IsValidating = false;
                },
                onError = delegate (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json, string str)
                {

                    var auto_handled = false;

                    // Auto-retry applies only when the lastname entry is the only key in the error
                    // object, that entry has a count of 1 and an "empty" error, and the form now
                    // has a last name. The retry passes auto_retry false, so at most one retry
                    // happens.
                    if (auto_retry && json.Count == 1 && json["lastname"] != null && !string.IsNullOrEmpty(this.Lastname))
                    {
                        var obj = json["lastname"] as JObject;
                        auto_handled = (int) obj["count"] == 1 && obj["errors"]["empty"] != null;
                        if(auto_handled)
                        {
                            // The caller's vars dictionary is changed in place with the current
                            // name, salutation, telephone, email and disable_tel values before it
                            // is sent again.
                            vars["lastname"] = Lastname;
                            vars["firstname"] = Firstname;
                            vars["salutation"] = Salutation;
                            vars["contact_tel"] = this.ContactTel;
                            vars["email"] = this.Email;
                            vars["disable_tel"] = this.NoPhoneNumber ? "1" : "0";
                            ValidateData(vars, handler, false);
                        }
                    }

                    // When the error was not auto-handled, errors are parsed into ErrorHandler and
                    // shown before the caller's onError. When a retry was sent, the caller's
                    // onError is not called for the first response.
                    if(!auto_handled)
                    {
                        Mvx.Resolve<IErrorCreator>().ProcessErrors(this.ErrorHandler, json);
                        this.ErrorHandler.showErrors();

                        if (handler != null)
                            handler.onError.Invoke(view_model, client, msg, json, str);
                    }
                },
                onStart = (view_model, client) =>
                {
                    // Starting a validation marks IsValidating and clears errors left from a
                    // previous attempt before forwarding onStart.
                    IsValidating = true;
                    this.ErrorHandler.clearErrors();
                    if (handler != null)
                        handler.onStart.Invoke(view_model, client);
                },
                onSuccess = (IMvxViewModel vm, HttpClient client, HttpResponseMessage msg, JObject json, string str) =>
                {
                    // For a reservation awaiting a tentative decision, a successful validation
                    // opens the tentative options with a temporary reservation built from the
                    // form, and the caller's onSuccess is not called. The ArrivalTime cast
                    // requires a non-null arrival time.
                    if(this.IsAwaitingActionTentativeRsvn)
                    {
                        // The constructor gets the loaded reservation's id, or 0; the
                        // ReservationId initializer then sets it from this view model's
                        // ReservationId.
                        int tmp_rsvn_id = this.reservation?.ReservationId ?? 0;
                        Reservation tmp_rsvn = new Reservation(tmp_rsvn_id)
                        {
                            ReservationId = this.ReservationId,
                            ReservationTime = (DateTimeOffset) this.ArrivalTime,
                            TableIds = new List<string>()
                        };
                        if(this.SelectedTable != null)
                        {
                            tmp_rsvn.TableIds.Add(this.SelectedTable.Id);
                        }
                        tmp_rsvn.GuestCount = GuestCount;
                        tmp_rsvn.ChildCount = ChildCount;
                        tmp_rsvn.AdditionalRequest = AdditionalRequest;
                        tmp_rsvn.AreaCode = this._init_area_code;
                        tmp_rsvn.ContactNumber = this.ContactTel;
                        tmp_rsvn.Salutation = this.Salutation;
                        tmp_rsvn.Firstname = this.Firstname;
                        tmp_rsvn.Lastname = this.Lastname;
                        tmp_rsvn.Email = this.Email;
                        tmp_rsvn.PartyName = this.PartyName;

                        ReservationTentativeActionsVModel confirmation_vm = new ReservationTentativeActionsVModel(this._navigationService, tmp_rsvn);
                        // When the tentative action succeeds, the returned reservation is parsed,
                        // this screen closes, and the reservation view opens with the new id and
                        // "dependent" set to "false".
                        confirmation_vm.SuccessEvt += delegate (object sender, JObject j)
                        {
                            Reservation rsvn = Reservation.makeReservationModel(j);
                            var args = Mvx.Resolve<IMvxBundle>();
                            args.Data["init_rsvn"] = Convert.ToString(rsvn.ReservationId);
                            args.Data["dependent"] = "false";
                            this.Close(vm);
                            NavigationHelper.ShowViewModel(typeof(ReservationViewVModel), args, null);
                        };

                        ShowTentativeOptions?.Invoke(tmp_rsvn, confirmation_vm);
                        return;
                    }

                    if (handler != null)
                        handler.onSuccess.Invoke(vm, client, msg, json, str);
                }
            };
            ReservationHelper.Validate(this, vars, actionhandler);
        }

        /// <summary>
        /// Same wrapping pattern as ValidateData, but without the IsValidating flag, auto-retry or
        /// tentative branch.
        /// </summary>
        public void SaveReservation(Dictionary<string, object> vars, AbstractResponseActionables handler)
        {
            var actionhandler = new ResponseActionables(handler)
            {
                onComplete = delegate (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg)
                {
                    if (handler != null)
                        handler.onComplete.Invoke(view_model, client, msg);
                },
                onError = delegate (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json, string str)
                {
                    Mvx.Resolve<IErrorCreator>().ProcessErrors(this.ErrorHandler, json);
                    this.ErrorHandler.showErrors();

                    if (handler != null)
                        handler.onError.Invoke(view_model, client, msg, json, str);
                },
                onStart = (view_model, client) =>
                {
                    this.ErrorHandler.clearErrors();
                    if (handler != null)
                        handler.onStart.Invoke(view_model, client);
                },
                onSuccess = (IMvxViewModel vm, HttpClient client, HttpResponseMessage msg, JObject json, string str) =>
                {
                    // When the response contains a reservation, the reservation view opens with
                    // that reservation's raw JSON under "rsvn_data" before the caller's onSuccess
                    // runs.
                    if (json["reservation"] != null)
                    {
                        var obj = json["reservation"] as JObject;
                        var args = Mvx.Resolve<IMvxBundle>();
                        args.Data["rsvn_data"] = obj.ToString();
                        ShowViewModel<ReservationViewVModel>(args);
                    }

                    if (handler != null)
                        handler.onSuccess.Invoke(vm, client, msg, json, str);
                }
            };
            ReservationHelper.Save(this, vars, actionhandler);
        }

        /// <summary>
        /// Unknown keys are ignored. Both properties are raised because they share the same item
        /// objects.
        /// </summary>
        public void SetPrefCheckedStatus(string key, bool is_checked)
        {
            if (PreferenceMap.ContainsKey(key))
            {
                PreferenceMap[key].Checked = is_checked;
                RaisePropertyChanged(() => PreferenceList);
                RaisePropertyChanged(() => PreferenceMap);
            }
        }

        /// <summary>
        /// Requests allotment status for the current arrival time and guest count. It does nothing
        /// while ArrivalTime is null.
        /// </summary>
        private void GetAllotmentInfo()
        {
            if (ArrivalTime != null)
            {
                ResponseActionables handler = new ResponseActionables()
                {
                    onComplete = delegate (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg)
                    {
                        // Clears the loading flag on completion, whether the request succeeded or
                        // failed.
                        IsAllotmentInfoLoading = false;
                    },
                    onError = delegate (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json, string str)
                    {
                    },
                    onStart = delegate (IMvxViewModel view_model, HttpClient client)
                    {
                        // Each request starts by clearing CoverGroupsInfo, so the list holds only
                        // groups from the latest response. The error callback is empty, so after a
                        // failure the counter strings keep their previous values.
                        this.CanSeeStatWindow = true;
                        IsAllotmentInfoLoading = true;
                        CoverGroupsInfo.Clear();
                    },
                    onSuccess = delegate (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json, string str)
                    {
                        JObject json_rinfo = json["reservation_info"] as JObject;

                        // reservation_ts is multiplied by 1000 before conversion; a missing value
                        // becomes 0.
                        DateTimeOffset dt = DateTimeHelper.UnixTimeStampToLocalDateTime(JsonHelper.getLong(json_rinfo, "reservation_ts", 0L) * 1000L);
                        string time_text = DateTimeHelper.ToString(dt, DateTimeHelper.DEFAULT_TIME_12_FORMAT);
                        string pname = JsonHelper.getString(json_rinfo, "period_name", string.Empty);

                        // The same 12-hour time text feeds both TimeReserved and
                        // AllotmentTimeName.
                        this.TimeReserved = time_text;
                        this.AllotmentPeriodName = pname;
                        this.AllotmentTimeName = time_text;

                        JObject tmp = null;
                        if(json["allotments"] != null)
                        {
                            tmp = json["allotments"] as JObject;

                            // Only the allotment stored under key "1" is read. Without it, the
                            // counters keep their earlier values and no cover groups are added.
                            if(tmp != null && tmp["1"] != null)
                            {
                                JObject jobj_at_ar = tmp["1"] as JObject;
                                this.PeriodReservedCount = Convert.ToString(JsonHelper.getInt(jobj_at_ar, "period_reserved_count", 0));
                                this.PeriodReservedCover = Convert.ToString(JsonHelper.getInt(jobj_at_ar, "period_reserved_cover", 0));

                                this.TimeReservedCount = Convert.ToString(JsonHelper.getInt(jobj_at_ar, "reserved_count", 0));
                                this.TimeReservedCover = Convert.ToString(JsonHelper.getInt(jobj_at_ar, "reserved_cover", 0));

                                if(jobj_at_ar["cover_info"] != null)
                                {
                                    JObject jobj_cover_info = JsonHelper.getJSONObject(jobj_at_ar, "cover_info");
                                    JArray jary_field_info = JsonHelper.getJSONArray(jobj_cover_info, "field_info");
                                    JObject jobj_data_period = JsonHelper.getJSONObject(jobj_cover_info, "period_data");
                                    JObject jobj_data_attime = JsonHelper.getJSONObject(jobj_cover_info, "at_time_data");

                                    // Each field_info entry becomes one cover group. Its guest
                                    // counts are looked up in period_data and at_time_data using
                                    // the group id as a string key.
                                    foreach(JObject jobj_field in jary_field_info)
                                    {
                                        int id = JsonHelper.getInt(jobj_field, "id");
                                        int lb = JsonHelper.getInt(jobj_field, "lower_bound");
                                        int? ub = JsonHelper.getInt(jobj_field, "upper_bound");
                                        // An upper bound below 1 is stored as null. For example, 0
                                        // becomes null and 6 stays 6.
                                        ub = ub < 1 ? null : ub;

                                        string nm = JsonHelper.getString(jobj_field, "name");

                                        int guests_period = JsonHelper.getInt(jobj_data_period, Convert.ToString(id));
                                        int guests_attime = JsonHelper.getInt(jobj_data_attime, Convert.ToString(id));

                                        CoverGroupDataHolder data = new CoverGroupDataHolder()
                                        {
                                            Id = id,
                                            LowerBound = lb,
                                            UpperBound = ub,
                                            Name = nm,
                                            PeriodGuestCount = guests_period,
                                            AtTimeGuestCount = guests_attime
                                        };

                                        this.CoverGroupsInfo.Add(data);
                                    }
                                }
                            }
                        }
                        // Raised after every successful response, including responses that contain
                        // no allotments.
                        OnAllotmentDataUpdated?.Invoke(this, new AllotmentDataUpdatedEvt(this));
                    }
                };

                // The request uses the arrival time and GuestCount with 0 as the next argument.
                AllotmentHelper.GetAllotmentStatusAtTime(this, (DateTimeOffset) ArrivalTime, GuestCount, 0, handler);
            }
        }

        /// <summary>
        /// Opens the table list for the current guest count, arrival time and reservation id.
        /// </summary>
        public void DisplayTableSelection()
        {
            IFactoryMakeRsvnAssignTables table_service = Mvx.Resolve<IFactoryMakeRsvnAssignTables>();
            MakeReservationTableListVModel list_vm = new MakeReservationTableListVModel(this._navigationService, this.GuestCount, this.ArrivalTime, this.ReservationId);
            list_vm.TableSelectedEvts += delegate (object sender, TableStatusItemSelectedEvt evt)
            {
                // When the event comes from a wrapper service, the wrapper is asked to close
                // before the chosen table is stored.
                if(sender is IFactoryVMWrapperService)
                {
                    ((IFactoryVMWrapperService)sender).RequestClose();
                }
                SelectedTable = evt.Table;
            };
            table_service.ShowViewModel(list_vm);
        }
        
        /// <summary>
        /// Copies the form into a new Reservation for the tentative dialogs. The ArrivalTime cast
        /// requires a non-null arrival time, and at most one table id is added.
        /// </summary>
        private Reservation GetTmpRsvn()
        {
            int tmp_rsvn_id = this.reservation?.ReservationId ?? 0;
            Reservation tmp_rsvn = new Reservation(tmp_rsvn_id)
            {
                ReservationId = this.ReservationId,
                ReservationTime = (DateTimeOffset)this.ArrivalTime,
                TableIds = new List<string>()
            };
            if (this.SelectedTable != null)
            {
                tmp_rsvn.TableIds.Add(this.SelectedTable.Id);
            }
            tmp_rsvn.GuestCount = GuestCount;
            tmp_rsvn.ChildCount = ChildCount;
            tmp_rsvn.AdditionalRequest = AdditionalRequest;
            tmp_rsvn.AreaCode = this._init_area_code;
            tmp_rsvn.ContactNumber = this.ContactTel;
            tmp_rsvn.Salutation = this.Salutation;
            tmp_rsvn.Firstname = this.Firstname;
            tmp_rsvn.Lastname = this.Lastname;
            tmp_rsvn.Email = this.Email;
            tmp_rsvn.PartyName = this.PartyName;
            return tmp_rsvn;
        }

        private void RequestApproveAction()
        {
            // Uses the view-supplied GetLocalizedVars payload when that delegate is set, otherwise
            // GetVars. Dictionary.Add throws if the supplied payload already contains either
            // tentative key.
            var vars = this.GetLocalizedVars?.Invoke() ?? GetVars();
            vars.Add("tentative_note", "");
            vars.Add("tentative_response", "1");

            // Calls ReservationHelper.Save directly, not through SaveReservation, so ErrorHandler
            // is not cleared first and no reservation view is opened on success.
            var save_handler = new ResponseActionables
            {
                onComplete = delegate (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg)
                {
                    this.HideLoading?.Invoke();
                },
                onError = delegate (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json, string str)
                {
                    Mvx.Resolve<IErrorCreator>().ProcessErrors(this.ErrorHandler, json);
                    this.ErrorHandler.showErrors();
                },
                onStart = (view_model, client) =>
                {
                    this.ShowLoading?.Invoke();
                },
                onSuccess = (IMvxViewModel vm, HttpClient client, HttpResponseMessage msg, JObject json, string str) =>
                {
                    IMessageDisplay diag = Mvx.Resolve<IMessageDisplay>();
                    string title = TextHelper.GetDisplayText("title_tentative_approve_result");
                    string desc = TextHelper.GetDisplayText("desc_tentative_approve_result");

                    string action = "close";
                    // The success dialog has one close action. Choosing it closes the dialog and
                    // then this view model.
                    diag.ShowSuccessDialog(title, desc, 0, new ActionsHandler(new List<BaseDialogActionItem>
                    {
                        new BaseDialogActionItem(TextHelper.GetDisplayText("action_close"), action)
                    }, delegate(OPTBaseDialog dialog, OPTAction opt_action, string action_name)
                    {
                        dialog.requestClose();

                        this.Close(this);
                    }), false);
                }
            };
            ReservationHelper.Save(this, vars, save_handler);
        }

        /// <summary>
        /// Opens the reject dialog and waits for its result. The result dialog appears and this
        /// screen closes only when that dialog reports done.
        /// </summary>
        private async Task RequestRejectAction()
        {
            Reservation tmp_rsvn = GetTmpRsvn();

            ReservationTentativeRejectVModel confirmation_vm = new ReservationTentativeRejectVModel(this._navigationService, tmp_rsvn);

            bool done = await confirmation_vm.Show();

            if(done)
            {
                IMessageDisplay diag = Mvx.Resolve<IMessageDisplay>();
                string title = TextHelper.GetDisplayText("title_tentative_reject_result");
                string desc = TextHelper.GetDisplayText("desc_tentative_reject_result");

                string action = "close";
                diag.ShowSuccessDialog(title, desc, 0, new ActionsHandler(new List<BaseDialogActionItem>
                    {
                        new BaseDialogActionItem(TextHelper.GetDisplayText("action_close"), action)
                    }, delegate(OPTBaseDialog dialog, OPTAction opt_action, string action_name)
                    {
                        dialog.requestClose();

                        this.Close(this);
                    }), false);
            }
        }

        /// <summary>
        /// Flips the item's Checked flag; CheckedPreferences reflects the change on its next read.
        /// </summary>
        private void RequestPreferenceItemClickedAction(PreferenceCheckable preference)
        {
            preference.Checked = !preference.Checked;
        }

        private MvxCommand _requestApprove;
        public ICommand RequestApprove
        {
            get
            {
                // Created on first access and reused, so bindings always get the same command
                // instance.
                _requestApprove = _requestApprove ?? new MvxCommand(RequestApproveAction);
                return _requestApprove;
            }
        }

        private MvxAsyncCommand _requestReject;
        public ICommand RequestReject
        {
            get
            {
                // Async command, so RequestRejectAction can await the reject dialog.
                _requestReject = _requestReject ?? new MvxAsyncCommand(RequestRejectAction);
                return _requestReject;
            }
        }

        public IMvxCommand<PreferenceCheckable> _preferenceItemClicked;
        public ICommand PreferenceItemClicked
        {
            get
            {
                _preferenceItemClicked = _preferenceItemClicked ?? new MvxCommand<PreferenceCheckable>(RequestPreferenceItemClickedAction);
                return _preferenceItemClicked;
            }
        }
    }
}
