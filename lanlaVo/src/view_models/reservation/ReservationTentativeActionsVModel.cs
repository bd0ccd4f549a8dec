/*
 * Lets staff approve or reject a tentative reservation with an optional message. Each command
 * rebuilds the full reservation form from the held Reservation, adds the message and a response
 * code, and hands it to ReservationHelper.Save with callbacks. Those callbacks drive IsLoading,
 * which in turn fires the start and finish loading events, and on success they raise SuccessEvt
 * and then close the dialog. ViewDestroy clears every outside callback so the view model stops
 * reaching a view that is gone.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Newtonsoft.Json.Linq;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.app.opt.ui.list;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.cs.enums.reservation;
using lanlaVo.cs.app.opt.helpers.datetime;
using Newtonsoft.Json;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.helpers.reservation;
using System.Linq.Expressions;

namespace lanlaVo.cs.view_models.reservation {
    public class ReservationTentativeActionsVModel : BaseViewModel {
        public Action CloseDialog;

        private Reservation _reservation;
        private string _message = string.Empty;
        private bool _is_loading = false;

		public event OnStartLoading startLoadingEvt;
		public event OnFinishedLoading finishLoadingEvt;

		public event OnSuccess SuccessEvt;

        private IMvxCommand _saveAsApprovedCommand;
        private IMvxCommand _saveAsRejectedCommand;

        public delegate void OnStartLoading(object sender);
        public delegate void OnFinishedLoading(object sender);
        public delegate void OnSuccess(object sender, JObject json);

        public Reservation Reservation { get { return _reservation; } }
        public string Message {
            get { return _message; }
            set {
                _message = value;
                RaisePropertyChanged(() => Message);
            }
        }

        public bool IsLoading {
            get { return _is_loading; }
            set { 
                // The equality check means setting the same value again fires neither the property
                // change nor a loading event, so start and finish events come once per transition.
                if (_is_loading != value) {
                    _is_loading = value;
                    RaisePropertyChanged(() => IsLoading);

                    if (IsLoading) {
                        if (startLoadingEvt != null) {
                            startLoadingEvt(this);
                        }
                    } else {
                        if (finishLoadingEvt != null) {
                            finishLoadingEvt(this);
                        }
                    }
                }
            }
        }

		public ReservationTentativeActionsVModel(IMvxNavigationService navigationService, Reservation rsvn) : base(navigationService) {
            _reservation = rsvn;
		}

		public override string GetName() {
			return string.Empty;
		}

		public override void ViewDestroy(bool viewFinishing = true) {
			base.ViewDestroy(viewFinishing);
			// With these cleared, a request still running after teardown finds SuccessEvt and
			// CloseDialog null in its success callback and calls neither.
			startLoadingEvt = null;
			finishLoadingEvt = null;
			SuccessEvt = null;
            CloseDialog = null;
		}

        private void Save(bool approved) {
            var formValues = new Dictionary<string, object>();
            var mergedIds = this.Reservation.TableIds;

            formValues.Add("reservation_type", Convert.ToInt32(ReservationTypes.TENTATIVE_RESERVATION));
            formValues.Add("reservation_id", this.Reservation.ReservationId);
            // Date and time of the reservation go as two separate fields, one in the database date
            // format and one in 24-hour time format.
            formValues.Add("selected-date", DateTimeHelper.ToString(this.Reservation.ReservationTime, DateTimeHelper.DEFAULT_DB_DATE_FORMAT));
            formValues.Add("selected-time", DateTimeHelper.ToString(this.Reservation.ReservationTime, DateTimeHelper.DEFAULT_TIME_24_FORMAT));
            formValues.Add("salutation", this.Reservation.Salutation);
            // Null text fields are sent as empty strings; Salutation, the counts, the table ids
            // and Message are added as they are.
            formValues.Add("firstname", this.Reservation.Firstname ?? "");
            formValues.Add("lastname", this.Reservation.Lastname ?? "");
            formValues.Add("contact_tel", this.Reservation.ContactNumber ?? "");
            formValues.Add("email", this.Reservation.Email ?? "");
            formValues.Add("party_name", this.Reservation.PartyName ?? "");
            formValues.Add("guest_count", this.Reservation.GuestCount);
            formValues.Add("child_count", this.Reservation.ChildCount);
            formValues.Add("additional_request", this.Reservation.AdditionalRequest ?? "");
            formValues.Add("pp", 1);
            formValues.Add("assign_tables", mergedIds);
            formValues.Add("manual", 1);

            formValues.Add("tentative_note", Message);
            // The response is encoded as the string "1" for approval and "2" for rejection, so
            // Save(true) posts tentative_response "1".
            formValues.Add("tentative_response", (approved ? "1" : "2"));

            var act = new ResponseActionables() {
                onComplete = (view_model, client, msg) => {
                    // Completion sets IsLoading back to false, which fires finishLoadingEvt if it
                    // was true.
                    IsLoading = false;
                },
                onError = (view_model, client, msg, json, str) => {
                    
                },
                onStart = (view_model, client) => {
                    IsLoading = true;
                },
                onSuccess = (vm, client, msg, json, str) => {
                    // SuccessEvt runs before CloseDialog, so listeners receive the returned JSON
                    // while the dialog is still open.
                    if (SuccessEvt != null) {
                        SuccessEvt(vm, json);
                    }
                    if (CloseDialog != null) {
                        CloseDialog.Invoke();
                    }
                }
            };

            ReservationHelper.Save(this, formValues, act);
        }

        /// <summary>
        /// Each command is created on first read and cached in its backing field, so bindings get
        /// the same instance every time.
        /// </summary>
        public ICommand SaveAsApproved => _saveAsApprovedCommand ?? (_saveAsApprovedCommand = new MvxCommand(() =>
        {
            Save(true);
        }));

        public ICommand SaveAsRejected => _saveAsRejectedCommand ?? (_saveAsRejectedCommand = new MvxCommand(() =>
        {
            Save(false);
        }));
	}
}
