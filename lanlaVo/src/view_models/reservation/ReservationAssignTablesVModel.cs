/*
 * Moves an existing reservation to another table, on top of a table-status list. Load fetches
 * table status at the reservation's own time and guest count. DoAssignTable sends the move request
 * and maps its start and completion onto the caller's callbacks. On success it shows any server
 * message as a toast before calling the caller's success callback; on failure it decodes the
 * errors into a dialog instead.
 */
using System;
using System.Net.Http;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.ui;
using lanlaVo.cs.app.opt.ui.handlers;
using lanlaVo.cs.helpers.reservation;
using lanlaVo.cs.helpers.restaurant;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.view_models.restaurant;

namespace lanlaVo.cs.view_models.reservation
{
    public class ReservationAssignTablesVModel : TableStatusVModel
    {
        public Reservation Reservation { get; private set; }
        
        public ReservationAssignTablesVModel(IMvxNavigationService navigationService, Reservation rsvn) : base (navigationService)
        {
            this.Reservation = rsvn;
        }

        /// <summary>
        /// Every callback may be null and is then skipped. Reservation.ReservationId must have a
        /// value, because its Value is read when the request is built.
        /// </summary>
        public void DoAssignTable(Table table, Action OnAssignRequestStarted, Action OnAssignRequestCompleted, Action<JObject> OnAssignRequestSuccess)
        {
            var response_actionables = new ResponseActionables()
                {   onStart     = (IMvxViewModel view_model, HttpClient client) => 
                                    { OnAssignRequestStarted?.Invoke(); } ,
                    onComplete  = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg) =>
                                    { OnAssignRequestCompleted?.Invoke(); } ,
                    onSuccess   = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json, string str) =>
                                    {
                                        // A toast appears only when the response JSON carries a
                                        // "msg" field; OnAssignRequestSuccess runs either way.
                                        if (json["msg"] != null)
                                        {
                                            string str_msg = (string)json["msg"];
                                            Mvx.Resolve<IMessageDisplay>().showToast(str_msg, 0);
                                        }

                                        OnAssignRequestSuccess?.Invoke(json);
                                    } ,
                    onError     = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json, string str) =>
                                    {
                                        // Errors go to the registered AbstractErrorHandler, which
                                        // decodes the JSON body before showing the dialog;
                                        // OnAssignRequestSuccess is not called on this path.
                                        var handler = Mvx.Resolve<AbstractErrorHandler>();
                                        handler.decode(json);
                                        
                                        handler.showErrorsAsDialog();
                                    } 
                };
            ReservationHelper.MoveReservation(this, Reservation.ReservationId.Value, table.Id, response_actionables);

        }
        
        public override void Load()
        {
            // Unlike MakeReservationTableVModel, this passes the whole Reservation rather than an
            // id as the fourth argument.
            TableHelper.GetStatusAtTime(this, Reservation.ReservationTime, Reservation.GuestCount, Reservation, GetResponseHandler());
        }
    }
}
