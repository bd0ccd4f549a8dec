/*
 * Loads real-time restaurant statistics from the server and exposes them as bindable values for a
 * dashboard screen. Start fills the two-entry time-selection list and calls Load. Load cancels any
 * unfinished request and sends a GET, adding type and time parameters only when DisplayType is
 * SpecificDateTime. On success the JSON goes to ShowOverallData for Today, or to ShowSpTimeData
 * otherwise; each fills counters and chart lists, picks which section is visible, and raises
 * change notifications. The percentage and ratio strings are recomputed from those counters each
 * time they are read.
 */
using System;
using System.Collections.Generic;
using Acr.UserDialogs;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.view_models.reservation;
using MvvmCross.Core.ViewModels;
using System.Net.Http;
using lanlaVo.cs.services.utils;
using lanlaVo.cs;
using lanlaVo.cs.app.opt.helpers.json;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.app.opt.view_models.messaging;
using Newtonsoft.Json.Linq;
using MvvmCross.Core.Navigation;
using MvvmCross.Platform;
using lanlaVo.cs.app.opt.datetime;

namespace lanlaVo.cs.view_models.restaurant
{
	public class DashboardVModel : app.opt.view_models.BaseViewModel
    {
			#region constructor & privates  ////////////////////////////////////////////////////////////////
			/// <summary>
			/// Neither flag is read on its own: DisplayGeneralData and DisplayTimeSpecificData
			/// combine it with IsLoading, so a section stays hidden while a request is running.
			/// </summary>
			private bool _disply_general_data = false;
			private bool _disply_time_specific_data = false;

			public string RestaurantName { get; private set;} = string.Empty;
			public string PeriodName { get; set;} = string.Empty;
			//title1 txt
			private string _title1_txt { get; set; } = string.Empty;
			//title2 txt
			private string _title2_txt { get;set;} = string.Empty;
			/// <summary>
			/// Starts at -1 so ValidRsvnCountTxt shows "--" until the first response supplies a
			/// real count.
			/// </summary>
			private int _valid_rsvns_cnt { get; set;} = -1;
			#endregion

			#region new impl

			#region property ///////////////////////////////////////////////////////////////////////////
			public override bool GetNotifications { get { return true; } }
			public DashboardPeriodSelectVModel.SelectionType DisplayType { get; set; }
			public List<SelectTypeListItem> SelectionTypeList { get; private set; }
            public DateTimeOffset? SelectedTime { get; set; }
			/// <summary>
			/// These time-specific counters are written only by ShowSpTimeData and have no
			/// notifying setters. Bound views see them only through the RaiseAllPropertiesChanged
			/// call at the end of that method.
			/// </summary>
			private int _rsvn_cover_count_within_time { get; set;}
			private int _rsvn_count_within_time { get; set;}
			private int _rsvn_count_within_period { get; set;}
			private int _rsvn_cover_count_within_period { get; set;}
			private int _canceled_rsvns_at_time { get; set; }
			private int _canceled_guest_count_at_time { get; set;}
			/// <summary>
			/// Cancelled guests divided by guests booked within the time plus those cancelled. For
			/// example, 30 covers and 10 cancelled guests give 10 / 40, shown as 25.00% in the
			/// current culture's percent format. A zero total returns the literal "0%".
			/// </summary>
			public string CancelRate2 { get {
                    string result = "0%";
                    double total = ((double)_rsvn_cover_count_within_time + (double)_canceled_guest_count_at_time);
                    if(total > 0)
                    {
                        result = string.Format("{0:P2}", ((double)_canceled_guest_count_at_time / total));
                    }
                    return result;
                } }
            /// <summary>
            /// Plain string of the period cover count, with no notification of its own.
            /// </summary>
            public string PeriodRsvnCoverCountValue { get { return Convert.ToString(_rsvn_cover_count_within_period); } }
			//total count of reservations for the current period
            public string PeriodRsvnsCountValue { get { return TextHelper.GetDisplayText("msg_num_records", "", "", _rsvn_count_within_period); } }
			/// <summary>
			/// Built from PeriodName and SelectedTimeString, so it is empty-timed when SelectedTime
			/// is null.
			/// </summary>
			public string OfPeriodTotalRsvnDesc { get { return TextHelper.GetDisplayText("msg_of_period_rsvns", "", "", PeriodName, SelectedTimeString); } }
			/// <summary>
			/// Share of the period's covers that fall within the selected time. For example, 20 of
			/// 80 covers gives 25.00%. It stays "0%" when the period has no covers, which avoids
			/// dividing by zero.
			/// </summary>
			public string PeriodAtTimeCoverPercent { get {
                    string result = "0%";
                    if(_rsvn_cover_count_within_period > 0)
                    {
                        result = string.Format("{0:P2}", (double)_rsvn_cover_count_within_time / (double)_rsvn_cover_count_within_period);
                    }
                    return result;
                } }

			public bool ClearTop { get; set;}
            public bool InitLoaded { get; private set; } = false;
			public int PeriodId { get; set;} 
			/// <summary>
			/// Returns an empty string for a null SelectedTime; otherwise gives the 12-hour time
			/// text.
			/// </summary>
			public string SelectedTimeString { get { return SelectedTime == null ? string.Empty : app.opt.helpers.datetime.DateTimeHelper.ToString(SelectedTime, app.opt.helpers.datetime.DateTimeHelper.DEFAULT_TIME_12_FORMAT); } }

			/// <summary>
			/// Fixed at true, but still raised from the Title1Txt setter so bindings re-read it
			/// together with the text.
			/// </summary>
			public bool ShowTitle1 { get { return true; } }
			public string Title1Txt { get { return _title1_txt; } set { _title1_txt = value; RaisePropertyChanged(() => Title1Txt); RaisePropertyChanged(() => ShowTitle1); } }
			public bool ShowTitle2 { get { return true; } }
			public string Title2Txt { get { return _title2_txt; } set { _title2_txt = value; RaisePropertyChanged(() => Title2Txt); RaisePropertyChanged(() => ShowTitle2); } }

			private int _all_rsvn_count { get; set;}
			public int AllRsvnCount { get { return _all_rsvn_count; } set { _all_rsvn_count = value; RaisePropertyChanged(() => AllRsvnCount); RaisePropertyChanged(() => CancelRate); } }
			private int _all_guest_count { get; set; }
			public int AllGuestCount { get { return _all_guest_count; } set { _all_guest_count = value; RaisePropertyChanged(() => AllGuestCount); } }
			public int ValidRsvnCount { get { return _valid_rsvns_cnt; } set { _valid_rsvns_cnt = value; RaisePropertyChanged(() => ValidRsvnCount); RaisePropertyChanged(() => ValidRsvnCountTxt); } }
			/// <summary>
			/// Any negative count, including the initial -1, is shown as "--" inside the
			/// record-count message.
			/// </summary>
			public string ValidRsvnCountTxt { get { return TextHelper.GetDisplayText("msg_num_records", "", "", ValidRsvnCount < 0 ? "--" : Convert.ToString(ValidRsvnCount)); } }
			private int _value_guest_count { get; set;}
			public int ValidGuestCount { get { return _value_guest_count; } set { _value_guest_count = value; RaisePropertyChanged(() => ValidGuestCount); } }
			private int _next_hour_rsvn_count { get; set; }
			public int NextHourRsvnCount { get { return _next_hour_rsvn_count; } set { _next_hour_rsvn_count = value; RaisePropertyChanged(() => NextHourRsvnCount); RaisePropertyChanged(() => NextHourRsvnCountDesc); } }
			public string NextHourRsvnCountDesc { get { return TextHelper.GetDisplayText("msg_num_records", "", "", Convert.ToString(NextHourRsvnCount)); } }
			private int _next_hour_guest_count { get; set;}
			public int NextHourGuestCount { get { return _next_hour_guest_count; } set { _next_hour_guest_count = value; RaisePropertyChanged(() => NextHourGuestCount); } }
			private int _upcoming_rsvn_count { get;set;}
			public int UpcomingRsvnCount { get { return _upcoming_rsvn_count; } set { _upcoming_rsvn_count = value; RaisePropertyChanged(() => UpcomingRsvnCount); RaisePropertyChanged(() => UpcomingRsvnCountDesc); } }
			public string UpcomingRsvnCountDesc { get { return TextHelper.GetDisplayText("msg_num_records", "", "", Convert.ToString(UpcomingRsvnCount)); } }
			private int _upcomiing_guest_count { get; set;}
			public int UpcomingGuestCount { get { return _upcomiing_guest_count; } set { _upcomiing_guest_count = value; RaisePropertyChanged(() => UpcomingGuestCount); } }
			private int _cancelled_rsvn_count { get; set;}
			public int CancelledRsvnCount { get { return _cancelled_rsvn_count; } set { _cancelled_rsvn_count = value; RaisePropertyChanged(() => CancelledRsvnCount); RaisePropertyChanged(() => CancelRate); } }
			private int _cancelled_guest_count { get;set;}
			public int CancelledGuestCount { get { return _cancelled_guest_count; } set { _cancelled_guest_count = value; RaisePropertyChanged(() => CancelledGuestCount); } }
			private int _period_max_cover { get; set;}
			public int PeriodMaxCover { get { return _period_max_cover; } set { _period_max_cover = value; RaisePropertyChanged(() => PeriodMaxCover); } }
			private int _checkin_from_rsvn_guest_count { get; set; }
			/// <summary>
			/// Setting this also raises CheckinRatioPercent and CheckinTotalGuestCountDesc, because
			/// both are derived from it.
			/// </summary>
			public int CheckinFromRsvnGuestCount { get { return _checkin_from_rsvn_guest_count; } set { _checkin_from_rsvn_guest_count = value; RaisePropertyChanged(() => CheckinFromRsvnGuestCount); RaisePropertyChanged(() => CheckinRatioPercent); RaisePropertyChanged(() => CheckinTotalGuestCountDesc); } }
			public string CheckinTotalGuestCountDesc { get { return TextHelper.GetDisplayText("desc_checked_in_guest_count", "", "", CheckinTotalGuestCount); } }
			private int _checkin_from_walkin_guest_count {get;set;}
			/// <summary>
			/// Raises CheckinRatioPercent because the ratio sums both check-in sources.
			/// </summary>
			public int CheckinFromWalkinGuestCount { get { return _checkin_from_walkin_guest_count; } set { _checkin_from_walkin_guest_count = value; RaisePropertyChanged(() => CheckinFromWalkinGuestCount); RaisePropertyChanged(() => CheckinRatioPercent); } }
			private int _date_checkin_from_rsvn_guest_count { get; set; }
			public int DateCheckinFromRsvnGuestCount { get { return _date_checkin_from_rsvn_guest_count; } set { _date_checkin_from_rsvn_guest_count = value; RaisePropertyChanged(() => DateCheckinFromRsvnGuestCount); } }
			private int _date_checkin_from_walkin_guest_count { get; set; }
			public int DateCheckinFromWalkinGuestCount { get { return _date_checkin_from_walkin_guest_count; } set { _date_checkin_from_walkin_guest_count = value; RaisePropertyChanged(() => DateCheckinFromWalkinGuestCount); } }



			/// <summary>
			/// Cancelled guests over all guests; zero guests yields 0.00% instead of dividing by
			/// zero. For example, 5 of 50 gives 10.00%.
			/// </summary>
			public string CancelRate { get { return string.Format("{0:P2}", (AllGuestCount == 0) ? 0.00 : ((double)CancelledGuestCount/ (double)AllGuestCount)); } }
			public int CheckinTotalGuestCount { get { return CheckinFromRsvnGuestCount + CheckinFromWalkinGuestCount; } }
			public string CheckinRatioPercent
			{
				get
				{
					var result = "--";
					if(PeriodMaxCover > 0)
					{
						// Current check-ins from both sources against the period's maximum covers.
						// For example, 30 walk-in plus 45 reservation guests with a maximum of 150
						// gives 75 / 150, or 50.00%. A maximum of zero or less leaves "--".
						result = string.Format("{0:P2}", ((double)CheckinFromWalkinGuestCount + (double)CheckinFromRsvnGuestCount) / (double)PeriodMaxCover);
					}
					return result;
				}
            }

            public string WalkinToRsvnRatio
            {
                get
                {
                    // Clamped to at least 1 so that a day with no walk-ins does not divide by
                    // zero.
                    int denominator = Math.Max(1, DateCheckinFromWalkinGuestCount);
                    float fNormalized = (float)(DateCheckinFromRsvnGuestCount) / (float)denominator;

                    // Formats as walk-in:reservation, normalised to one walk-in and rounded to one
                    // decimal. For example, 12 walk-ins and 30 reservation covers give 30 / 12,
                    // shown as "1:2.5". With no walk-ins and 7 reservation covers, the denominator
                    // becomes 1 and the result is "0:7".
                    return Convert.ToSingle((DateCheckinFromWalkinGuestCount > 0) ? 1 : 0).ToString() + ":" + Convert.ToString(Math.Round(fNormalized, 1));
                }
            }

			private string _selected_time_desc = string.Empty;
			public string SelectedTimeDesc { get { return _selected_time_desc; }set { _selected_time_desc = value; RaisePropertyChanged(() => SelectedTimeDesc); } }
			private List<PartySizeDataPiece> _party_size_data {get;set;}
			/// <summary>
			/// Created lazily and then cleared and refilled in place, never replaced. Views learn
			/// of new contents only through RaiseAllPropertiesChanged, since a List raises no
			/// change events of its own.
			/// </summary>
			public List<PartySizeDataPiece> PartySizeData { get { if (_party_size_data == null) _party_size_data = new List<PartySizeDataPiece>(); return _party_size_data; } }
			private List<TimeSlotDataPiece> _rsvn_dist_data { get;set;}
			public List<TimeSlotDataPiece> RsvnDistributionData { get { if (_rsvn_dist_data == null) _rsvn_dist_data = new List<TimeSlotDataPiece>(); return _rsvn_dist_data; } }

			private List<PartySizeDataPiece> _party_size_data2 { get; set; }
			/// <summary>
			/// Second set of chart lists, filled only by ShowSpTimeData so that the time-specific
			/// charts stay separate from the overall ones.
			/// </summary>
			public List<PartySizeDataPiece> PartySizeData2 { get { if (_party_size_data2 == null) _party_size_data2 = new List<PartySizeDataPiece>(); return _party_size_data2; } }
			private List<TimeSlotDataPiece> _rsvn_dist_data2 { get; set; }
			public List<TimeSlotDataPiece> RsvnDistributionData2 { get { if (_rsvn_dist_data2 == null) _rsvn_dist_data2 = new List<TimeSlotDataPiece>(); return _rsvn_dist_data2; } }

			/// <summary>
			/// Starts true, so all Display* properties are false until the first load finishes.
			/// </summary>
			public bool _is_loading = true;
			public bool DisplayGeneralData { get { return IsLoading == false && _disply_general_data; } set { _disply_general_data = value; RaisePropertyChanged(() => DisplayGeneralData); } }
			/// <summary>
			/// Outside SpecificDateTime mode it only needs loading to be done. In SpecificDateTime
			/// mode the selected time must also be later than now. A null SelectedTime falls back
			/// to the same captured now, which is not greater than itself, so the button stays
			/// hidden.
			/// </summary>
			public bool DisplayActionButton { get { var dt_now = OPTDateTime.Now; return IsLoading == false && ((DisplayType == DashboardPeriodSelectVModel.SelectionType.SpecificDateTime) ? (SelectedTime ?? dt_now) > dt_now : true); } }
			public bool DisplayTimeSpecificData { get { return IsLoading == false && _disply_time_specific_data; } set { _disply_time_specific_data = value; RaisePropertyChanged(() => DisplayTimeSpecificData); } }
			public string GuestCountInPeriod { get { return TextHelper.GetDisplayText("title_guest_count_in_period", "", "", PeriodName); } }
			/// <summary>
			/// Raises every property that includes IsLoading, so visibility bindings update when
			/// loading starts or stops.
			/// </summary>
			public bool IsLoading { get {return _is_loading;} set { _is_loading = value; RaisePropertyChanged(() => IsLoading); RaisePropertyChanged(() => DisplayGeneralData); RaisePropertyChanged(() => DisplayTimeSpecificData); RaisePropertyChanged(() => DisplayActionButton); }}
			#endregion

			public override string GetName () { return ("dashboard"); }
			public DashboardVModel (IMvxNavigationService navigationService) : base(navigationService) { }

			#region interface
			/// <summary>
			/// Only records the flag. Nothing in this class reads ClearTop afterwards.
			/// </summary>
			public void Init(bool clear = false)
			{
				ClearTop = clear;
			}
			/// <summary>
			/// Raised after a successful response has been applied to the properties.
			/// </summary>
			public EventHandler<DataUpdatedEvent> DataUpdatedEvt;
            public Action<IMvxViewModel> OnLoadSatrted;
            public Action<IMvxViewModel> OnLoadCompleted;
            /// <summary>
            /// Builds the Today and SpecificDateTime entries before the first Load, then requests
            /// data using whatever DisplayType is set at that moment.
            /// </summary>
            public override void Start()
			{
				base.Start();
				RestaurantName = CurrentRestaurantName;
				List<SelectTypeListItem> time_selection_list = new List<SelectTypeListItem>();
				time_selection_list.Add(new SelectTypeListItem(DashboardPeriodSelectVModel.SelectionType.Today, TextHelper.GetDisplayText("label_date_today", "", ""), "icon_calendar_48"));
				time_selection_list.Add(new SelectTypeListItem(DashboardPeriodSelectVModel.SelectionType.SpecificDateTime, TextHelper.GetDisplayText("label_specific_time", "", ""), "icon_timer_48"));
				SelectionTypeList = time_selection_list;
                Load();
            }

			/// <summary>
			/// Kept between calls so the next Load can cancel the request that is still running.
			/// </summary>
			private ResponseActionables response_handler;
			public void Load()
			{
                // A handler that is still active is cancelled before it is replaced, so only the
                // newest request's handler is kept.
                if (response_handler != null && response_handler.isCancelled == false)
                {
                    response_handler.cancel();
                }
                response_handler = new ResponseActionables
				{
					onStart = (view_model, client) => 
				  	{
						// Hides the data sections and the action button while the request is in
						// progress.
						IsLoading = true;
                        OnLoadSatrted?.Invoke(view_model);
                        RaiseAllPropertiesChanged();//<-- NEED, as we have more than one "FOR SCOPE" of data presented in View
                  	}/* onStart*/,
                  	onComplete = (view_model, client,msg) => {
                        OnLoadCompleted?.Invoke(view_model);
                        // OnLoadCompleted runs before IsLoading is cleared, so listeners see the
                        // view model still marked as loading.
                        IsLoading = false;
                        InitLoaded = true;
                  	}/* onComplete*/,
                   	onSuccess = (view_model, client, msg, json, str) => {
						// Today goes to the overall view; every other DisplayType is treated as
						// time-specific.
						if(DisplayType == DashboardPeriodSelectVModel.SelectionType.Today)
						{
							ShowOverallData(json);
						}else
						{
							ShowSpTimeData(json);
						}
						// Fired only after one of the Show methods has applied the JSON, so
						// subscribers read fresh values.
						DataUpdatedEvt?.Invoke(this, new DataUpdatedEvent());
					  }/* onSuccess */
              };
              Dictionary<string, object> requestData = new Dictionary<string, object>();
              // The "v" parameter is always sent. In Today mode it is the only parameter.
              requestData.Add("v", "2");
			  if (DisplayType == DashboardPeriodSelectVModel.SelectionType.SpecificDateTime)
			  {
				  requestData.Add("type", "2");
				  // The selected time is sent in the database datetime format alongside type "2".
				  requestData.Add("time", app.opt.helpers.datetime.DateTimeHelper.ToString(SelectedTime, app.opt.helpers.datetime.DateTimeHelper.DEFAULT_DB_DATETIME_FORMAT));
			  }
			  // The handler's onStart, onSuccess and onComplete callbacks drive the loading state
			  // and data flow described above.
			  Mvx.Resolve<INetworkAction>().execute(RequestType.GET, this, "admin/restaurant/realTime/statistics/", requestData, response_handler);
			}

			/// <summary>
			/// Writes most counters through private backing members, which skips per-property
			/// notifications. The RaiseAllPropertiesChanged call at the end is what publishes them.
			/// </summary>
			private void ShowSpTimeData(JObject json)
			{
				//period
				PeriodId = json.getInt("current_period_id");
				PeriodName = json.getString("current_period_name");
				string wdw = json.getString("work_date");

				_rsvn_cover_count_within_time   = json.getInt("rsvn_cover_count_within_time");
				_rsvn_count_within_time         = json.getInt("rsvn_count_within_time");
				_rsvn_count_within_period       = json.getInt("rsvn_count_within_period");
				_rsvn_cover_count_within_period = json.getInt("rsvn_cover_count_within_period");
				_canceled_guest_count_at_time   = json.getInt("canceled_guests_at_time");
				_canceled_rsvns_at_time         = json.getInt("canceled_rsvns_at_time");
				_cancelled_rsvn_count = json.getInt("period_cancel_reservation_count");
				_cancelled_guest_count = json.getInt("period_cancel_reservation_guest_count");
				_all_rsvn_count = json.getInt("total_reservation_count");
				_all_guest_count = json.getInt("total_guest_count");
				// In this mode the "valid" figures are the counts within the selected time, not
				// totals for the day.
				ValidRsvnCount = _rsvn_count_within_time;
				ValidGuestCount = _rsvn_cover_count_within_time;



				// Fallback values are used when work_date is missing or does not split into
				// exactly three dash-separated parts. The parts are read in year, month, day
				// order.
				int wdw_year = 2017, wdw_month = 1, wdw_day = 1;
				if(!string.IsNullOrEmpty(wdw))
				{
					string[] words = wdw.Split(new char[]{ '-' });
					if( words.Length == 3 )
					{
						int.TryParse(words[0], out wdw_year);
						int.TryParse(words[1], out wdw_month);
						int.TryParse(words[2], out wdw_day);
					}
				}
				// Midnight of the work date, using the application's local offset, for the header
				// text.
				DateTimeOffset dt_work_date_wdw = new DateTimeOffset( wdw_year, wdw_month, wdw_day, 0, 0, 0, OPTDateTime.LocalTimeSpan );
				// The first header combines the work date description with the period name.
				Title1Txt = string.Format("{0} : {1}", app.opt.helpers.datetime.DateTimeHelper.GetDefaultDateDesc(dt_work_date_wdw), PeriodName);

				SelectedTimeDesc = app.opt.helpers.datetime.DateTimeHelper.ToString(SelectedTime, app.opt.helpers.datetime.DateTimeHelper.DEFAULT_TIME_12_FORMAT);
				Title2Txt = TextHelper.GetDisplayText("title_booking_guest_at_time", "", "", SelectedTimeDesc);

				//partysize data
				PartySizeData2.Clear();
				// Both lists are cleared first so that repeated loads do not add to the previous
				// chart data.
				RsvnDistributionData2.Clear();
				var charts = json["charts"];
				if (charts != null)
				{
					var charts_data = charts as JObject;
					if(charts_data["party_size"] != null)
					{
						var party_data = charts_data["party_size"] as JObject;
						foreach (var item in party_data)
						{
							var kv = item.Value as JObject;
							// Each party_size entry's value is an object with "name" and "value";
							// the entry key itself is not used.
							PartySizeData2.Add(new PartySizeDataPiece((string)kv["name"], (int)kv["value"]));
						}
					}
					if(charts_data["rsvn_distribution"] != null)
					{
						var party_data = charts_data["rsvn_distribution"] as JObject;
						foreach (var item in party_data)
						{
							var key = item.Key;
							// Each rsvn_distribution key should be a Unix timestamp and each value
							// a count. Keys that do not parse, or that parse to zero or less, are
							// skipped.
							var cs = (int)item.Value;
							//time
							long n = 0L; long.TryParse(key, out n);
							if(n > 0L)
							{
								DateTimeOffset t =  app.opt.helpers.datetime.DateTimeHelper.UnixTimeStampToLocalDateTime(n);
								// The label is the local time in 12-hour "hh:mmtt" form; the raw
								// timestamp is kept alongside it.
								RsvnDistributionData2.Add(new TimeSlotDataPiece(app.opt.helpers.datetime.DateTimeHelper.ToString(t, "hh:mmtt"), n, cs));
							}
						}
					}
				}
				// Shows the time-specific section and hides the general one before the final
				// notification.
				DisplayGeneralData = false;
				DisplayTimeSpecificData = true;
				RaiseAllPropertiesChanged();
            }

			/// <summary>
			/// Uses the device's current date for the header rather than a server work date, and
			/// assigns counts through public setters that notify one by one.
			/// </summary>
			private void ShowOverallData(JObject json)
			{
				Title1Txt = app.opt.helpers.datetime.DateTimeHelper.GetDefaultDateDesc(OPTDateTime.Now);
				Title2Txt = TextHelper.GetDisplayText("label_total_rsvns", "", "");
				DisplayGeneralData = true;
				DisplayTimeSpecificData = false;
				int all_guest_count = json.getInt("all_guest_count");
				int all_reservation_count =     json.getInt("all_reservation_count");
				//cancel block
				int total_cancel_reservation_count = json.getInt("total_cancel_reservation_count");
				int total_cancel_guest_count = json.getInt("total_cancel_guest_count");
				//proper block 
				int total_upcoming_reservation_count = json.getInt("total_upcoming_reservation_count");
				int total_upcoming_guest_count = json.getInt("total_upcoming_guest_count");
				//~hour block
				int total_next_hour_reservation_count = json.getInt("total_next_hour_reservation_count");
				int total_next_hour_reservation_guest_count = json.getInt("total_next_hour_reservation_guest_count");
				int total_reservation_count=json.getInt("total_reservation_count");
				int total_guest_count=json.getInt("total_guest_count");
				//the part of rate
				int period_max_covers_count=json.getInt("period_max_covers_count");
				int current_checkin_from_rsvn=json.getInt("current_checkin_from_rsvn");
				int current_checkin_from_walkin=json.getInt("current_checkin_from_walkin");
				int date_checkin_from_rsvn_cover=json.getInt("date_checkin_from_rsvn_cover");
				int date_checkin_from_walkin_cover=json.getInt("date_checkin_from_walkin_cover");

				//binder api data to properties to display
				AllRsvnCount = all_reservation_count;
				// AllGuestCount is the denominator of CancelRate.
				AllGuestCount = all_guest_count;
				// In this mode the "valid" figures are the day's reservation totals.
				ValidRsvnCount = total_reservation_count;
				ValidGuestCount = total_guest_count;
				NextHourRsvnCount = total_next_hour_reservation_count;
				NextHourGuestCount = total_next_hour_reservation_guest_count;
				UpcomingRsvnCount = total_upcoming_reservation_count;
				UpcomingGuestCount = total_upcoming_guest_count;
				CancelledRsvnCount = total_cancel_reservation_count;
				CancelledGuestCount = total_cancel_guest_count;
				// A value of zero or less makes CheckinRatioPercent show "--".
				PeriodMaxCover = period_max_covers_count;
				CheckinFromRsvnGuestCount=current_checkin_from_rsvn;
				CheckinFromWalkinGuestCount=current_checkin_from_walkin;
				DateCheckinFromRsvnGuestCount =date_checkin_from_rsvn_cover;
				// Together with the line above, this feeds WalkinToRsvnRatio.
				DateCheckinFromWalkinGuestCount=date_checkin_from_walkin_cover;
				//표 내용 갱신 data block
				PartySizeData.Clear();
				// Cleared before refilling, for the same reason as in ShowSpTimeData.
				RsvnDistributionData.Clear();
				var charts = json["charts"];
				if(charts != null)
				{
					var charts_data = charts as JObject;
					if(charts_data["party_size"] != null)
					{
						var party_data = charts_data["party_size"] as JObject;
						foreach (var item in party_data)
						{
							var kv = item.Value as JObject;
							PartySizeData.Add(new PartySizeDataPiece((string)kv["name"], (int)kv["value"]));
						}
					}
					if(charts_data["rsvn_distribution"] != null)
					{
						var party_data = charts_data["rsvn_distribution"] as JObject;
						foreach (var item in party_data)
						{
							var key = item.Key;
							var cs = (int)item.Value;
							//time
							long n = 0L; long.TryParse(key, out n);
							if(n > 0L)
							{
								DateTimeOffset t =  app.opt.helpers.datetime.DateTimeHelper.UnixTimeStampToLocalDateTime(n);
								// Same timestamp parsing and labelling as the time-specific
								// distribution, but added to the overall list.
								RsvnDistributionData.Add(new TimeSlotDataPiece(app.opt.helpers.datetime.DateTimeHelper.ToString(t, "hh:mmtt"), n, cs));
							}
						}
					}
				}
				// Needed because the chart lists were changed in place and raise no events
				// themselves.
				RaiseAllPropertiesChanged();
			}

			/// <summary>
			/// Opens the reservation-making screen and passes the caller's bundle through as its
			/// parameters.
			/// </summary>
			public void ShowMakeRsvnVModel(IMvxBundle bundle)
			{
				ShowViewModel<MakeReservationVModel>(bundle, null);
			}
			#endregion

			#endregion
    }
}
