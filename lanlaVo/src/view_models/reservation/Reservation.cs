/*
 * Holds one restaurant booking as a plain model and builds it from a server JSON object.
 * makeReservationModel reads every field with JsonHelper, falling back across alternate key names,
 * and gives defaults for keys that are missing. It scales time values by 1000 before converting
 * them to local DateTimeOffsets, and then copies everything onto a new Reservation. Once built,
 * MatchKeyword gives list filtering. SetReservationStatus and SetReservationArrivalStatus each
 * rewrite one part of the combined Status integer. RsvnTimeslot is a separate small model for one
 * bookable time slot, built the same way by MakeModel.
 */
namespace lanlaVo.cs.view_models.reservation {

    using app.opt.helpers.datetime;
    using app.opt.helpers.json;
    using enums.restaurant;
    using enums.reservation;
    using MvvmCross.Platform;
    using Newtonsoft.Json.Linq;
    using services.reservation;
    using helpers.reservation;
    using restaurant;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using MvvmCross.Core.ViewModels;

    /// <summary>
    /// Mutable booking record; almost every member is an auto-property that makeReservationModel
    /// fills, and callers may change it afterwards.
    /// </summary>
    public class Reservation {

        #region STATIC VARIBLES

        /// <summary>
        /// String keys grouped for reservation request fields. makeReservationModel does not read
        /// these and uses its own literal names, some of which differ, e.g. GUEST_TEL is
        /// contact_tel while the parser reads tel.
        /// </summary>
        public static class Variables
        {
            public const string RESTAURANT_ID = "rid";
            public const string RESERVATION_ID = "reservation_id";
            public const string DATE_RESERVED = "selected-date";
            public const string DISABLE_TEL = "disable_tel";
            public const string TIME_RESERVED = "selected-time";
            public const string GUEST_SALUTATION = "salutation";
            public const string GUEST_FIRSTNAME = "firstname";
            public const string GUEST_LASTNAME = "lastname";
            public const string GUEST_TEL = "contact_tel";
            public const string GUEST_EMAIL = "email";
            public const string GUEST_COUNT = "guest_count";
            public const string CHILD_COUNT = "child_count";
            public const string REMAKRS = "remarks";
            public const string ADDITIONAL_REQUEST = "additional_request";
            public const string PRIVACY_AGREEMENT = "pp";
            public const string RESERVATION_TYPE = "reservation_type";
            public const string ASSIGN_TABLE = "assign_tables";
            public const string MANUAL_ASSIGN = "manual";
            public const string CHECK_INFO = "check_info";
            public const string PARTY_NAME = "party_name";
            public const string TENTATIVE_RESPONSE = "tentative_response";
            public const string TENTATIVE_NOTE = "tentative_note";
            public const string PREFERENCE = "reservation_preferences";
            public const string CHANNEL = "channel";
        }

        #endregion STATIC VARIBLES

        /// <summary>
        /// Cache behind AllPreferences; it stays null until the first read.
        /// </summary>
        private ObservableCollection<Preference> _all_preferences = null;
        /// <summary>
        /// Built lazily on first access: it resolves IPreferenceService from the MvvmCross
        /// container and copies GetAllPreferences into a new ObservableCollection. Later reads
        /// return the same cached collection without asking the service again, so later service
        /// changes are not seen here.
        /// </summary>
        public ObservableCollection<Preference> AllPreferences {
            get {
                if (_all_preferences == null) {
                    var all_preferences = Mvx.Resolve<IPreferenceService>();
                    _all_preferences = new ObservableCollection<Preference>();
                    foreach (Preference preference in all_preferences.GetAllPreferences())
                    {
                        _all_preferences.Add(preference);
                    }
                }
                return _all_preferences;
            }
        }
        public int HeaderId { set; get; }
        public int NotesCount { set; get; }
        public int AllNotesCount { set; get; }
        public bool IsRepeatedGuest { set; get; }
        public int LogsCount { set; get; }
        /// <summary>
        /// Backing store for TableIds. It is itself a public property, so it can still be null when
        /// read directly.
        /// </summary>
        public List<string> _table_ids { set; get; } = null;
        /// <summary>
        /// Never returns null: the getter swaps a null backing list for an empty one and keeps it.
        /// A setter given null is also covered, because the next read replaces it.
        /// </summary>
        public List<string> TableIds {
            set {
                _table_ids = value;
            }
            get {
                if (_table_ids == null) {
                    _table_ids = new List<string>();
                }
                return _table_ids;
            }
        }
        public int Salutation { set; get; }
        public string Firstname { set; get; }
        public string Lastname { set; get; }
        public int RestaurantId { set; get; }
        /// <summary>
        /// The defaults on this and the other properties apply only to objects built with the
        /// constructor. makeReservationModel overwrites several of them, e.g. Code becomes null
        /// when neither confirm_code nor code is present.
        /// </summary>
        public string RestaurantName { set; get; } = "";
        public string PartyName { set; get; }
        public DateTimeOffset? WorkDate { set; get; }
        /// <summary>
        /// makeReservationModel fills this from is_optimal_duration and defaults to true when the
        /// key is absent.
        /// </summary>
        public bool IsOptimalDuration { set; get; } = true;
        public DateTimeOffset ReservationTime { set; get; }
        public DateTimeOffset ExpectedDepartureTime { set; get; }
        public bool AbsoluteLeaveTime { set; get; }
        public bool PassiveNonOptimal { set; get; }
        public int? InjectAfterReservationId { set; get; }
        public int BaseReservationId { set; get; }
        public RecurrenceTypes RecurrenceType { set; get; }
        public int TotalRepeat { set; get; }
        /// <summary>
        /// Defaults to PHONE here, and makeReservationModel also uses PHONE when the JSON has no
        /// channel key.
        /// </summary>
        public Channels Channel { set; get; } = Channels.PHONE;
        public int? MemberId { set; get; }
        public string Email { set; get; }
        public string Code { set; get; } = "";
        public int GuestCount { set; get; } = 1;
        public string ContactNumber { set; get; } = "";
        public string AreaCode { set; get; } = "";
        public string AreaCode2 { set; get; } = "";
        public string AltContactNumber { set; get; } = "";
        public string AdditionalRequest { set; get; }
        public int? ReservationId { set; get; }
        public string RelatedId { set; get; } = "0";
        public int ChildCount { set; get; }
        public int OtherPersonsCount { set; get; }
        public string TableFlagId { set; get; } = "";
        public int PromotionId { set; get; }
        /// <summary>
        /// One integer holding two parts, a ReservationStatus and a ReservationArrivalStatus, added
        /// together. ReservationHelper splits them apart, and the two setters at the end of the
        /// class each rebuild it.
        /// </summary>
        public int Status { set; get; }
        public int? CustomStatus { set; get; }
        public string CreatorName { set; get; } = "";
        public DateTimeOffset? CreatedTime { set; get; }
        public DateTimeOffset? LastUpdate { set; get; }
        public List<String> Actions { set; get; }
        public List<String> TableNames { set; get; }
        public List<String> Preferences { set; get; }
        public bool PossibleCollision { set; get; }
        public bool Self { set; get; }
        public ReservationTypes ReservationType { set; get; } = ReservationTypes.NORMAL_RESERVATION;
        public int ManualAssign { set; get; }
        public int CommentCount { set; get; }
        public int? CheckinId { set; get; }
        public string TableDesc { set; get; }
        public string RecurrenceTs { set; get; }
        public int UpdateCount { set; get; }
        public double Deposit { set; get; }
        public double DepositPaid { set; get; }
        public DateTimeOffset DueDate { set; get; }
        public PaymentStatuses? PaymentStatus { set; get; }
        public int? PaymentMethod { set; get; }
        public string RefNumber { set; get; }
        public int CreatorId { set; get; }
        public bool? IsCurrentPeriod { set; get; }
        public bool? IsNextPeriod { set; get; }
        public bool? IsWorkDatePast { set; get; }
        public string MemberNum { set; get; }
        public Check CheckInfo { set; get; }
        public int BenefitId { set; get; }
        public string BenefitName { set; get; }

        /// <summary>
        /// Sets only the id; all other members keep their defaults until assigned.
        /// </summary>
        public Reservation(int reservation_id)
        {
            ReservationId = reservation_id;
        }

        /// <summary>
        /// Case-insensitive substring search over the name, request, email and table description
        /// fields, lowercased on both sides. Phone and area-code fields are compared without
        /// lowercasing the field, which does not matter for digits. Null fields are skipped. An
        /// empty keyword matches any reservation with at least one non-null searched field, since
        /// Contains of an empty string is true. Example: keyword "SMI" becomes "smi" and matches
        /// Lastname "Smith".
        /// </summary>
        public bool MatchKeyword(string Keyword)
        {
            bool match = false;
            Keyword = Keyword.ToLower();
            if ((PartyName != null && PartyName.ToLower().Contains(Keyword)) ||
                (Firstname != null && Firstname.ToLower().Contains(Keyword)) ||
                (Lastname != null && Lastname.ToLower().Contains(Keyword)) ||
                (AdditionalRequest != null && AdditionalRequest.ToLower().Contains(Keyword)) ||
                (Email != null && Email.ToLower().Contains(Keyword)) ||
                (TableDesc != null && TableDesc.ToLower().Contains(Keyword)) ||
                (AreaCode != null && AreaCode.Contains(Keyword)) ||
                (ContactNumber != null && ContactNumber.Contains(Keyword)) ||
                (AreaCode2 != null && AreaCode2.Contains(Keyword)) ||
                (AltContactNumber != null && AltContactNumber.Contains(Keyword))
                ) {
                match = true;
            }          
            return match;
        }

        /// <summary>
        /// Builds a Reservation from one server JSON object. All values are read into locals first
        /// and copied onto the new instance at the end. Each key is optional: an absent key yields
        /// the stated fallback, and a fallback key is tried where one exists.
        /// </summary>
        public static Reservation makeReservationModel(JObject reservation_data)
        {
            int reservation_id = 0;
            int restaurant_id = 0;
            int promotion_id = 0;
            int header_id = 0;

            // Scaled by 1000 before conversion, like the other timestamps here; an absent key
            // gives 0, and LastUpdate is then left null further down.
            long? last_update = JsonHelper.getLong(reservation_data, "last_update", 0) * 1000;

            // The id key wins over reservation_id when both are present; if neither is present the
            // id stays 0.
            if (reservation_data["id"] != null)
            {
                reservation_id = JsonHelper.getInt(reservation_data, "id", 0);
            }
            else if (reservation_data["reservation_id"] != null) {
                reservation_id  = JsonHelper.getInt(reservation_data, "reservation_id", 0);
            }
            Channels channel = Channels.PHONE;
            if (reservation_data["channel"] != null) {
                channel = (Channels)JsonHelper.getInt(reservation_data, "channel", 0);
            }
            if (reservation_data["restaurant_id"] != null)
            {
                restaurant_id = JsonHelper.getInt(reservation_data, "restaurant_id", 0);
            }
            int salutation = 0;
            string firstname = "";
            string lastname = "";
            // Firstname and lastname are read only when a salutation key exists. Without it both
            // stay empty strings even if the JSON holds names.
            if (reservation_data["salutation"] != null) {
                salutation = JsonHelper.getInt(reservation_data, "salutation", 0);
                firstname = JsonHelper.getString(reservation_data, "firstname", "");
                lastname = JsonHelper.getString(reservation_data, "lastname", "");
            }

            DateTimeOffset? work_date = null;
            // The string is parsed with DateTime.Parse and converted to DateTimeOffset. An absent
            // key leaves WorkDate null, and a present but unparseable value throws out of this
            // method.
            if (reservation_data["work_date"] != null) {
                work_date = (DateTimeOffset)DateTime.Parse(JsonHelper.getString(reservation_data, "work_date", ""));
            }

            long reservation_time;
            // reserved_time wins over arrival_time. With neither key present the value is 0, so
            // ReservationTime becomes whatever UnixTimeStampToLocalDateTime returns for 0.
            if(reservation_data["reserved_time"] != null)
            {
                reservation_time = JsonHelper.getLong(reservation_data, "reserved_time", 0) * 1000;
            }
            else
            {
                reservation_time = JsonHelper.getLong(reservation_data, "arrival_time", 0) * 1000;
            }

            long? expected_departure_time = null;
            int guest_count = JsonHelper.getInt(reservation_data, "guest_count", 0);
            int child_count = JsonHelper.getInt(reservation_data, "child_count", 0);
            int status = JsonHelper.getInt(reservation_data, "status", 0);
            int notes_count = JsonHelper.getInt(reservation_data, "notes_count", 0);
            int all_notes_count = JsonHelper.getInt(reservation_data, "all_notes_count", 0);
            bool repeat_guest = JsonHelper.getBoolean(reservation_data, "repeated_guest", false);

            JArray table_ids = null;
            if (reservation_data["table_ids"] != null) {
                table_ids = JsonHelper.getJSONArray(reservation_data, "table_ids");
            }

            List<string> TableNames = new List<string>();
            // Each element of tables is stored through ToString, so a non-string element is kept
            // in its JSON text form.
            if (reservation_data["tables"] != null) {
                JArray jsonTables = JsonHelper.getJSONArray(reservation_data, "tables");
                int j = jsonTables.Count;
                for (int i = 0; i < j; i++)
                {
                    TableNames.Add(jsonTables[i].ToString());
                }
            }

            string code = null;

            // confirm_code wins over code; with neither key present the code is null, not the
            // empty string the property defaults to.
            if (reservation_data["confirm_code"] != null) {
                code = JsonHelper.getString(reservation_data, "confirm_code", null);
            }
            else if (reservation_data["code"] != null) {
                code = JsonHelper.getString(reservation_data, "code", null);
            }

            string ContactNumber = JsonHelper.getString(reservation_data, "tel", null);
            string AreaCode = JsonHelper.getString(reservation_data, "area_code", null);
            string AltContactNumber = JsonHelper.getString(reservation_data, "alt_tel", null);
            string AltAreaCode = JsonHelper.getString(reservation_data, "alt_area_code", null);

            int? member_id = null;
            RecurrenceTypes recurrence_type = RecurrenceTypes.NO_RECURSION;

            // table_flag is tried first, then flag_table_id, and the empty string is used when
            // both are missing.
            string TableFlagId = JsonHelper.getString(reservation_data, "table_flag", null);
            if (TableFlagId == null) {
                TableFlagId = JsonHelper.getString(reservation_data, "flag_table_id", "");
            }

            string AdditionalRequest = JsonHelper.getString(reservation_data, "additional_request", null);
            // The fallback is evaluated eagerly: tables_desc is read first and used only when
            // table_desc is missing, with the empty string as the last resort.
            string TableDesc = JsonHelper.getString(reservation_data, "table_desc", JsonHelper.getString(reservation_data, "tables_desc", ""));

            ReservationTypes reservationType = ReservationTypes.NORMAL_RESERVATION;
            if (reservation_data["reservation_type_id"] != null) {
                reservationType = (ReservationTypes)JsonHelper.getInt(reservation_data, "reservation_type_id", 0);
            }

            // A user_id of 0 is treated the same as no member and stored as null.
            if (reservation_data["user_id"] != null) {
                member_id = JsonHelper.getInt(reservation_data, "user_id", 0);
                if (member_id == 0) {
                    member_id = null;
                }
            }

            if (reservation_data["recurrence_type"] != null) {
                recurrence_type = (RecurrenceTypes)JsonHelper.getInt(reservation_data, "recurrence_type", 0);
            }
            
            if (reservation_data["expected_departure_time"] != null)
            {
                expected_departure_time = JsonHelper.getLong(reservation_data, "expected_departure_time", 0) * 1000;
            }

            // Unlike the other counters, manual_assign defaults to 1 when missing.
            int manual_assign = JsonHelper.getInt(reservation_data, "manual_assign", 1);
            int update_count = JsonHelper.getInt(reservation_data, "update_count", 0);
            bool absoluteFlag = JsonHelper.getBoolean(reservation_data, "absolute_leave_time", false);
            string MyEmail = JsonHelper.getString(reservation_data, "email", null);

            bool possible_collision = JsonHelper.getBoolean(reservation_data, "possible_collision", false);

            // A nullable default means a missing check_id stays null rather than 0.
            int? check_id = JsonHelper.getInt(reservation_data, "check_id", null);
            Check check = null;
            // Parsing a nested check object is best-effort: any exception from Check.makeModel is
            // swallowed and the reservation is built without CheckInfo.
            try
            {
                if (reservation_data["check"] != null)
                {
                    check = Check.makeModel(JsonHelper.getJSONObject(reservation_data, "check"));                    
                }
            }
            catch(Exception)
            {
            }            
            // A parsed check takes priority, so CheckinId is replaced by the nested check's Id
            // whenever that parsed.
            if(check != null)
            {
                check_id = check.Id;
            }
            int creator_id = JsonHelper.getInt(reservation_data, "creator_id", 0);
            string creator_name = JsonHelper.getString(reservation_data, "creator_name", "");

            double deposit = JsonHelper.getDouble(reservation_data, "deposit_amount", 0);
            long? deposit_due_date = null;
            PaymentStatuses deposit_payment_status = PaymentStatuses.NOT_PAID;
            int? deposit_payment_method = null;
            string ref_number = null;
            // Deposit details are read only when deposit_amount is above zero. Otherwise
            // PaymentStatus stays NOT_PAID, PaymentMethod and RefNumber stay null, and DueDate
            // keeps its default value.
            if (deposit > 0)
            {
                deposit_due_date = JsonHelper.getLong(reservation_data, "deposit_due_date", default(long?));
                // A due date present in the JSON is scaled by 1000 like the other timestamps; an
                // absent one stays null, and DueDate is then not assigned.
                if(deposit_due_date != null) {
                    deposit_due_date = deposit_due_date * 1000;
                }
                else
                {
                    deposit_due_date = null;
                }
                
                deposit_payment_status = (PaymentStatuses)JsonHelper.getInt(reservation_data, "deposit_payment_status", 0);
                // A failure reading the payment method or reference number is swallowed, keeping
                // whatever was read before it. Because the method is read first, a failure there
                // leaves both values unset.
                try
                {
                    deposit_payment_method = JsonHelper.getInt(reservation_data, "deposit_payment_method", 0);
                    ref_number = JsonHelper.getString(reservation_data, "deposit_ref_number", null);
                }
                catch (Exception)
                {
                }
            }

            List<string> preferences = new List<string>();
            var raw_preferences = reservation_data["preferences"];

            // preferences may arrive in either of two shapes. An object contributes its property
            // names, and an array contributes its elements cast to string. Any other token type
            // leaves the list empty.
            if (raw_preferences != null)
            {
                if (raw_preferences.Type == JTokenType.Object)
                {
                    foreach (var where in JsonHelper.getJSONObject(reservation_data, "preferences"))
                    {
                        preferences.Add(where.Key);
                    }
                }
                else if (raw_preferences.Type == JTokenType.Array)
                {
                    JArray jsonPreferences = JsonHelper.getJSONArray(reservation_data, "preferences");
                    if (jsonPreferences != null)
                    {
                        foreach (String preference in jsonPreferences)
                        {
                            preferences.Add(preference);
                        }
                    }
                }
            }

            // Both duration flags default to true when absent, in contrast with the false default
            // used for the other booleans here.
            bool is_optimal_duration = JsonHelper.getBoolean(reservation_data, "is_optimal_duration", true);
            bool passive_non_optimal = JsonHelper.getBoolean(reservation_data, "passive_non_optimal", true);
            int? inject_after_reservation_id = JsonHelper.getInt(reservation_data, "inject_after_reservation_id", default(int?));
            string party_name = JsonHelper.getString(reservation_data, "party_name", null);

            // Created before the remaining fields are read; its constructor sets the id, which is
            // assigned again below.
            Reservation reservation = new Reservation(reservation_id);

            DateTimeOffset? created_time = null;
            if (reservation_data["created_time"] != null)
            {
                // created_time is passed to the converter as read, without the multiplication by
                // 1000 applied to the other timestamps in this method.
                created_time = DateTimeHelper.UnixTimeStampToLocalDateTime(JsonHelper.getLong(reservation_data, "created_time", 0));
            }

            int? custom_status = JsonHelper.getInt(reservation_data, "custom_status", default(int?));
            int logs_count = JsonHelper.getInt(reservation_data, "logs_count", 0);

            header_id = JsonHelper.getInt(reservation_data, "header_id", 0);

            int total_repeat = JsonHelper.getInt(reservation_data, "total_repeat", 0);
            bool is_current_period = JsonHelper.getBoolean(reservation_data, "is_current_period", false);
            bool is_next_period = JsonHelper.getBoolean(reservation_data, "is_next_period", false);
            bool is_work_date_past = JsonHelper.getBoolean(reservation_data, "is_work_date_past", false);
            string member_num = JsonHelper.getString(reservation_data, "member_num", null);

            int other_person_count = JsonHelper.getInt(reservation_data, "other_persons_count", 0);

            // promotion_id is only the starting value. Each key of a promotion object replaces it,
            // so with several keys the last one iterated wins.
            promotion_id = JsonHelper.getInt(reservation_data, "promotion_id", 0);
            JObject json_promo = JsonHelper.getJSONObject(reservation_data, "promotion");
            int benefit_id = 0;
            string benefit_name = null;
            if (json_promo != null) {
                // Each key is converted with Convert.ToInt32 and used to look up its own entry's
                // benefit. Example: {"12":{"benefit":{"id":3,"name":"Brunch"}}} gives PromotionId
                // 12, benefit_id 3 and benefit_name "Brunch". An entry without a benefit keeps
                // values from an earlier entry.
                foreach (var promo in json_promo) {
                    promotion_id = Convert.ToInt32(promo.Key);
                    JObject benefit = JsonHelper.getJSONObject(JsonHelper.getJSONObject(json_promo, Convert.ToString(promotion_id)), "benefit");
                    if (benefit != null) {
                        benefit_id = JsonHelper.getInt(benefit, "id", 0);
                        benefit_name = JsonHelper.getString(benefit, "name", "");
                    }
                }
            }

            List<string> table_ids_elements = new List<string>();

            // Each token is cast to string, and null or empty ids are dropped. Example:
            // ["5","","7"] becomes ["5","7"].
            if(table_ids != null)
            {
                   for (int i = 0, j = table_ids.Count; i < j; i++)
                   {
                        string table_id = (string)table_ids.ElementAt(i);
                        if(!String.IsNullOrEmpty(table_id))
                        {
                            table_ids_elements.Add(table_id);
                        }   
                   }
            }

            reservation.ReservationId = reservation_id;
            reservation.HeaderId = header_id;
            reservation.TableNames = TableNames;
            reservation.RestaurantId = restaurant_id;
            reservation.PartyName = party_name;
            reservation.Channel = channel;
            reservation.PromotionId = promotion_id;
            reservation.RecurrenceType = recurrence_type;
            reservation.IsOptimalDuration = is_optimal_duration;
            reservation.PassiveNonOptimal = passive_non_optimal;
            reservation.InjectAfterReservationId = inject_after_reservation_id;
            reservation.Salutation = salutation;
            reservation.Firstname = firstname;
            reservation.Lastname = lastname;
            // Assigned only when parsed, so WorkDate stays null otherwise.
            if (work_date != null) {
                reservation.WorkDate = work_date;
            }
            
            // The value was already scaled by 1000 above, before it reaches the helper.
            reservation.ReservationTime = DateTimeHelper.UnixTimeStampToLocalDateTime(reservation_time);
            reservation.GuestCount = guest_count;
            reservation.ChildCount = child_count;
            reservation.OtherPersonsCount = other_person_count;
            reservation.Code = code;
            reservation.TableFlagId = TableFlagId;
            reservation.TableDesc = TableDesc;
            reservation.MemberId = member_id;
            reservation.ContactNumber = ContactNumber;
            reservation.AltContactNumber = AltContactNumber;
            reservation.AreaCode = AreaCode;
            reservation.AreaCode2 = AltAreaCode;
            reservation.ContactNumber = ContactNumber;
            reservation.AltContactNumber = AltContactNumber;
            reservation.Status = status;
            reservation.CustomStatus = custom_status;
            reservation.TableIds = table_ids_elements;
            reservation.TableNames = TableNames;
            reservation.AdditionalRequest = AdditionalRequest;
            reservation.NotesCount = notes_count;
            reservation.AllNotesCount = all_notes_count;        
            reservation.ManualAssign = manual_assign;
            reservation.UpdateCount = update_count;
            reservation.CreatedTime = created_time;
            reservation.AbsoluteLeaveTime = absoluteFlag;
            reservation.Email = MyEmail;
            reservation.CheckinId = check_id;
            reservation.CheckInfo = check;
            reservation.Preferences = preferences;
            reservation.LogsCount = logs_count;
            reservation.Deposit = deposit;
            reservation.TotalRepeat = total_repeat;
            reservation.CreatorId = creator_id;
            reservation.CreatorName = creator_name;
            reservation.PossibleCollision = possible_collision;
            // Assigned only when a due date was read, which requires a positive deposit.
            if (deposit_due_date != null)
            { 
                reservation.DueDate = DateTimeHelper.UnixTimeStampToLocalDateTime((long)deposit_due_date);
            }
            reservation.PaymentStatus = deposit_payment_status;
            reservation.PaymentMethod = deposit_payment_method;
            reservation.RefNumber = ref_number;
            reservation.IsCurrentPeriod = is_current_period;
            reservation.IsNextPeriod = is_next_period;
            reservation.IsWorkDatePast = is_work_date_past;
            reservation.MemberNum = member_num;
            reservation.IsRepeatedGuest = repeat_guest;
            // A last_update that is missing or 0 leaves LastUpdate null instead of converting 0.
            if (last_update != null && (long)last_update > 0)
            {
                reservation.LastUpdate = DateTimeHelper.UnixTimeStampToLocalDateTime((long)last_update);
            }

            // When expected_departure_time was absent, GetValueOrDefault passes 0, so the property
            // is always assigned. In that case it holds the converter's result for 0 rather than
            // being left empty.
            reservation.ExpectedDepartureTime = DateTimeHelper.UnixTimeStampToLocalDateTime(expected_departure_time.GetValueOrDefault());
            reservation.RecurrenceTs = JsonHelper.getString(reservation_data, "recurrence_ts", "");
            reservation.BaseReservationId =  JsonHelper.getInt(reservation_data, "base_reservation_id", 0);
            reservation.ReservationType = reservationType;

            // The benefit is copied only as a pair: a positive id with a non-empty name. Otherwise
            // BenefitId stays 0 and BenefitName null.
            if(benefit_id > 0 && !String.IsNullOrEmpty(benefit_name)) {
                reservation.BenefitId = benefit_id;
                reservation.BenefitName = benefit_name;
            }

            return reservation;
        }

        public string ArrivalDateDesc {
            // Computed on every read from ReservationTime, so it follows later changes to that
            // property.
            get { return DateTimeHelper.GetDateDesc(ReservationTime, true); }
        }

        /// <summary>
        /// Replaces the reservation-status part of Status while keeping its arrival part.
        /// GetArrivalStatus extracts that part from the current value before it is overwritten.
        /// </summary>
        public void SetReservationStatus(ReservationStatus status) {
            this.Status = (int) status + (int) ReservationHelper.GetArrivalStatus(this.Status);
        }

        /// <summary>
        /// The counterpart of SetReservationStatus: it keeps the reservation-status part read from
        /// the current Status and adds the new arrival status.
        /// </summary>
        public void SetReservationArrivalStatus(ReservationArrivalStatus status) {
            this.Status = (int) ReservationHelper.GetReservationStatus(this.Status) + (int) status;
        }

    }

    /// <summary>
    /// One bookable time slot with its capacity limits; instances come from MakeModel.
    /// </summary>
    public class RsvnTimeslot{
        public long UnixTs { get; set; }
        public long LocalTs { get; set; }
        public string Time { get; set; }
        /// <summary>
        /// Formatted from DateTime on every read, so it always reflects the current UnixTs.
        /// </summary>
        public string TimeDesc {
            get {
                return DateTimeHelper.GetGeneralTimeDesc(this.DateTime);
            }
        }
        public int Status { get; set; }
        public int MinCover { get; set; }
        /// <summary>
        /// Null when the slot JSON has no max_cover, which keeps a missing limit apart from a limit
        /// of 0.
        /// </summary>
        public int? MaxCover { get; set; }

        /// <summary>
        /// Converted from UnixTs on every read. Here UnixTs is passed as read, with no
        /// multiplication by 1000 as in Reservation.makeReservationModel.
        /// </summary>
        public DateTimeOffset DateTime {
            get {
                return DateTimeHelper.UnixTimeStampToLocalDateTime(this.UnixTs);
            }
        }

        public RsvnTimeslot()
        {
        }

        /// <summary>
        /// Reads each slot field with a default, 0 for numbers and the empty string for time, and
        /// null for max_cover. It does not check the JSON's shape, so a slot missing every key
        /// still produces an object with those defaults.
        /// </summary>
        public static RsvnTimeslot MakeModel(JObject json){
            RsvnTimeslot rt = new RsvnTimeslot();
            long unix_ts = JsonHelper.getLong(json, "unix_ts", 0);
            // ts is read as an int and widened into the long LocalTs.
            int local_ts = JsonHelper.getInt(json, "ts", 0);
            string time_desc = JsonHelper.getString(json, "time", "");
            int status = JsonHelper.getInt(json, "status", 0);
            int min_cover = JsonHelper.getInt(json, "min_cover", 0);
            int? max_cover = JsonHelper.getInt(json, "max_cover", default(int?));
            rt.UnixTs = unix_ts;
            rt.LocalTs = local_ts;
            rt.Time = time_desc;
            rt.Status = status;
            rt.MinCover = min_cover;
            rt.MaxCover = max_cover;
            return rt;
        }
    }
}
