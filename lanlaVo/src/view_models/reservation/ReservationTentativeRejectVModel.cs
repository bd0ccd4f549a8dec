/*
 * Offers a fixed list of reasons for rejecting a tentative reservation and, when one is picked,
 * saves the booking as rejected with that reason as its note. Prepare builds the title and the
 * items from label keys. DoSelectedItem turns the reservation's fields into a form and sends it
 * through ReservationHelper.Save. The request's start and completion callbacks drive IsLoading,
 * and its success callback closes the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MvvmCross.Core.Navigation;
using MvvmCross.Platform;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.app.opt.ui.list;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.cs.enums.reservation;
using lanlaVo.cs.app.opt.helpers.datetime;
using Newtonsoft.Json;
using System.Net.Http;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.helpers.reservation;

namespace lanlaVo.cs.view_models.reservation {
    /// <summary>
    /// Rejection by picking a preset reason; the list result is true once the save succeeds.
    /// </summary>
    public class ReservationTentativeRejectVModel : AbstractOptionsListVModel<bool>
    {
        private Reservation _reservation;

        public Reservation Reservation { get { return _reservation; } }

        public ReservationTentativeRejectVModel(IMvxNavigationService navigationService, Reservation rsvn) : base(navigationService) {
            _reservation = rsvn;
        }

        public override void Prepare() {
            // Title and Items are set after the base preparation, and Items is a new collection
            // each time, so calling Prepare again replaces the reasons instead of adding
            // duplicates.
            base.Prepare();

            Title = TextHelper.GetDisplayText("title_reject_reason_list");

            // These keys both look up the shown text and serve as item names; the key, not the
            // translated text, is sent as the note.
            List<string> labels = new List<string> {
                "reject_reason_fullhouse",
                "reject_reason_date_not_available",
                "reject_reason_time_not_available",
                "reject_reason_close_for_private_function",
                "reject_reason_close_on_desired_date",
                "reject_reason_close_for_other_reason"
            };

            Items = new ObservableCollection<OptionsListItem>();
            // Items keep the order of the labels list, so the first reason shown is the fullhouse
            // one.
            foreach (var label in labels) {
                Items.Add(new OptionsListItem(TextHelper.GetDisplayText(label), label));
            }
        }

        /// <summary>
        /// The form matches the one ReservationTentativeActionsVModel sends on reject, except that
        /// the note is the chosen label key instead of typed text; the reservation time is split
        /// into a date and a 24-hour time.
        /// </summary>
        public override void DoSelectedItem(OptionsListItem selected_item) {
            var formValues = new Dictionary<string, object>();
            // The current table ids are sent back as they stand under assign_tables.
            var mergedIds = this.Reservation.TableIds;

            formValues.Add("reservation_type", Convert.ToInt32(ReservationTypes.TENTATIVE_RESERVATION));
            formValues.Add("reservation_id", this.Reservation.ReservationId);
            formValues.Add("selected-date", DateTimeHelper.ToString(this.Reservation.ReservationTime, DateTimeHelper.DEFAULT_DB_DATE_FORMAT));
            formValues.Add("selected-time", DateTimeHelper.ToString(this.Reservation.ReservationTime, DateTimeHelper.DEFAULT_TIME_24_FORMAT));
            formValues.Add("salutation", this.Reservation.Salutation);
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

            // Name holds the label key given as the second OptionsListItem argument.
            formValues.Add("tentative_note", selected_item.Name);
            // The response is always "2", the reject code, since this list only rejects.
            formValues.Add("tentative_response", "2");

            // IsLoading is set true when the request starts and false when it completes, whether
            // it succeeded or failed.
            var act = new ResponseActionables() {
                onComplete = (view_model, client, msg) => {
                    IsLoading = false;
                },
                onError = (view_model, client, msg, json, str) => {

                },
                onStart = (view_model, client) => {
                    IsLoading = true;
                },
                onSuccess = (vm, client, msg, json, str) => {
                    // The completion source is settled before closing, so the caller awaiting the
                    // result sees true; on error it stays pending and the list stays open.
                    CloseCompletionSource.SetResult(true);
                    base.Close(this);
                }
            };

            // Nothing after this line waits for the request; the outcome is handled only in the
            // callbacks above.
            ReservationHelper.Save(this, formValues, act);
        }
    }
}
