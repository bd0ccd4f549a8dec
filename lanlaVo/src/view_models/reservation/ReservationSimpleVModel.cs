/*
 * Presents one Reservation as display-ready strings and flags for binding. Times are formatted
 * through DateTimeHelper, counts and names are passed through, and the Has properties tell the
 * view whether optional parts have content. Every getter reads the Reservation on demand, so
 * replacing Reservation raises change notifications for all properties and the bindings refresh
 * together. The one-argument constructor leaves Reservation null, and the getters assume it has
 * been set before they are read.
 */
using System;
using Plugin.Connectivity;
using Newtonsoft.Json.Linq;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Core.Navigation;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.cs.enums.reservation;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.helpers.reservation;

namespace lanlaVo.cs.view_models.reservation
{
    public class ReservationSimpleVModel : BaseViewModel
    {
        private Reservation _rsvn;
        public Reservation Reservation
        {
            get { return _rsvn; }
            set { _rsvn = value; this.RaiseAllPropertiesChanged(); }
        }

        public override string GetName()
        {
            return string.Empty;
        }

        public ReservationSimpleVModel(IMvxNavigationService navigationService) : base(navigationService) {}
        public ReservationSimpleVModel(IMvxNavigationService navigationService, Reservation rsvn) : base(navigationService) {
            this.Reservation = rsvn;
        }

        public string ArrivalDate {
            get { return DateTimeHelper.GetDefaultDateDesc(this.Reservation.ReservationTime); }
        }

        public string ArrivalDateHour {
            // The hour, minute and AM/PM parts are formatted separately so the view can lay them
            // out apart; ArrivalDateMinAndAm joins the last two with a single space.
            get { return DateTimeHelper.ToString(this.Reservation.ReservationTime, "hh"); }
        }

        public string ArrivalDateMinOnly {
            get { return DateTimeHelper.ToString(this.Reservation.ReservationTime, "mm"); }
        }

        public string ArrivalDateAmPm {
            get { return DateTimeHelper.ToString(this.Reservation.ReservationTime, "tt"); }
        }

        public string ArrivalDateMinAndAm {
            get { return ArrivalDateMinOnly + " " + ArrivalDateAmPm; }
        }

        /// <summary>
        /// The result reads "~", then the departure hour, then " : ", then the minute-and-meridiem
        /// text from ExpectedDepartureTimeMinute.
        /// </summary>
        public string ExpectedDepartureTimeDesc {
            get { return ExpectedDepartureTimeHour + " : " + ExpectedDepartureTimeMinute; }
        }

        public string ExpectedDepartureTimeHour {
            get {
                return "~" + DateTimeHelper.ToString(this.Reservation.ExpectedDepartureTime, "hh");
            }
        }

        public string ExpectedDepartureTimeMinute {
            get {
                return DateTimeHelper.ToString(this.Reservation.ExpectedDepartureTime, "mmtt");
            }
        }

        public string ArrivalDuration {
            get {
                // Both times are turned into Unix seconds and multiplied by 1000, so
                // GetDurationDesc receives millisecond values; an arrival 5400 seconds before
                // departure is passed as two values 5,400,000 apart.
                return DateTimeHelper.GetDurationDesc(DateTimeHelper.GetUnixSeconds(this.Reservation.ReservationTime) * 1000,
                    DateTimeHelper.GetUnixSeconds(this.Reservation.ExpectedDepartureTime) * 1000);
            }
        }

        public int GuestCount {
            get { return this.Reservation.GuestCount; }
        }

        public bool HasChildren {
            get { return this.Reservation.ChildCount > 0; }
        }

        public int ChildCount {
            get { return this.Reservation.ChildCount; }
        }

        /// <summary>
        /// The count and the localized "label_children" text are joined by a space, so 2 children
        /// give "2 " followed by that label.
        /// </summary>
        public string ChildCountWithDesc {
            get { return this.Reservation.ChildCount + " " + TextHelper.GetDisplayText("label_children"); }
        }

        public string ConfirmCode {
            get { return this.Reservation.Code; }
        }

        public string Firstname {
            get { return this.Reservation.Firstname; }
        }

        public bool HasFirstname {
            get { return !String.IsNullOrEmpty(this.Reservation.Firstname); }
        }

        public string Lastname {
            get { return this.Reservation.Lastname; }
        }

        public bool HasLastname {
            get { return !String.IsNullOrEmpty(this.Reservation.Lastname); }
        }

        public int Status {
            get { return this.Reservation.Status; }
        }

        public int NotesCount {
            get { return this.Reservation.NotesCount; }
        }

        public bool HasNotes {
            get { return this.Reservation.NotesCount > 0; }
        }

		public string CreatedTime {
			get {
				// Returns an empty string when CreatedTime is null, so bindings never receive
				// null; HasCreatedTime lets the view hide the field instead.
				string time = "";
				if (this.Reservation.CreatedTime.HasValue) {
                    time = DateTimeHelper.ToString(this.Reservation.CreatedTime, DateTimeHelper.DEFAULT_DATETIME_FORMAT);
				}
				return time;
			}
		}

		public bool HasCreatedTime {
			get {
				return this.Reservation.CreatedTime.HasValue;
			}
		}

		public string UpdatedTime {
			get {
				// Same empty-string fallback as CreatedTime, driven by LastUpdate.
				string time = "";
                if (this.Reservation.LastUpdate.HasValue) {
                    time = DateTimeHelper.ToString(this.Reservation.LastUpdate, DateTimeHelper.DEFAULT_DATETIME_FORMAT);
				}
				return time;
			}
		}

		public bool HasUpdated {
			get {
				return this.Reservation.LastUpdate.HasValue;
			}
		}

		public string AdditionalRequest {
			get {
				return this.Reservation.AdditionalRequest;
			}
		}

		public bool HasAdditionalRequest {
			get {
				return !String.IsNullOrEmpty(this.Reservation.AdditionalRequest);
			}
		}

        /// <summary>
        /// True only when Channel equals Channels.WEB; any other channel value gives false.
        /// </summary>
        public bool IsWebReservation {
            get { return this.Reservation.Channel == Channels.WEB; }
        }

        public bool HasConfirmed {
            get {
                // The raw integer Status is first mapped through
                // ReservationHelper.GetReservationStatus, and only the CONFIRMED result counts as
                // confirmed.
                return ReservationHelper.GetReservationStatus(this.Reservation.Status) == ReservationStatus.CONFIRMED;
            }
        }

        public string ArrivalDateDesc {
            get { return this.Reservation.ArrivalDateDesc; }
        }
    }
}
