/*
 * Drives the action buttons for a single reservation: view, edit, confirm, cancel, check in, check
 * out and assign tables, each exposed as a command that is created on first read and then cached.
 * Confirm, cancel and checkout first show a yes/no dialog. The command passes the current
 * Reservation and a callback to the matching action delegate, which builds and shows the dialog.
 * The answer then goes to ProcessYesNoResponse, which calls a Do method that sends the request. On
 * success the Do method updates Reservation in place, shows a toast and raises RequestClose and
 * ReservationUpdatedHandler. The Can properties derive which actions are available from the
 * reservation's status code and time, and two small view models at the end hold a table or open
 * the booking screen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

using System.Net.Http;
using lanlaVo.cs.app.opt.view_models;
using MvvmCross.Core.Navigation;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.app.opt.helpers.json;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.app.opt.datetime;
using lanlaVo.cs.helpers.reservation;
using MvvmCross.Platform;
using lanlaVo.cs.app.opt.helpers;
using lanlaVo.cs.app.opt.helpers.utils;
using lanlaVo.cs.enums.reservation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.Platform;
using lanlaVo.cs.app.opt.view_models.messaging;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.cs.helpers.restaurant;
using lanlaVo.cs.view_holders.reservation;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.opt.helpers.person;
using lanlaVo.cs.app.opt.ui;
using lanlaVo.cs.app.opt.view.messaging;
using lanlaVo.cs.services.reservation;

namespace lanlaVo.cs.view_models.reservation
{
    public class ReservationActionsVModel:ReservationSimpleVModel
    {
        
        /// <summary>
        /// These values equal the Name strings the Request methods give their dialogs, and
        /// ProcessYesNoResponse compares the type it receives against them, so renaming one side
        /// alone stops that action from running.
        /// </summary>
        public static class RsvnAction{
            public const string Confirm="confirm";
            public const string Cancel="cancel";
            public const string Checkout="checkout";

        }
        /// <summary>
        /// Raised with the changed reservation after a successful confirm, cancel or checkout, and
        /// once for each reservation that has an ID in a table-move result; ViewDestroy clears it.
        /// </summary>
        public Action<Reservation> ReservationUpdatedHandler;

        /// <summary>
        /// Raised before navigating to check-in, when a table move finishes, and after any
        /// successful confirm, cancel or checkout.
        /// </summary>
        public Action RequestClose;

        /// <summary>
        /// Only the dialog actions are wired here; the view, edit and assign-table actions stay
        /// null, so those commands do nothing until SetVHolder is called.
        /// </summary>
        public ReservationActionsVModel (IMvxNavigationService navigationService):base(navigationService) {
            Setup ();
        }

        /// <summary>
        /// SetVHolder and Setup assign different delegates, so their order does not matter; both
        /// must finish before the commands are first read.
        /// </summary>
        public ReservationActionsVModel (IMvxNavigationService navigationService,AbReservationItemViewHolder reservation):base(navigationService) {
            SetVHolder (reservation);
            Setup ();
        }

        
        /// <summary>
        /// Must run before the ConfirmRsvn, CancelRsvn or CheckoutRsvn getter is first used,
        /// because GeneralYsNoCommand keeps the delegate value it is handed at that moment.
        /// </summary>
        private void Setup(){
            ConfirmRsvnAction=RequestConfirmRsvn;
            CancelRsvnAction=RequestCancelRsvn;
            CheckoutRsvnAction = RequestCheckoutRsvn;
        }

        /// <summary>
        /// The dialog is made through NavigationHelper and cast to CheckoutYesNoDialogVModel; the
        /// explicit cast throws if a different type comes back. DoCheckoutRsvn later reads
        /// TotalSpent from this same dialog, so it must be shown through the checkout-specific
        /// factory.
        /// </summary>
        private void RequestCheckoutRsvn(Reservation rsvn,Action<string,YesNoDialogVModel,YesNoChoice> ActionCallBackHandler){

            var yesno_dialog = (CheckoutYesNoDialogVModel)NavigationHelper.MakeViewModel (typeof(CheckoutYesNoDialogVModel), null);
            yesno_dialog.Name = "checkout";
            yesno_dialog.Title = TextHelper.GetDisplayText ("title_checkout");

            yesno_dialog.Message =  string.Format(TextHelper.GetDisplayText ("desc_checkout_rsvn", "", "",
                PersonHelper.constructName(rsvn.Salutation,rsvn.Lastname,rsvn.Firstname)));
            var YesNoDialogVModel = Mvx.Resolve<IFactoryCheckoutYesNoViewModel>();
            YesNoDialogVModel.Show(yesno_dialog,ActionCallBackHandler);
        }


        /// <summary>
        /// Builds a gray cancel dialog whose message gets the guest name and the reservation time;
        /// it is shown through the plain yes/no factory.
        /// </summary>
        private void RequestCancelRsvn(Reservation rsvn,Action<string,YesNoDialogVModel,YesNoChoice> ActionCallBackHandler){
            var yesno_dialog = new YesNoDialogVModel(Mvx.Resolve<IMvxNavigationService> ());
            yesno_dialog.Name = "cancel";
            yesno_dialog.IconName="images/Icons/icon_round_cancel_48_gray.png";
            yesno_dialog.Title = TextHelper.GetDisplayText ("title_cancel_reservation");
            yesno_dialog.Message = string.Format (TextHelper.GetDisplayText ("desc_check_cancel_reservation", "", "",
                PersonHelper.constructName(rsvn.Salutation,rsvn.Lastname,rsvn.Firstname),
                DateTimeHelper.GetGeneralDateTimeDesc (rsvn.ReservationTime)));
            
            var YesNoDialogVModel = Mvx.Resolve<IFactoryYesNoViewModel>();
            YesNoDialogVModel.Show(yesno_dialog,ActionCallBackHandler);
        }

        /// <summary>
        /// Same shape as the cancel dialog with a green icon; the name "confirm" routes a Yes
        /// answer to DoConfirmRsvn.
        /// </summary>
        private void RequestConfirmRsvn(Reservation rsvn,Action<string,YesNoDialogVModel,YesNoChoice> ActionCallBackHandler){
            var yesno_dialog=new YesNoDialogVModel(Mvx.Resolve<IMvxNavigationService> ());

            yesno_dialog.Name="confirm";
            yesno_dialog.IconName="images/Icons/icon_round_confirm_48_green_01.png";
            yesno_dialog.Title = TextHelper.GetDisplayText ("title_confirm_reservation");
            yesno_dialog.Message = string.Format (TextHelper.GetDisplayText ("desc_check_confirm_reservation", "", "",
                PersonHelper.constructName(rsvn.Salutation,rsvn.Lastname,rsvn.Firstname),
                DateTimeHelper.GetGeneralDateTimeDesc (rsvn.ReservationTime)));


            var YesNoDialogVModel = Mvx.Resolve<IFactoryYesNoViewModel>();
            YesNoDialogVModel.Show(yesno_dialog,ActionCallBackHandler);
        }
        
        /// <summary>
        /// Sets Reservation from the holder's Item. The view and edit lambdas keep the holder and
        /// read its Item at run time for the ID, rather than using the rsvn argument.
        /// </summary>
        public void SetVHolder(AbReservationItemViewHolder reservation){
            this.Reservation = reservation.Item;
            ViewRsvnAction=((Reservation rsvn)=>{
                var bundle = Mvx.Resolve<IMvxBundle>();
                var json_svc=Mvx.Resolve<IMvxJsonConverter>();

                // The ID is passed as a string, and "dependent" is set to "true" for the detail
                // screen.
                bundle.Data["init_rsvn"]=Convert.ToString(reservation.Item.ReservationId);
                bundle.Data["dependent"]="true";
                ShowViewModel<ReservationViewVModel>(bundle);

            });

            EditRsvnAction=((Reservation rsvn)=>{
                var bundle = Mvx.Resolve<IMvxBundle>();
                var json_svc=Mvx.Resolve<IMvxJsonConverter>();

                bundle.Data["init_rsvn"]=Convert.ToString(reservation.Item.ReservationId);
                // When the reservation has at least one table, the first table's ID and name are
                // passed so the edit screen starts on that table; with none, neither key is set.
                if (rsvn.TableIds.Count>0) {
                    bundle.Data["init_table_id"]=reservation.Item.TableIds[0];
                    bundle.Data["init_table_name"]=reservation.Item.TableNames[0];
                }
                ShowViewModel<MakeReservationVModel>(bundle);
            }
            );

            // Opens the table-assignment list for this reservation. When a move finishes, this
            // view closes first, then each reservation affected by the move is re-parsed and
            // passed to ReservationUpdatedHandler.
            AssignTableAction=((Reservation rsvn)=>{
                IFactoryRsvnAssignTables rsvnAssignTables  = Mvx.Resolve <IFactoryRsvnAssignTables>();
                var rsvn_atm_vmodel = new ReservationAssignTablesListVModel(NavigationService,rsvn);
                rsvn_atm_vmodel.TableMovedResultHandler = (view_mode,obj)=>{
                    RequestClose?.Invoke ();

                    // Expected shape: {"related_tables": {"<key>": {"reservations": [ ... ]}}}.
                    // Each property value is one table object, and its key is not read.
                    if (obj ["related_tables"]!=null &&
                        obj ["related_tables"] as JObject != null) {
                        
                        var related_tables = obj ["related_tables"] as JObject;
                        var arr = new List<int> ();

                        foreach (var m_table in related_tables) {
                            var mini_table = m_table.Value as JObject;

                            // Tables without a "reservations" entry are skipped; parsed entries
                            // that lack an ID are not reported.
                            if (mini_table ["reservations"] != null) {
                                var rsvns = mini_table ["reservations"] as JArray;
                                foreach (var rsvn_json in rsvns) {
                                    var vm_rsvn = Reservation.makeReservationModel (rsvn_json as JObject);
                                    if (vm_rsvn.ReservationId.HasValue) {
                                        arr.Add (vm_rsvn.ReservationId.Value);
                                        ReservationUpdatedHandler?.Invoke (vm_rsvn);
                                    }
                                }
                            }
                        }
                    }
                };

                rsvnAssignTables.ShowViewModel(rsvn_atm_vmodel);

            }
            );

        }
        /// <summary>
        /// True once the current time is later than the reservation time; CanConfirm uses it to
        /// hide confirm for past bookings.
        /// </summary>
        public bool HasPast{
            get{
                return OPTDateTime.Now > this.Reservation.ReservationTime;
            }
        }

        /// <summary>
        /// A single Status int holds both a reservation status and an arrival status, split by
        /// ReservationHelper. Editing is allowed for tentative bookings, or for guests who have not
        /// arrived whose reservation status number is below 50.
        /// </summary>
        public bool CanEdit{
            get{
                return 
                    (ReservationHelper.GetReservationStatus(Reservation.Status)==ReservationStatus.TENTATIVE
                     || (ReservationHelper.GetArrivalStatus(Reservation.Status)==ReservationArrivalStatus.DEFAULT
                     && ((int)ReservationHelper.GetReservationStatus(Reservation.Status))<50));
                        
            }

        }

        /// <summary>
        /// The time window is under 21600 seconds on either side. With a reservation at 19:00,
        /// 13:30 gives 5.5 hours and passes, while 12:59 gives just over 6 hours and fails. The
        /// status must also be below 50, the arrival code below 7, and the arrival not a no-show.
        /// </summary>
        public bool CanCheckin{
            get{
                var helper=Mvx.Resolve<AbstractCommonActions>();
                //Time now must be within 6 hours of the time of reservation.
                return ((Math.Abs(DateTimeHelper.GetUnixSeconds (OPTDateTime.Now) - DateTimeHelper.GetUnixSeconds (Reservation.ReservationTime))<(6*60*60))
                && ((int)ReservationHelper.GetReservationStatus (Reservation.Status) < 50)
                    && ((int)ReservationHelper.GetArrivalStatus (Reservation.Status) < 7)
                    && ReservationHelper.GetArrivalStatus(Reservation.Status)!=ReservationArrivalStatus.NO_SHOW);
            }
        }

        /// <summary>
        /// Checkout is offered only while the arrival status is exactly CHECKED_IN.
        /// </summary>
        public bool CanCheckOut {
            get {
                return ReservationHelper.GetArrivalStatus (Reservation.Status) == ReservationArrivalStatus.CHECKED_IN;
            }
        }

        /// <summary>
        /// Uses the same two status thresholds as CanCheckin, but has no time window and no no-show
        /// exclusion.
        /// </summary>
        public bool CanCancel{
            get{
                //Only unchecked in reservation can be cancelled.
                return ((int)ReservationHelper.GetReservationStatus (Reservation.Status) < 50)
                    && ((int)ReservationHelper.GetArrivalStatus (Reservation.Status) < 7);
            }
        }

        /// <summary>
        /// Requires a future reservation in RESERVED status whose guest has not arrived yet.
        /// </summary>
        public bool CanConfirm{
            get{
                return !HasPast && ReservationHelper.GetReservationStatus (Reservation.Status) == ReservationStatus.RESERVED
                    && ReservationHelper.GetArrivalStatus (Reservation.Status) == ReservationArrivalStatus.DEFAULT;

            }
        }

        /// <summary>
        /// Returns false for every reservation.
        /// </summary>
        public bool CanAssign{
            get{
                return false;
            }
        }


        /// <summary>
        /// For Yes, the dialog stays open and the Do method closes it only on success; a null or
        /// unknown type does nothing. Any other choice closes the dialog straight away.
        /// </summary>
        private void ProcessYesNoResponse(string type,YesNoDialogVModel view_model,YesNoChoice choice){
            switch (choice) {
                case YesNoChoice.Yes:
                    if (type != null) {
                        switch (type) {
                            case RsvnAction.Checkout:
                                DoCheckoutRsvn (view_model);
                                break;
                            case RsvnAction.Confirm:
                                DoConfirmRsvn (view_model);
                                break;
                            case RsvnAction.Cancel:
                                DoCancelRsvn (view_model);
                                break;
                        }
                    }
                    break;
                default:
                    view_model.RequestClose.Invoke ();
                    break;
            }
        }

        /// <summary>
        /// The start and complete callbacks toggle the dialog's loading state. On success the
        /// status becomes CANCEL locally, LastUpdate is set from the device clock instead of the
        /// server, and the server's "message" text is shown as a toast. Only start, complete and
        /// success callbacks are set here.
        /// </summary>
        private void DoCancelRsvn(YesNoDialogVModel yesno_viewmodel){
            
            var callbacks=new ResponseActionables();
            callbacks.onStart = (vm,client) =>{
                yesno_viewmodel.SetAsLoading.Invoke (true);
            };

            callbacks.onComplete = (vm,client,msg) =>{
                yesno_viewmodel.SetAsLoading.Invoke (false);
            };

            callbacks.onSuccess = (vm,client,msg, json,str)=>{

                yesno_viewmodel.RequestClose.Invoke ();
                Reservation.SetReservationStatus (ReservationStatus.CANCEL);
                //banner message
                var rsvn_cancel_text=JsonHelper.getString(json,"message","");
                Reservation.LastUpdate=OPTDateTime.Now;

                Mvx.Resolve<IMessageDisplay>().showToast(rsvn_cancel_text,0);

                RequestClose?.Invoke ();
                //Update UI
                ReservationUpdatedHandler?.Invoke (Reservation);
            };

            // ReservationId must have a value; reading Value on an empty nullable throws before
            // any request is sent.
            ReservationHelper.CancelReservation(this,Reservation.ReservationId.Value,callbacks);

        }

        /// <summary>
        /// The dialog must be the CheckoutYesNoDialogVModel made in RequestCheckoutRsvn; the
        /// as-cast yields null for any other type. On success the server's status, check ID and
        /// last-update timestamp replace the local values, with 0 for any missing key, and
        /// UpdateCount grows by one.
        /// </summary>
        private void DoCheckoutRsvn(YesNoDialogVModel yesno_viewmodel){
            var viewmodel = yesno_viewmodel as lanlaVo.cs.view_models.restaurant.CheckoutYesNoDialogVModel;
            var callbacks=new ResponseActionables();
            callbacks.onStart = (vm,client) =>{
                viewmodel.SetAsLoading.Invoke (true);
            };

            callbacks.onComplete = (vm,client,msg) =>{
                viewmodel.SetAsLoading.Invoke (false);
            };

            callbacks.onSuccess = (vm,client,msg, json,str)=>{

                viewmodel.RequestClose.Invoke ();
                int check_id=JsonHelper.getInt(json,"check_id",0);
                var rsvn_id=JsonHelper.getInt(json,"reservation_id",0);//No usage
                var status=JsonHelper.getInt(json,"reservation_status",0);
                var check_in=JsonHelper.getLong(json,"checkin_timestamp",0);//No usage
                var check_out=JsonHelper.getLong(json,"checkout_timestamp",0);//No usage
                var last_update=JsonHelper.getLong(json,"last_update",0);
                Reservation.Status=status;
                Reservation.CheckinId=check_id;
                Reservation.UpdateCount+=1;
                // The server's last_update is read as a Unix timestamp and converted to local
                // time, so a missing key gives the local time for 0.
                Reservation.LastUpdate=DateTimeHelper.UnixTimeStampToLocalDateTime(last_update);

                var checkout_text=TextHelper.GetDisplayText("msg_checkout_success_person", "", "",
                    PersonHelper.constructName(Reservation.Salutation,Reservation.Lastname,Reservation.Firstname));

                Mvx.Resolve<IMessageDisplay>().showToast(checkout_text,0);

                RequestClose?.Invoke ();
                //Update UI
                ReservationUpdatedHandler?.Invoke (Reservation);
            };

            // Sends the existing check-in ID, which must be set, the current time, and the total
            // the user entered on the dialog.
            CheckHelper.CheckOut (this,Reservation.CheckinId.Value,OPTDateTime.Now,viewmodel.TotalSpent, callbacks);

        }

        /// <summary>
        /// On success the server's "status" replaces the local one, keeping the current value if
        /// the key is missing, and the "msg" text is shown. The cancel handler reads "message"
        /// instead.
        /// </summary>
        private void DoConfirmRsvn(YesNoDialogVModel yesno_viewmodel){
            var callbacks=new ResponseActionables();
            callbacks.onStart = (vm,client) =>{
                yesno_viewmodel.SetAsLoading.Invoke (true);
            };

            callbacks.onComplete = (vm,client,msg) =>{
                yesno_viewmodel.SetAsLoading.Invoke (false);
            };

            callbacks.onSuccess = (vm,client,msg, json,str)=>{

                yesno_viewmodel.RequestClose.Invoke ();

                int status=JsonHelper.getInt(json,"status",Reservation.Status);
                var success_text=JsonHelper.getString(json,"msg","");
                var last_updated=DateTimeHelper.UnixTimeStampToLocalDateTime(JsonHelper.getLong(json,"last_update",0));
                Reservation.Status=status;
                Reservation.LastUpdate = last_updated;

                Mvx.Resolve<IMessageDisplay>().showToast(success_text,0);

                RequestClose?.Invoke ();

                ReservationUpdatedHandler?.Invoke (Reservation);
            };

            ReservationHelper.ConfirmReservation (this, Reservation.ReservationId.Value, callbacks);

        }


        /// <summary>
        /// The view, edit and assign delegates are set only in SetVHolder. The three dialog
        /// delegates are public and can be replaced, but only before their command is first read.
        /// </summary>
        private Action<Reservation> ViewRsvnAction { get; set; }
        private Action<Reservation> EditRsvnAction {get;set;}
        public Action<Reservation,Action<string,YesNoDialogVModel,YesNoChoice>> ConfirmRsvnAction{get;set;}
        public Action<Reservation,Action<string,YesNoDialogVModel,YesNoChoice>> CancelRsvnAction{get;set;}
        public Action<Reservation,Action<string,YesNoDialogVModel,YesNoChoice>> CheckoutRsvnAction{get;set;}
        private Action<Reservation> AssignTableAction {get;set;}

        /// <summary>
        /// This view closes before the check-in screen opens. The screen receives checkinTable
        /// true, empty pax and md values, and the reservation's ID.
        /// </summary>
        public void CheckinRsvnAction(Reservation rsvn){
            RequestClose?.Invoke ();
            ShowViewModel<CheckinVModel>(new {
                checkinTable=true,
                init_pax="",
                init_md="",
                init_rsvn_id=rsvn.ReservationId
            });
        }

        /// <summary>
        /// Called after ProcessYesNoResponse with the dialog type and the choice, for every answer,
        /// including No.
        /// </summary>
        public Action<string,YesNoChoice> Callback { get; set; }

        /// <summary>
        /// The Reservation is read each time the command runs, while binder is fixed when the
        /// command is built; a null binder makes the command do nothing.
        /// </summary>
        private MvxCommand GeneralYsNoCommand(Action<Reservation,Action<string,YesNoDialogVModel,YesNoChoice>> binder){
            Action<string,YesNoDialogVModel,YesNoChoice> vm_callBackAction= (string type,YesNoDialogVModel view_model,YesNoChoice choice)=>{
                ProcessYesNoResponse (type,view_model,choice);
                Callback?.Invoke(type,choice);
            };
            return new MvxCommand(()=>{
                binder?.Invoke(Reservation,vm_callBackAction);
            });
        }

        /// <summary>
        /// Each command is built on the first get and cached, so every binding receives the same
        /// instance.
        /// </summary>
        private IMvxCommand _viewRsvnCommand;
        public ICommand ViewRsvn {
            get {
                _viewRsvnCommand = _viewRsvnCommand ?? new MvxCommand(()=>{
                    ViewRsvnAction?.Invoke(Reservation);
                });
                return _viewRsvnCommand;
            }
        }

        private IMvxCommand _editRsvnCommand;
        public ICommand EditRsvn {
            get {
                _editRsvnCommand = _editRsvnCommand ?? new MvxCommand(()=>{
                    EditRsvnAction?.Invoke(Reservation);
                });
                return _editRsvnCommand;
            }
        }

        private IMvxCommand _confirmRsvnCommand;
        public ICommand ConfirmRsvn{
            get{
                _confirmRsvnCommand=_confirmRsvnCommand??GeneralYsNoCommand(ConfirmRsvnAction);
                return _confirmRsvnCommand;
            }
        }

        private IMvxCommand _cancelRsvnCommand;
        public ICommand CancelRsvn{
            get{
                _cancelRsvnCommand=_cancelRsvnCommand??GeneralYsNoCommand(CancelRsvnAction);
                return _cancelRsvnCommand;
            }
        }

        private IMvxCommand _assignTbCommand;
        public ICommand AssignTable{
            get{
                _assignTbCommand=_assignTbCommand??new MvxCommand(()=>{
                    AssignTableAction?.Invoke(Reservation);
                });
                return _assignTbCommand;
            }
        }

        private IMvxCommand _checkinCommand;
        public ICommand CheckinRsvn{
            get{
                _checkinCommand=_checkinCommand??new MvxCommand(()=>{
                    CheckinRsvnAction(Reservation);
                });
                return _checkinCommand;
            }
        }

        private IMvxCommand _checkoutCommand;
        public ICommand CheckoutRsvn{
            get{
                _checkoutCommand=_checkoutCommand??GeneralYsNoCommand(CheckoutRsvnAction);
                return _checkoutCommand;
            }
        }

        /// <summary>
        /// Clearing the handler after the base call means that a success callback arriving after
        /// the view is gone no longer reaches the old listener.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing=true)
        {
            base.ViewDestroy (viewFinishing);
            ReservationUpdatedHandler=null;
        }

    }
    /// <summary>
    /// Holds the table it was constructed with; only this class or its subclasses can replace it,
    /// and its name is empty.
    /// </summary>
    public class ReservationListOfTableVModel:BaseViewModel{

        public Table Table{
            get;
            protected set;
        }

        public ReservationListOfTableVModel (IMvxNavigationService navigationService,Table table) :base(navigationService){
            Table = table;
        }

        public override string GetName ()
        {
            return string.Empty;
        }

    }


    /// <summary>
    /// Has the name "reservation_enquiry". Its init and start steps only call the base class, and
    /// ShowMakeRsvnVModel passes the caller's bundle unchanged to the booking screen.
    /// </summary>
    public class ReservationEnquiryListVModel:BaseViewModel{

        public ReservationEnquiryListVModel (IMvxNavigationService navigationService):base(navigationService){
        }

        public override string GetName ()
        {
            return "reservation_enquiry";
        }

        

        protected override void InitFromBundle (IMvxBundle parameters){
            base.InitFromBundle (parameters);

        }

        public override void Start ()
        {
            base.Start ();
        }

        public void ShowMakeRsvnVModel(IMvxBundle bundle){
            
            ShowViewModel<MakeReservationVModel>(bundle);
        }




    }
}
