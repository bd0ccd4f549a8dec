/*
 * Holds the details of a manually entered reservation for confirmation and saves them through
 * ReservationHelper.Save. Plain fields carry the name, contact, time, channel and preference data.
 * Guest and child counts come from two EditCoverVModel counters attached from outside. This class
 * sets the counters' Checker delegates, so a change to the child count also moves the guest count,
 * and the guest count cannot drop to the child count. ReserveAction builds the request dictionary;
 * on success it opens ReservationViewVModel with the returned reservation JSON and forwards each
 * lifecycle callback to the externally set RequestHandler. The Has* flags and the date, time,
 * salutation and channel texts are worked out again on every read, from services resolved through
 * Mvx.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Localization;
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.Json;
using lanlaVo.cs.app.opt.datatype;
using lanlaVo.cs.app.opt.ui;
using lanlaVo.cs.app.opt.ui.handlers;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.helpers.reservation;
using lanlaVo.cs.network;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.services.person;
using lanlaVo.cs.services.utils;
using lanlaVo.cs.services.reservation;
using lanlaVo.cs.services.restaurant;
using lanlaVo.cs.services.datetime;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.helpers.datetime;

namespace lanlaVo.cs.view_models.reservation
{
    public class ReservationConfirmVModel : BaseViewModel
    {
        /// <summary>
        /// Backing store for TableName; whether it is empty decides HasTableAssigned.
        /// </summary>
        public string _table_name = string.Empty;
        /// <summary>
        /// Sent on save as the only entry of the assign_tables list.
        /// </summary>
        public string TablesAssigned = string.Empty;

        private string _party_name = string.Empty;
        private List<Preference> _prefs = new List<Preference>();

        /// <summary>
        /// Channel 1 is the default, the same as Init's default argument.
        /// </summary>
        private int _channel = 1;

        private int _rsvn_id;
        private int _salutation;
        private DateTimeOffset _selected_time;
        private string _arrivaltime;
        private string _lastname;
        private string _firstname;
        private string _contactphone;
        private string _email;
        private string _additional_request;
        private EditCoverVModel _edit_guest_count_vmodel;
        private EditCoverVModel _edit_child_count_vmodel;
        /// <summary>
        /// Set by the owner; each request callback in SaveAction is forwarded to it, and is skipped
        /// while it is null.
        /// </summary>
        public AbstractResponseActionables RequestHandler;


        /// <summary>
        /// Created on the first read of ReserveAction and reused afterwards.
        /// </summary>
        private IMvxCommand _savedCommand;

        public ReservationConfirmVModel(IMvxNavigationService navigationService) : base (navigationService)
        {   }

        public override string GetName() { return string.Empty; }

        public override void Start()
        {
            base.Start();
        }

        public int ReservationId
        {
            get { return _rsvn_id; }
            set
            {
                _rsvn_id = value;
            }
        }

        public int Salutation
        {   get { return _salutation; }
            set
            {
                _salutation = value;
            }
        }

        /// <summary>
        /// Resolved from ISalutationService on every read, using the current Salutation id.
        /// </summary>
        public string SalutationName
        {   get
                { return Mvx.Resolve<ISalutationService>().GetSalutationById(_salutation).NAME; }
        }

        /// <summary>
        /// For example, salutation name S and last name L give "S L"; a null Lastname formats as
        /// empty and leaves a trailing space.
        /// </summary>
        public string SurnameWithSalutation
        {   get
            {   return string.Format("{0} {1}", SalutationName, Lastname); }
        }

        /// <summary>
        /// Both counts read 0 until the matching counter view model is attached.
        /// </summary>
        public int GuestCount
        {   get { return EditGuestCountVModel?.Value ?? 0; }
        }

        public int ChildCount
        {   get { return EditChildCountVModel?.Value ?? 0; }
        }

        public bool HasPartyName
        {
            get { return !string.IsNullOrEmpty(PartyName); }
        }

        public DateTimeOffset SelectedTime
        {   get { return _selected_time; }
            set
            {
                // Only the derived date and time strings are raised here, not SelectedTime itself.
                _selected_time = value;
                RaisePropertyChanged(() => ArrivalDate);
                RaisePropertyChanged(() => ArrivalTime);
            }
        }

        /// <summary>
        /// Both strings are formatted again from the registered IDateTimeService on each read, so
        /// they follow SelectedTime.
        /// </summary>
        public string ArrivalDate
        {   get
                {   return Mvx.Resolve<IDateTimeService>()
                        .ToDefaultDateString(SelectedTime);  }
        }

        public string ArrivalTime
        {   get
                { return Mvx.Resolve<IDateTimeService>()
                        .ToDefaultTimeString(SelectedTime);  }
        }
        
        public string Lastname
        {   get { return _lastname; }
            set
            {
                _lastname = value;
            }
        }
        
        public string Firstname
        {   get { return _firstname; }
            set
            {
                _firstname = value;
            }
        }

        public string ContactPhone
        {   get { return _contactphone; }
            set
            { _contactphone = value;  }
        }

        public string Email
        { get { return _email; }
            set
            {
                _email = value;
            }
        }

        public bool HasEmail
        {
            get { return !string.IsNullOrEmpty(Email); }
        }

        public bool HasContactNumber
        {
            get { return !string.IsNullOrEmpty(ContactPhone); }
        }

        public bool HasExtra
        {
            // True if any of an additional request, a table name or at least one preference is
            // present.
            get { return HasAdditionalRequest || HasTableAssigned || HasPreferences; }
        }

        public bool HasAdditionalRequestOrPreferences
        {
            get { return HasAdditionalRequest || HasPreferences; }
        }

        public bool HasAdditionalRequest
        {
            get { return !string.IsNullOrEmpty(AdditionalRequest); }
        }

        public string AdditionalRequest
        {
            get { return _additional_request; }
            set
            {
                _additional_request = value;
            }
        }

        public string TableName
        {   get { return _table_name; }
            set
            {
                _table_name = value;
            }
        }

        public string PartyName
        {
            get { return _party_name; }
            set
            {
                _party_name = value;
            }
        }

        public bool HasTableAssigned
        {   get { return !string.IsNullOrEmpty(TableName); }
        }

        /// <summary>
        /// The Preferences setter accepts null, hence the null check before Count.
        /// </summary>
        public bool HasPreferences
        {   get { return Preferences != null && Preferences.Count > 0; }
        }

        public List<Preference> Preferences
        {   get { return _prefs; }
            set
            {
                _prefs = value;
                RaisePropertyChanged(() => Preferences);
            }
        }

        /// <summary>
        /// Builds a new list on every read, in the order of _prefs; SaveAction sends it as
        /// reservation_preferences.
        /// </summary>
        public List<string> PrefValues
        {   get
                {
                    var ret = new List<string>();

                    foreach(var item in _prefs)
                    {   ret.Add(item.Value); }
                    
                    return ret;
                }
        }

        /// <summary>
        /// A guest increment is always allowed; a decrement is allowed only while the child count
        /// is below guests minus one. For example, 4 guests and 2 children gives 2 &lt; 3, so it is
        /// allowed; 3 guests and 2 children gives 2 &lt; 2, so it is blocked, and guests always
        /// stay above children.
        /// </summary>
        public bool EditGuestCountChecker(EditCoverVModel view_model, EditCoverVModel.Operator op)
        {   
            if (op == EditCoverVModel.Operator.Minus)
            {
                PositiveInt selected_count = EditGuestCountVModel?.Value ?? 0;
                if ((int)(EditChildCountVModel?.Value ?? 0) < (int)selected_count - 1)
                    return true;

                return false;
            }
            return true;
        }

        /// <summary>
        /// This never blocks a change and moves the guest counter one step in the same direction,
        /// so children stay counted among the guests: 4 guests and 1 child become 5 and 2 when a
        /// child is added. It uses _edit_guest_count_vmodel directly, so the guest counter must be
        /// attached before the child count changes.
        /// </summary>
        public bool EditChildCountChecker(EditCoverVModel view_model, EditCoverVModel.Operator op)
        {
            
            if (op == EditCoverVModel.Operator.Add)
                _edit_guest_count_vmodel.Value++;
            else
                _edit_guest_count_vmodel.Value--;
            
            return true;
        }

        public EditCoverVModel EditGuestCountVModel
        {
            // The getter is private, so outside code can attach a counter but cannot read it back.
            private get
            {
                return _edit_guest_count_vmodel;
            }
            set
            {
                _edit_guest_count_vmodel = value;
                // Attaching a counter wires its Checker, so the rules above apply only to counters
                // set through these two properties.
                _edit_guest_count_vmodel.Checker = EditGuestCountChecker;
            }
        }

        public EditCoverVModel EditChildCountVModel
        {   private get
            {   return _edit_child_count_vmodel; }
            set
            {
                _edit_child_count_vmodel = value;
                _edit_child_count_vmodel.Checker = EditChildCountChecker;
            }
        }

        public int Channel
        {   get { return _channel; }
            set
            {
                _channel = value;
                // ChannelText is raised too because it is derived from Channel.
                RaisePropertyChanged(() => Channel);
                RaisePropertyChanged(() => ChannelText);
            }
        }

        public string ChannelText
        {   get
                { return Mvx.Resolve<IRsvnChannelService>().GetNameById(Channel); }
        }

        /// <summary>
        /// The arguments run in the same order as ReservationCheckVModel.Init, without the table
        /// fields.
        /// </summary>
        public void Init(int reservation_id,long selected_time, int guest_count, int child_count, 
            int salutation_id, string lastname, string firstname, string contact_phone, string email,
            string additional_request = null, string preferences = "", string party_name = null, int channel = 1)
        {
            ReservationId = reservation_id;
            SelectedTime = DateTimeHelper.UnixTimeStampToLocalDateTime(selected_time);
            Salutation = salutation_id;
            Lastname = lastname;
            Firstname = firstname;
            ContactPhone = contact_phone;
            Email = email;
            AdditionalRequest = additional_request;
            PartyName = party_name;
            Channel = channel;
            SetPrefValues(preferences);
        }

        /// <summary>
        /// Splits on commas and keeps only the values the preferences map knows, in input order;
        /// unknown and empty entries are dropped, so "" gives an empty list. The values argument
        /// must not be null, since Split is called on it.
        /// </summary>
        public void SetPrefValues(string values)
        {
            List<Preference> pref_list = new List<Preference>();
            // The map is fetched from IConfigManager under "preferences_map" and cast on every
            // call.
            IPreferenceService pref_map = (IPreferenceService)Mvx.Resolve<IConfigManager>().Get("preferences_map");

            var str_prefs = values.Split(',');
            foreach(var pref_value in str_prefs)
            {
                Preference pref = pref_map.GetPreference(pref_value);
                if (pref != null)
                    pref_list.Add(pref);
            }

            // Replaces the whole list through the setter, which raises the Preferences change.
            Preferences = pref_list;
        }
        
        private void SaveAction()
        {            
            // This class handles the response first and then passes each callback on to
            // RequestHandler; RequestHandler is also given to the ResponseActionables constructor.
            ResponseActionables response_actionables = 
                new ResponseActionables(this.RequestHandler)
                        {   onComplete = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg) =>
                                            { RequestHandler?.onComplete(view_model, client, msg); } ,
                            onError = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json, string str) =>
                                            { RequestHandler?.onError(view_model, client, msg, json, str); } ,
                            onStart = (IMvxViewModel view_model, HttpClient client) =>
                                            { RequestHandler?.onStart(view_model, client); } ,
                            onSuccess = (IMvxViewModel vm, HttpClient client, HttpResponseMessage msg, JObject json, string str) =>
                                            {
                                                // Navigation happens only when the response holds a
                                                // "reservation" object, whose JSON text goes to
                                                // ReservationViewVModel under "rsvn_data".
                                                // RequestHandler's onSuccess runs either way.
                                                if (json["reservation"] != null)
                                                {
                                                    var rsvn_jobject = json["reservation"] as JObject;
                                                    
                                                    var bundle = Mvx.Resolve<IMvxBundle>(); 
                                                    bundle.Data["rsvn_data"] = rsvn_jobject.ToString();

                                                    ShowViewModel<ReservationViewVModel>(bundle);
                                                }

                                                RequestHandler?.onSuccess(vm, client, msg, json, str);
                                            } 
                        };
            Dictionary<string, object> params_dict = new Dictionary<string, object>();
            // The one table chosen on the form, as a one-item list.
            List<String> req_assigns = new List<string>() { TablesAssigned };
            
            params_dict.Add("reservation_id", ReservationId);
            // Date and time go as two separate strings, in the helper's database date format and
            // its 24-hour time format.
            params_dict.Add("selected-date", DateTimeHelper.ToString(SelectedTime, DateTimeHelper.DEFAULT_DB_DATE_FORMAT));
            params_dict.Add("selected-time", DateTimeHelper.ToString(SelectedTime, DateTimeHelper.DEFAULT_TIME_24_FORMAT));
            params_dict.Add("salutation", Salutation);
            // Null text fields are sent as empty strings, so every key carries a value.
            params_dict.Add("firstname", Firstname ?? "");
            params_dict.Add("lastname", Lastname ?? "");
            params_dict.Add("contact_tel", ContactPhone ?? "");
            params_dict.Add("email", Email ?? "");
            params_dict.Add("party_name", PartyName ?? "");
            // disable_tel is "1" when no phone number is given and "0" otherwise.
            params_dict.Add("disable_tel", string.IsNullOrEmpty(ContactPhone) ? "1" : "0");
            params_dict.Add("reservation_preferences", PrefValues);
            params_dict.Add("channel", Convert.ToString(Channel));

            int guest_count = GuestCount;
            int child_count = ChildCount;
            // Counts below zero are clamped to 0; with no counters attached, both are sent as 0.
            if (guest_count <= 0) guest_count = 0;
            if (child_count <= 0) child_count = 0;
            
            params_dict.Add("guest_count", guest_count);
            params_dict.Add("child_count", child_count);
            // reservation_type, pp and manual carry the same fixed values on every save.
            params_dict.Add("reservation_type", "1");
            params_dict.Add("additional_request", AdditionalRequest ?? "");
            params_dict.Add("pp", 1);
            params_dict.Add("assign_tables", req_assigns);
            params_dict.Add("manual", 1);

            ReservationHelper.Save(this, params_dict, response_actionables);
        }

        /// <summary>
        /// The command is built once and cached; each run calls SaveAction with the field values
        /// current at that moment.
        /// </summary>
        public ICommand ReserveAction
        {   get
                {   return _savedCommand ?? (_savedCommand = new MvvmCross.Core.ViewModels.MvxCommand(() => SaveAction()));                }
        }
    }
}
