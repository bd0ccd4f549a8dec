/*
 * Wraps one Reservation, held as Item, as bindable display properties: formatted arrival and
 * departure times, counts, names, and flags for status, channel, assignment and tentative
 * handling. Almost every property reads Item again on each get, so it follows the current Item;
 * Preferences is the exception, built on first read and cached. PositionName and
 * DisplayTentativeStatus are not derived from Item; the list page's ApplyFilters writes them on
 * each filter pass. The two abstract object properties let each platform return its own view type.
 */
using System;
using System.Collections.ObjectModel;
using lanlaVo.cs.view_models.reservation;
using lanlaVo.cs.app.opt.helpers.person;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.helpers.reservation;
using lanlaVo.cs.enums.reservation;
using lanlaVo.cs.enums;
using MvvmCross.Core.Navigation;

namespace lanlaVo.cs.view_holders.reservation
{
    /// <summary>
    /// Base display wrapper for one reservation; platform subclasses supply the phone and table
    /// views.
    /// </summary>
    public abstract class AbReservationItemViewHolder
        : AbstractViewHolder<Reservation>
    {

        /// <summary>
        /// Item is assigned after construction, and the members below read Item directly, so set it
        /// before any binding reads them.
        /// </summary>
        public AbReservationItemViewHolder(IMvxNavigationService navigationService) : base(navigationService) { }

        /// <summary>
        /// Null means the filtered list has not been built yet.
        /// </summary>
        private ObservableCollection<Preference> _preferences;
        /// <summary>
        /// Preferences keeps only the entries of AllPreferences whose Value appears in the item's
        /// own preference list. It is built once and cached, so a later change to Item does not
        /// refresh it.
        /// </summary>
        public ObservableCollection<Preference> AllPreferences => Item.AllPreferences;
        public ObservableCollection<Preference> Preferences
        {
            get
            {
                if (_preferences == null)
                {
                    _preferences = new ObservableCollection<Preference>();
                    // The result keeps the order of AllPreferences, not of the item's own list.
                    // For example, AllPreferences values [a, b, c] and item preferences [c, a]
                    // give [a, c].
                    foreach (var pref in AllPreferences)
                    {
                        if (this.Item.Preferences.IndexOf(pref.Value) < 0)
                        {
                            continue;
                        }
                        this._preferences.Add(pref);
                    }
                }
                return this._preferences;
            }
        }

        /// <summary>
        /// Holds the 1-based position among the shown items. It raises no change notification,
        /// unlike DisplayTentativeStatus.
        /// </summary>
        private int _pos_name { get; set; }
        public int PositionName {
            get { return this._pos_name; }
            set { this._pos_name = value; }
        }
        /// <summary>
        /// The hour, minute and am/pm parts are exposed separately so a view can lay them out on
        /// their own. ArrivalDateMin joins minutes and the am/pm marker in one string.
        /// </summary>
        public string ArrivalDate => DateTimeHelper.GetDefaultDateDesc(Item.ReservationTime);
        public string ArrivalDateHour => DateTimeHelper.ToString(Item.ReservationTime, "hh");
        public string ArrivalDateMinOnly => DateTimeHelper.ToString(Item.ReservationTime, "mm");
        public string ArrivalDateAmPm => DateTimeHelper.ToString(Item.ReservationTime, "tt");
        public string ArrivalDateMin => DateTimeHelper.ToString(Item.ReservationTime, "mmtt");

        public string ExpectedDepartureTime {
            get
            {
                var expected_departuretime = Item.ExpectedDepartureTime;
                // Prefixed with "~" because the departure time is an estimate.
                return "~" + DateTimeHelper.ToString(Item.ExpectedDepartureTime, DateTimeHelper.DEFAULT_TIME_12_FORMAT);
            }
        }

        public string ExpectedDepartureTimeHour
        {
            get
            {
                var expected_departuretime = Item.ExpectedDepartureTime;
                // Only the hour part carries the "~" prefix. A view that joins hour and minute
                // shows the prefix once.
                return "~" + DateTimeHelper.ToString(Item.ExpectedDepartureTime, "hh");
            }
        }

        public string ExpectedDepartureTimeMinute
        {
            get
            {
                var expected_departuretime = Item.ExpectedDepartureTime;
                return DateTimeHelper.ToString(Item.ExpectedDepartureTime, "mmtt");
            }
        }

        /// <summary>
        /// Both times are converted from seconds to milliseconds, which is the unit GetDurationDesc
        /// is given here.
        /// </summary>
        public string ArrivalDuration => DateTimeHelper.GetDurationDesc(DateTimeHelper.GetUnixSeconds(Item.ReservationTime) * 1000, DateTimeHelper.GetUnixSeconds(Item.ExpectedDepartureTime) * 1000, false);
        public int GuestCount => Item.GuestCount;
        public bool HasChildren => Item.ChildCount > 0;
        public int ChildCount => Item.ChildCount;
        /// <summary>
        /// The count, a space and the localized children label are joined. For example, 2 children
        /// gives "2 " followed by the label text.
        /// </summary>
        public string ChildCountWithDesc => Item.ChildCount.ToString() +
            " " + TextHelper.GetDisplayText("label_children", "", "");
        public string ConfirmCode => getString(Item.Code);

        /// <summary>
        /// This may be null; MatchKeyword treats a null name as empty.
        /// </summary>
        public string FullName => PersonHelper.constructName(Item.Salutation, Item.Lastname, Item.Firstname);
        public string Firstname => Item.Firstname;
        public bool HasFirstname => !string.IsNullOrEmpty(Item.Firstname);
        public string Lastname => Item.Lastname;
        public bool HasLastname => !string.IsNullOrEmpty(Item.Lastname);
        /// <summary>
        /// This is always false, whatever Item holds.
        /// </summary>
        public bool HasCheck => false;
        /// <summary>
        /// Status 10 is shown as waiting.
        /// </summary>
        public bool IsWaiting => Item.Status == 10;

        /// <summary>
        /// Any status from 50 to 59 inclusive counts as cancelled.
        /// </summary>
        public bool IsCancelled => Item.Status >= 50 && Item.Status <= 59;
        public int Status => Item.Status;
        public int NotesCount => Item.NotesCount;
        public bool HasNotes => Item.NotesCount > 0;
        /// <summary>
        /// Returns an empty string rather than null when no created time exists. HasCreatedTime
        /// tells the view whether to show it.
        /// </summary>
        public string CreatedTime
        {
            get
            {
                var created_time = "";
                if (Item.CreatedTime.HasValue)
                {
                    created_time = DateTimeHelper.ToString(Item.CreatedTime, DateTimeHelper.DEFAULT_DATETIME_FORMAT);
                }
                return created_time;
            }
        }
        public bool HasCreatedTime => Item.CreatedTime.HasValue;
        /// <summary>
        /// Follows the same rule as CreatedTime. HasUpdated makes the same HasValue test.
        /// </summary>
        public string UpdatedTime
        {
            get
            {
                var updated_time = "";
                if (Item.LastUpdate.HasValue)
                {
                    updated_time = DateTimeHelper.ToString(Item.LastUpdate, DateTimeHelper.DEFAULT_DATETIME_FORMAT);
                }
                return updated_time;
            }
        }
        public string AssignmentTypeSymbol
        {
            get
            {
                // Any non-zero ManualAssign is shown as manual ("M"); only 0 is automatic ("A").
                if (this.Item.ManualAssign != 0)
                {
                    return "M";
                }
                return "A";
            }
        }

        /// <summary>
        /// This is the exact opposite of the "M" case of AssignmentTypeSymbol.
        /// </summary>
        public bool IsAutoAssign
        {
            get
            {
                return this.Item.ManualAssign == 0;
            }
        }

        /// <summary>
        /// This inverts AbsoluteLeaveTime: a leave time that is not absolute counts as flexible.
        /// </summary>
        public bool IsFlexibleLeave
        {
            get
            {
                return !this.Item.AbsoluteLeaveTime;
            }
        }

        public bool HasUpdated
        {
            get
            {
                return this.Item.LastUpdate.HasValue;
            }
        }

        public string AdditionalRequest { get { return this.Item.AdditionalRequest; } }
        public bool HasAdditionalRequest { get { return !String.IsNullOrEmpty(this.Item.AdditionalRequest); } }

        /// <summary>
        /// Each flag compares Item.Channel with one Channels constant.
        /// </summary>
        public bool IsWebReservation => Item.Channel == Channels.WEB;
        public bool IsFromQuandoo => Item.Channel == Channels.AGENT_QUANDOO;
        public bool IsFromOpenRice => Item.Channel == Channels.AGENT_OPENRICE;
        public bool IsFromChope => Item.Channel == Channels.AGENT_CHOPE;
        public bool IsFromEatigo => Item.Channel == Channels.AGENT_EATIGO;
        public bool IsFromCallCenter => Item.Channel == Channels.CALL_CENTER;
        public bool IsFromOkiBook => Item.Channel == Channels.AGENT_OKIBOOK;
        public bool IsFromDiningCity => Item.Channel == Channels.AGENT_DINING_CITY;

        public bool IsTentative => Item.ReservationType == ReservationTypes.TENTATIVE_RESERVATION;
        /// <summary>
        /// True only for a tentative booking whose status is still tentative, not yet approved or
        /// rejected.
        /// </summary>
        public bool IsAwaitingTentativeProcess => IsTentative && ReservationHelper.GetReservationStatus(Item.Status) == ReservationStatus.TENTATIVE;
        /// <summary>
        /// A PromotionId of zero or below means no promotion.
        /// </summary>
        public bool HasPromotion => Item.PromotionId > 0;

        public string AwaitingTentativeDesc
        {
            get
            {
                var label = "label_tentative_awaiting";
                var status = ReservationHelper.GetReservationStatus(Item.Status);
                // Reserved and confirmed both show as approved, cancel shows as rejected, and
                // every other status stays awaiting.
                if (status == ReservationStatus.RESERVED || status == ReservationStatus.CONFIRMED)
                {
                    label = "label_tentative_approved";
                }
                else if (status == ReservationStatus.CANCEL)
                {
                    label = "label_tentative_rejected";
                }
                return TextHelper.GetDisplayText(label, "", "");
            }
        }

        /// <summary>
        /// Only CONFIRMED counts here, while AwaitingTentativeDesc also shows RESERVED as approved.
        /// </summary>
        public bool HasConfirmed => ReservationHelper.GetReservationStatus(Item.Status) == ReservationStatus.CONFIRMED;

        /// <summary>
        /// Reads TableIds.Count directly, so TableIds must not be null.
        /// </summary>
        public bool HasTables => Item.TableIds.Count > 0;

        public string PartyName => Item.PartyName;
        public bool HasPartyName => !string.IsNullOrEmpty(PartyName);

        /// <summary>
        /// The list page copies IsTentativeList into this on each filter pass. The setter raises
        /// change notification so bound views update.
        /// </summary>
        private bool _display_tentative_status;
        public bool DisplayTentativeStatus {
            get { return this._display_tentative_status; }
            set { this._display_tentative_status = value; this.RaisePropertyChanged(() => DisplayTentativeStatus); }
        }

        /// <summary>
        /// The item always reports an empty name.
        /// </summary>
        public override string GetName()
        {
            return string.Empty;
        }

        public string AreaCode => Item.AreaCode;
        public string ContactNumber => Item.ContactNumber;
        public bool HasContactNumber => !string.IsNullOrEmpty(Item.ContactNumber);
        public string Email => Item.Email;

        /// <summary>
        /// Matches the reservation's own fields or the display name, case-insensitively for the
        /// name; a null name counts as empty. Keyword must not be null.
        /// </summary>
        public bool MatchKeyword(string Keyword)
        {
            // Item.MatchKeyword is tried first, and the name check runs only if it fails. The name
            // test lowercases both sides and uses Contains. For example, keyword "Lee" becomes
            // "lee" and matches a full name containing "LEE".
            var fullname = string.Empty;
            if (FullName != null) { fullname = FullName.ToLower(); }
            return this.Item.MatchKeyword(Keyword) || fullname.Contains(Keyword.ToLower());

        }

        /// <summary>
        /// Typed as object so each platform subclass can return its own formatted type.
        /// </summary>
        public abstract Object PhoneNumberInHtml { get; }

        public abstract Object TableDesc { get; }
    }
}
