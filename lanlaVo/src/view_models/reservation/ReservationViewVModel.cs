/*
 * Presents one reservation to the UI and drives the actions a user can take on it. The reservation
 * can arrive in three ways: through Prepare, through InitFromBundle as an id that Load fetches
 * from the server, or through InitFromBundle as a JSON payload from a notification. Once set, it
 * is held in RESERVATION, whose setter raises change notifications for every property. Display
 * strings and permission flags such as CanEdit, CanCheckin and CanCancel are recomputed on each
 * read from that reservation's status, times and check info. The confirm, cancel and check-out
 * commands first show a yes/no dialog, and ProcessYesNoResponse routes a Yes to the matching Do*
 * method. That method calls the backend, patches RESERVATION in place from the response and raises
 * all properties again.
 */
using System;
using System.Collections.Generic;

using MvvmCross.Core.Navigation;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

using lanlaVo.cs.enums.reservation;
using lanlaVo.cs.services.datetime;
using lanlaVo.cs.services.person;
using lanlaVo.cs.app.opt.view_models.messaging;
using lanlaVo.cs.app.opt.view.messaging;
using System.Net.Http;
using lanlaVo.cs.network;
using System.Windows.Input;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.app.opt.helpers.person;
using lanlaVo.cs.app.opt.helpers.datetime;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.helpers.reservation;

using lanlaVo.cs.network.utils;
using lanlaVo.cs.app.opt.helpers.utils;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.cs.app.opt.ui;
using lanlaVo.cs.helpers.restaurant;

using lanlaVo.cs.services.reservation;

namespace lanlaVo.cs.view_models.reservation
{
	/// <summary>
	/// Most getters below dereference RESERVATION without a null check, so bindings must not read
	/// them before a reservation is assigned. Only BenefitId, BenefitName and ChannelId handle a
	/// missing reservation.
	/// </summary>
	public class ReservationViewVModel : cs.app.opt.view_models.BaseViewModel<Reservation>
	{
        private const string ACTION_OK = "ok";
        /// <summary>
        /// Bundle keys read by InitFromBundle. EditReservation also writes ARG_INIT_RSVN when
        /// handing over to MakeReservationVModel.
        /// </summary>
        public static class Arguments
        {
            /// <summary>
            /// Same string as the literal that InitFromBundle checks for the dependent flag.
            /// </summary>
            public const string ARG_DEPENDENT = "dependent";
            public const string ARG_INIT_RSVN = "init_rsvn";
            public const string ARG_INIT_RSVN_RESTAURANT = "init_rsvn_restaurant";
        }

        private Reservation reservation;
        /// <summary>
        /// Optional callback, invoked only by Load's success handler after RESERVATION has been
        /// replaced and its notifications raised.
        /// </summary>
        public System.Action UpdateValues;

        /// <summary>
        /// Optional hook that Load's onStart forwards on every load with the same view model and
        /// HttpClient, not just on the first load.
        /// </summary>
        public Action<IMvxViewModel, HttpClient> LoadStartHandler { get; set; }
        private bool _init_loading;

        /// <summary>
        /// Assigning a new reservation raises notifications for every property because nearly all
        /// of them derive from it. Changing its fields in place does not, which is why the Do*
        /// success handlers call RaiseAllPropertiesChanged themselves.
        /// </summary>
        public Reservation RESERVATION
        {
            get { return reservation; }
            set
            {
                reservation = value;
                RaiseAllPropertiesChanged();
            }
        }

        /// <summary>
        /// Set only by InitFromBundle, when the bundle value for "dependent" is exactly "true".
        /// Nothing here resets it to false.
        /// </summary>
        public bool Dependent 
		{
			get;
			private set; 
		}

		/// <summary>
		/// True only while a Load that started with no reservation set is running; refreshes of a
		/// displayed reservation leave it false.
		/// </summary>
		public bool InitLoading
		{
			get
			{
				return _init_loading;
			}
			set
			{
				_init_loading = value;
				RaisePropertyChanged(() => InitLoading);
			}
		}

		public string ArrivalDate
		{
			get	{ return Mvx.Resolve<IDateTimeService>().ToDefaultDateString (RESERVATION.ReservationTime); }            
		}

		public string ArrivalTime
		{
			get { return Mvx.Resolve<IDateTimeService>().ToDefaultTimeString(RESERVATION.ReservationTime); }
		}

		public string SalutationName
		{
			get { return Mvx.Resolve<ISalutationService>().GetSalutationById (RESERVATION.Salutation).NAME; }
		}

		public string SurnameWithSalutation 
		{
			get { return string.Format ("{0} {1}", new object[] { SalutationName, Lastname}); }
		}

		public string Firstname
		{
			get	{ return RESERVATION.Firstname; }
		}

		/// <summary>
		/// Appends ", " when a first name exists. For example, Lastname "Smith" with Firstname
		/// "Anna" gives "Smith, ", and SurnameWithSalutation then yields the salutation name, a
		/// space and "Smith, ". Without a first name the surname comes back unchanged.
		/// </summary>
		public string Lastname
		{
			get
			{
				string ln = RESERVATION.Lastname;

				if (!string.IsNullOrEmpty (Firstname))
				{
					ln = ln + ", ";
				}

				return ln;
			}
		}

		public string GuestCount
		{
			get { return Convert.ToString (RESERVATION.GuestCount); }
		}

		public bool HasChild
		{
			get	{ return ChildCount > 0; }
		}

		public int ChildCount
		{
			get	{ return RESERVATION.ChildCount;  }
		}

		public string ContactNumber
		{
			get { return RESERVATION.ContactNumber; }
		}

		public bool HasContactNumber
		{
			get { return !string.IsNullOrEmpty(ContactNumber); }
		}

		public bool HasEmail
		{
			get { return !string.IsNullOrEmpty(RESERVATION.Email);  }
		}

		public string Email
		{
			get { return RESERVATION.Email; }
		}

		public bool HasBenefit
		{
			get { return BenefitId > 0; }
		}

		public int BenefitId
		{
			get
			{
				// Zero and negative ids both normalize to 0, as does a missing reservation, so
				// HasBenefit is false in all three cases.
				if (this.reservation == null || this.reservation.BenefitId <= 0)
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
				if (this.reservation == null || string.IsNullOrEmpty (this.reservation.BenefitName))
				{
					return string.Empty;
				}

				return this.reservation.BenefitName;
			}
		}


		public string ConfirmCode
		{
			get { return RESERVATION.Code;  }
		}

		public int Status
		{
			get { return RESERVATION.Status; }
		}

		public string RsvnStatus
		{
			get { return ReservationHelper.GetRsvnStatusName (RESERVATION.Status); }
		}

		public string ArrivalStatus
		{
			get {  return ReservationHelper.GetRsvnArrivalStatusName (RESERVATION.Status); }
		}

		public bool HasAdditionalRequestsOrPreferences
		{
			get { return HasAdditionalRequest || HasPreferences; }
		}

		public bool HasExtras
		{
			// Unlike HasAdditionalRequestsOrPreferences, this also counts an assigned table as an
			// extra.
			get { return HasAdditionalRequest || HasTableAssigned || HasPreferences;  }
		}

		public bool HasAdditionalRequest
		{
			get { return !string.IsNullOrEmpty(AdditionalRequest); }
		}

		public string AdditionalRequest
		{
			get { return RESERVATION.AdditionalRequest;  }
		}

		public bool HasTableAssigned
		{
			get { return !string.IsNullOrEmpty (RESERVATION.TableDesc); }
		}

		public string TablesAssigned
		{
			get { return RESERVATION.TableDesc; }
		}

		public bool HasCheckInfo
		{
			get { return HasCheckinTime || HasCheckoutTime; }
		}

		public string PartyName
		{
			get { return RESERVATION.PartyName; }
		}

		public bool HasPartyName
		{
			get { return !string.IsNullOrEmpty (RESERVATION.PartyName); }
		}

		/// <summary>
		/// Editable when the reservation is tentative, or when the diner has no arrival status and
		/// the status ranks below ESTABLISHED in enum order. The single Status integer is decoded
		/// twice, once into a reservation status and once into an arrival status, and every flag
		/// below compares those two decoded values.
		/// </summary>
		public bool CanEdit
		{
			get 
			{ 
				return 
					(ReservationHelper.GetReservationStatus(RESERVATION.Status) == ReservationStatus.TENTATIVE)
					|| (ReservationHelper.GetArrivalStatus(RESERVATION.Status) == ReservationArrivalStatus.DEFAULT
						&& ReservationHelper.GetReservationStatus(RESERVATION.Status) < ReservationStatus.ESTABLISHED); 
			}
		}

		public bool CanCheckin
		{
			get 
			{
				cs.app.opt.helpers.AbstractCommonActions commonAction = Mvx.Resolve<cs.app.opt.helpers.AbstractCommonActions>();
				// This is the absolute gap in seconds, so the window applies both before and after
				// the booked time. For a 19:00 booking the gap is 18000 at 14:00, which is
				// allowed, and 23400 at 12:30, which is refused; 23:00 gives 14400, which is still
				// allowed.
				long lost_sec = Math.Abs(DateTimeHelper.GetUnixSeconds(cs.app.opt.datetime.OPTDateTime.Now) - DateTimeHelper.GetUnixSeconds (RESERVATION.ReservationTime));

				return
					lost_sec < 21600 //within 6 hours
					&& ReservationHelper.GetReservationStatus (RESERVATION.Status) < ReservationStatus.ESTABLISHED
					&& ReservationHelper.GetArrivalStatus (RESERVATION.Status) < ReservationArrivalStatus.NO_SHOW
					&& ReservationHelper.GetArrivalStatus (RESERVATION.Status) != ReservationArrivalStatus.NO_SHOW;
			}
		}

		public bool CanCheckOut
		{
			// Check-out is offered only after check-in, which is when DoCheckoutRsvn can rely on a
			// check-in id.
			get { return ReservationHelper.GetArrivalStatus (RESERVATION.Status) == ReservationArrivalStatus.CHECKED_IN; }
		}

		public bool CanCancel
		{
			get {
				
				// can cancel if it is not yet confirmed, we havent promised the table yet
				// or it is reserved, but the diner hasnt come yet (no arrival status)
				return
				ReservationHelper.GetReservationStatus (RESERVATION.Status) < ReservationStatus.ESTABLISHED
				&& ReservationHelper.GetArrivalStatus (RESERVATION.Status) <  ReservationArrivalStatus.NO_SHOW; 
			
			}
		}

		public bool CanConfirm
		{
			get
			{ 
				// Only a RESERVED booking whose time has not yet passed and which has no arrival
				// status can be confirmed.
				return
				!HasPast
				&& ReservationHelper.GetReservationStatus (RESERVATION.Status) == ReservationStatus.RESERVED
				&& ReservationHelper.GetArrivalStatus (RESERVATION.Status) == ReservationArrivalStatus.DEFAULT; 
			}
		}

		public bool HasPast
		{
			// Strictly later, so at exactly the reservation time this is still false.
			get { return cs.app.opt.datetime.OPTDateTime.Now > RESERVATION.ReservationTime; }
		}

		public string CheckinTime
		{
			get
			{
				// An empty string means there is no check info; HasCheckinTime, and through it
				// HasCheckInfo, depend on that.
				string time = string.Empty;

				if (this.reservation.CheckInfo != null)
				{
					time = cs.app.opt.utils.TextHelper.GetDisplayText (
						"msg_time_checked_in", "", "", 
						new object[]{ cs.app.opt.helpers.datetime.DateTimeHelper.GetGeneralDateTimeDesc (this.reservation.CheckInfo.CheckinTime) });
				}

				return time;
			}
		}

		public bool HasCheckinTime
		{
			get { return !string.IsNullOrEmpty(CheckinTime); }
		}

		public string CheckoutTime
		{
			get
			{
				string time = string.Empty;

				// Both check info and a checkout value are needed, so a guest who is checked in
				// but not yet out gets check-in text and an empty checkout string.
				if (this.reservation.CheckInfo != null)
				{
					if (this.reservation.CheckInfo.CheckoutTime.HasValue)
					{
						time = cs.app.opt.utils.TextHelper.GetDisplayText (
							"msg_time_checked_out", "", "", 
							new object[]{ cs.app.opt.helpers.datetime.DateTimeHelper.GetGeneralDateTimeDesc (this.reservation.CheckInfo.CheckoutTime.Value) });
					}
				}

				return time;
			}
		}

		public double AmountSpent
		{
			// Falls back to 0.0 when there is no check info or its TotalSpent is null, so the
			// description always shows a figure.
			get	{ return (this.reservation.CheckInfo != null ? this.reservation.CheckInfo.TotalSpent ?? 0.0d : 0.0d); }
		}

		public string AmountSpentDesc
		{
			// "C2" formats as currency with two decimals in the current culture; for example, 12.5
			// becomes "$12.50" under en-US.
			get	{ return string.Format ("{0:C2}", AmountSpent); }
		}

		public string AmountSpentDescFull
		{
			get
				{
					return cs.app.opt.utils.TextHelper.GetDisplayText ("label_amount_spent", "", "")
					+ " "
					+ AmountSpentDesc;
				}
		}

		public bool HasCheckoutTime
		{
			get { return !string.IsNullOrEmpty (CheckoutTime); }
		}

		public List<Preference> Preferences
		{
			get
			{
				// The list is rebuilt on every read. Each stored id is looked up in
				// IPreferenceService and ids it cannot resolve are dropped, so three ids with one
				// unknown yield two items. HasPreferences, HasExtras and
				// HasAdditionalRequestsOrPreferences rebuild it as well.
				List<Preference> prefs = new List<Preference>();

				if(RESERVATION.Preferences != null)
				{
					IPreferenceService service = Mvx.Resolve<IPreferenceService>();

					foreach (string pref_id in RESERVATION.Preferences) 
					{
						Preference pref = service.GetPreference(pref_id);

						if(pref != null)
						{
							prefs.Add(pref);
						}
					}
				}

				return prefs;
			}
		}

		public bool HasPreferences
		{
			get { return Preferences.Count > 0; }
		}

		private int _channel_id;

		public int ChannelId
		{
			// Any value below 1 counts as unset and is re-read on each get, from
			// RESERVATION.Channel or from Channels.NONE when there is no reservation. Once an id
			// of 1 or more is cached, later RESERVATION assignments do not change it; only the
			// setter does.
			get
			{ if(_channel_id < 1)
				{
					_channel_id = (int)(RESERVATION == null ? Channels.NONE : RESERVATION.Channel);
				}

				return _channel_id; 
			}

			set
			{
				_channel_id = value;
				RaisePropertyChanged(() => ChannelId);
				// ChannelText is derived from ChannelId, so it has to be re-announced as well.
				RaisePropertyChanged(() => ChannelText);
			}
		}

		public string ChannelText
		{
			get
			{
				IRsvnChannelService channel_serv = Mvx.Resolve<IRsvnChannelService>();

				return channel_serv.GetNameById(ChannelId);
			}	
		}

		public ReservationViewVModel(IMvxNavigationService navigationService)
			: base(navigationService) 
		{
		}

		public override string GetName()
		{
			// Returns an empty name for this view model.
			return string.Empty;
		}

		protected override void InitFromBundle(IMvxBundle data)
		{
			base.InitFromBundle(data);

			// An explicit id takes precedence over a notification payload; when both keys are
			// present, only the server load runs.
			if(data.Data.ContainsKey(Arguments.ARG_INIT_RSVN))
			{   
				// load from server
				int restaurant_id = 0;
				if(data.Data.ContainsKey(Arguments.ARG_INIT_RSVN_RESTAURANT)) 
				{
					// The restaurant id defaults to 0 when absent and is passed on to Load
					// unchanged.
					restaurant_id = Convert.ToInt32(data.Data[Arguments.ARG_INIT_RSVN_RESTAURANT]);
				}

				// int.Parse throws FormatException for a non-numeric id. RESERVATION is filled in
				// by Load's onSuccess callback, not by this call.
				Load(int.Parse(data.Data[Arguments.ARG_INIT_RSVN]), restaurant_id);
			}
			else if(data.Data.ContainsKey("rsvn_data"))
			{	
				// from notification
				string json_string = data.Data["rsvn_data"];

				if (json_string != null)
				{
					// The payload is parsed and assigned to the field directly, bypassing the
					// RESERVATION setter, so no change notifications are raised here. A null
					// payload leaves the reservation unset, and invalid JSON makes JObject.Parse
					// throw.
					var jo = JObject.Parse (json_string);
					this.reservation = Reservation.makeReservationModel (jo);
				}
			}

			// The comparison is ordinal and case-sensitive, so "True" does not set the flag.
			if (data.Data.ContainsKey ("dependent") && data.Data["dependent"].Equals("true"))
			{
				this.Dependent = true;
			}
		}

		public override void Prepare()
		{
			base.Prepare ();
		}

		public override void Prepare(Reservation rsvn)
		{
			// The reservation is assigned through the setter before base.Prepare runs, so bindings
			// are notified with data already in place.
			this.RESERVATION = rsvn;
			base.Prepare (rsvn);
		}

		/****************** BACKEND OPERATIONS ********************/

		private void Load(int rsvn_id, int restaurant_id = 0)
		{
			// Captured once when Load is called and shared by the callbacks below. It is true only
			// when no reservation is shown yet, so a refresh never flips InitLoading.
			var is_init_loading = (this.RESERVATION == null);
			ReservationHelper.Get (this, rsvn_id,
				new ResponseActionables () {
				onStart = (view_model, client) => {

					if (is_init_loading)
					{  
						this.InitLoading = true; 
					}
					
									if (LoadStartHandler != null)
									{ LoadStartHandler (view_model, client); }
								},
				onComplete = (view_model, client, msg) => {

					if (is_init_loading)
					{ 
						this.InitLoading = false; 
					}

				},
				onSuccess = (view_model, client, msg, json, str) => {
					// Going through the setter raises every property before UpdateValues runs.
					Reservation rsvn = Reservation.makeReservationModel (json);
					this.RESERVATION = rsvn;
					if (UpdateValues != null) { UpdateValues (); }
				}
			}, restaurant_id);
		}

		/******************** COMMANDS *************************/

		public override void Start ()
		{
			base.Start ();
		}

		/************************ SYS ACTION ******************/

		public void CheckinRsvnAction(Reservation rsvn)
		{
			// ReservationId must have a value, because .Value throws InvalidOperationException
			// otherwise. This action goes straight to the check-in screen with no confirmation
			// dialog, unlike confirm, cancel and check-out.
			ShowViewModel<CheckinVModel> (
				new 
				{ 
					show_tables = true,
					data_str = string.Empty,
					json_str = string.Empty,
					init_rsvn_id	= rsvn.ReservationId.Value
				});
		}

		private void RequestCheckoutRsvn(Reservation rsvn, Action<string, YesNoDialogVModel, YesNoChoice> ActionCallBackHandler)
		{
			// The dialog is built through NavigationHelper and cast because DoCheckoutRsvn later
			// needs this subtype to read TotalSpent. It is shown by IFactoryCheckoutYesNoViewModel
			// rather than by the plain yes/no factory.
			CheckoutYesNoDialogVModel viewModel = 
					(CheckoutYesNoDialogVModel)NavigationHelper.MakeViewModel (typeof(CheckoutYesNoDialogVModel));

			// The Name strings "checkout", "cancel" and "confirm" are the same strings that
			// ProcessYesNoResponse switches on.
			viewModel.Name = "checkout";
			viewModel.Title = cs.app.opt.utils.TextHelper.GetDisplayText ("title_checkout", "", "");
			viewModel.Message = string.Format (
				cs.app.opt.utils.TextHelper.GetDisplayText ("desc_checkout_rsvn", "", ""
				, new object[]
					{ PersonHelper.constructName(
						rsvn.Salutation
						, rsvn.Lastname
						, rsvn.Firstname
					)})
				, new object[0]);


			Mvx.Resolve<IFactoryCheckoutYesNoViewModel>().Show(viewModel, ActionCallBackHandler);
		}

		private void RequestCancelRsvn(Reservation rsvn, Action<string, YesNoDialogVModel, YesNoChoice> ActionCallBackHandler)
		{
			
			// Unlike the checkout prompt, the cancel and confirm messages also include the
			// reservation time.
			YesNoDialogVModel viewModel = new YesNoDialogVModel(Mvx.Resolve<IMvxNavigationService>())
					{
						Name = "cancel"
						, IconName = "images/Icons/icon_round_cancel_48_gray.png"
						, Title = cs.app.opt.utils.TextHelper.GetDisplayText ("title_cancel_reservation", "", "", new object[0])
						, Message = string.Format (
							cs.app.opt.utils.TextHelper.GetDisplayText ("desc_check_cancel_reservation", "", ""
							, new object[]
									{ PersonHelper.constructName(
												rsvn.Salutation
												, rsvn.Lastname
												, rsvn.Firstname
											)
									, DateTimeHelper.GetGeneralDateTimeDesc(rsvn.ReservationTime)
							
									})
							, new object[0]
								)
					};

			Mvx.Resolve<IFactoryYesNoViewModel>().Show(viewModel, ActionCallBackHandler);
		}

		private void RequestConfirmRsvn(Reservation rsvn, Action<string, YesNoDialogVModel, YesNoChoice> ActionCallBackHandler)
		{
			YesNoDialogVModel viewModel = 
				new YesNoDialogVModel(Mvx.Resolve<IMvxNavigationService>())
				{
					Name = "confirm"
					, IconName = "images/Icons/icon_round_confirm_48_green_01.png"
					, Title = cs.app.opt.utils.TextHelper.GetDisplayText ("title_confirm_reservation", "", "")
					, Message = string.Format (
						cs.app.opt.utils.TextHelper.GetDisplayText ("desc_check_confirm_reservation", "", ""
						, new object[]
						{ PersonHelper.constructName(
							rsvn.Salutation
							, rsvn.Lastname
							, rsvn.Firstname
						)
							, DateTimeHelper.GetGeneralDateTimeDesc(rsvn.ReservationTime)

						})
						, new object[0]
					)
				};

			Mvx.Resolve<IFactoryYesNoViewModel>().Show(viewModel, ActionCallBackHandler);
		}

		private void DoCancelRsvn(YesNoDialogVModel yesno_viewmodel)
		{
			ResponseActionables actionables = new ResponseActionables ()
			{				
				onStart = delegate(IMvxViewModel vm, HttpClient client)
				{
					// The dialog shows a loading state from request start until onComplete,
					// whichever way the request ends.
					yesno_viewmodel.SetAsLoading (true);
				},
				onComplete = delegate(IMvxViewModel vm, HttpClient client, HttpResponseMessage msg) {
					yesno_viewmodel.SetAsLoading (false);
				},
				onSuccess = delegate(IMvxViewModel vm, HttpClient client, HttpResponseMessage msg, JObject json, String str)
				{
					yesno_viewmodel.RequestClose ();

					// The status is set locally rather than read from the response, and LastUpdate
					// takes the current OPTDateTime.Now instead of a server timestamp. The toast
					// text comes from the response's "message" field.
					this.RESERVATION.SetReservationStatus (lanlaVo.cs.enums.reservation.ReservationStatus.CANCEL);

					string message = cs.app.opt.helpers.json.JsonHelper.getString (json, "message");
					DateTimeOffset updated_on = cs.app.opt.datetime.OPTDateTime.Now;
					RESERVATION.LastUpdate =  updated_on;

					Mvx.Resolve<IMessageDisplay> ().showToast (message);
					// Only fields of the existing reservation changed, so the setter never ran and
					// notifications must be raised explicitly.
					this.RaiseAllPropertiesChanged ();
				}
			};

			ReservationHelper.CancelReservation (this, this.RESERVATION.ReservationId.Value, actionables);
		}

		private void DoCheckoutRsvn(YesNoDialogVModel yesno_viewmodel)
		{
			// The cast throws InvalidCastException if a plain YesNoDialogVModel arrives;
			// RequestCheckoutRsvn is the only method here that builds this subtype.
			CheckoutYesNoDialogVModel viewmodel = (CheckoutYesNoDialogVModel)yesno_viewmodel;

			ResponseActionables actionables = new ResponseActionables ()
			{				
				onStart = delegate(IMvxViewModel vm, HttpClient client)
				{
					viewmodel.SetAsLoading (true);
				},
				onComplete = delegate(IMvxViewModel vm, HttpClient client, HttpResponseMessage msg) {
					viewmodel.SetAsLoading (false);
				},
				onSuccess = delegate(IMvxViewModel vm, HttpClient client, HttpResponseMessage msg, JObject json, String str)
				{
					viewmodel.RequestClose ();

					// A response without "check_id" stores 0 as CheckinId.
					int checkinId = cs.app.opt.helpers.json.JsonHelper.getInt (json, "check_id", 0);
					int rsvnId = cs.app.opt.helpers.json.JsonHelper.getInt (json, "reservation_id");
					int rsvnStatus = cs.app.opt.helpers.json.JsonHelper.getInt (json, "reservation_status");
					long checkinTimestamp = cs.app.opt.helpers.json.JsonHelper.getLong (json, "checkin_timestamp");
					long checkOutTimestamp = cs.app.opt.helpers.json.JsonHelper.getLong (json, "checkout_timestamp");
					long updated = cs.app.opt.helpers.json.JsonHelper.getLong (json, "last_update");
					DateTimeOffset updatedOn = DateTimeHelper.UnixTimeStampToLocalDateTime (updated);

					this.RESERVATION.Status = rsvnStatus;
					this.RESERVATION.CheckinId = checkinId;
					// UpdateCount is incremented locally instead of being taken from the response.
					this.RESERVATION.UpdateCount++;
					this.RESERVATION.LastUpdate = updatedOn;
				
					string message = cs.app.opt.utils.TextHelper.GetDisplayText (
						"msg_checkout_success_person", "", ""
						, new object[]
						{ PersonHelper.constructName(RESERVATION.Salutation, this.RESERVATION.Lastname, this.RESERVATION.Firstname) });

					Mvx.Resolve<IMessageDisplay> ().showToast (message);
					this.RaiseAllPropertiesChanged ();
				}
			};

			// CheckinId must have a value. The request sends the current time as the check-out
			// time and the amount entered in the dialog as the total spent.
			CheckHelper.CheckOut (
				this
				, this.RESERVATION.CheckinId.Value
				, cs.app.opt.datetime.OPTDateTime.Now
				, viewmodel.TotalSpent 
				, actionables);
			
		}


		private void DoConfirmRsvn(YesNoDialogVModel yesno_viewmodel)
		{
			ResponseActionables actionables = new ResponseActionables ()
				{				
					onStart = delegate(IMvxViewModel vm, HttpClient client)
						{
							yesno_viewmodel.SetAsLoading (true);
						},
					onComplete = delegate(IMvxViewModel vm, HttpClient client, HttpResponseMessage msg) {
									yesno_viewmodel.SetAsLoading (false);
								},
					onSuccess = delegate(IMvxViewModel vm, HttpClient client, HttpResponseMessage msg, JObject json, String str)
					{
						yesno_viewmodel.RequestClose ();

						// Falls back to the current status when the response lacks "status", so
						// the reservation keeps its status. This endpoint's toast text is read
						// from "msg", not "message" as in cancel.
						int new_status = cs.app.opt.helpers.json.JsonHelper.getInt (json, "status", this.RESERVATION.Status);
						string message = cs.app.opt.helpers.json.JsonHelper.getString (json, "msg");
						DateTimeOffset updated_on = cs.app.opt.helpers.datetime.DateTimeHelper.UnixTimeStampToLocalDateTime 
							(cs.app.opt.helpers.json.JsonHelper.getLong (json, "last_update"));

						this.RESERVATION.Status = new_status;
						this.RESERVATION.LastUpdate = updated_on;

						Mvx.Resolve<IMessageDisplay> ().showToast (message);
						this.RaiseAllPropertiesChanged ();
					}
				};
				
			ReservationHelper.ConfirmReservation (
				this
				, this.RESERVATION.ReservationId.Value
				, actionables);

		}


		private void ProcessYesNoResponse(string type, YesNoDialogVModel view_model, YesNoChoice choice)
		{
			// Any choice other than Yes closes the dialog with no request. On Yes the dialog stays
			// open in its loading state and is closed only by the chosen handler's onSuccess; an
			// unrecognized type does nothing.
			if (choice == YesNoChoice.Yes)
			{
				switch (type)
				{
					case "checkout": DoCheckoutRsvn (view_model); break;
					case "confirm": DoConfirmRsvn(view_model); break; 
					case "cancel": DoCancelRsvn(view_model); break;
				}
			}    
			else
			{
				view_model.RequestClose ();
			}

		}

		private void EditReservation()
		{
			// The bundle is resolved from the IoC container and carries the edit arguments to
			// MakeReservationVModel.
			IMvxBundle data = Mvx.Resolve<IMvxBundle>();

			IMvxJsonConverter jsonConverter = Mvx.Resolve<IMvxJsonConverter>();

			// Convert.ToString gives an empty string when ReservationId is null.
			data.Data [Arguments.ARG_INIT_RSVN] = Convert.ToString(RESERVATION.ReservationId);

			// Only the first assigned table is handed over, and TableNames is assumed to line up
			// index for index with TableIds.
			if (RESERVATION.TableIds.Count > 0)
			{
				data.Data ["init_table_id"] = RESERVATION.TableIds[0];
				data.Data["init_table_name"] = RESERVATION.TableNames[0];
			}

			// This view model is closed before the edit screen is shown.
			Close (this);

			NavigationHelper.ShowViewModel(typeof(MakeReservationVModel), data);
		}


		/// <summary>
		/// Wraps a Request* method in a command and routes the dialog's answer to
		/// ProcessYesNoResponse. RESERVATION is read when the command executes, not when it is
		/// created, so the cached commands act on whatever reservation is current.
		/// </summary>
		private MvxCommand GeneralYsNoCommand(Action<Reservation,Action<string, YesNoDialogVModel, YesNoChoice>> binder)
		{
			return new MvxCommand (() =>
			{
				binder (RESERVATION, delegate(string type, YesNoDialogVModel view_model, YesNoChoice choice)
				{
					ProcessYesNoResponse(type, view_model, choice);			
				});
			});
		}


		#region "Commands"

		private IMvxCommand _editRsvnCommand;
		public ICommand EditRsvn
		{
			// Each command is created on first access and cached in its backing field, so bindings
			// receive the same instance every time.
			get { return this._editRsvnCommand ?? (_editRsvnCommand = new MvxCommand (EditReservation)); }
		}

		private IMvxCommand _confirmRsvnCommand;
		public ICommand ConfirmRsvn
		{
			get { return this._confirmRsvnCommand ?? (_confirmRsvnCommand = GeneralYsNoCommand(RequestConfirmRsvn)); }
		}

		private IMvxCommand _cancelRsvnCommand;
		public ICommand CancelRsvn
		{
			get { return this._cancelRsvnCommand ?? (_cancelRsvnCommand =  GeneralYsNoCommand (RequestCancelRsvn)); }
		}

		private IMvxCommand _checkinCommand;
		public ICommand CheckinRsvn
		{
			get { return this._checkinCommand ?? (_checkinCommand = new MvxCommand(() => 
				{ 
					// Reads RESERVATION at execution time and navigates directly to check-in
					// without a dialog.
					CheckinRsvnAction(RESERVATION);
				})); }
		}
			
		private IMvxCommand _checkoutCommand;
		public ICommand CheckoutRsvn
		{
			get { return this._checkoutCommand ?? (_checkoutCommand = GeneralYsNoCommand (RequestCheckoutRsvn)); }
		}
		#endregion

	}
}
