/*
 * Wraps a ReservationAssignTablesVModel built for one reservation and re-raises its table
 * selection events through TableSelectedEvt, with this wrapper as the sender, so listeners see the
 * list view model rather than the inner one. Table assignment requests go straight to the inner
 * view model along with the caller's start, completion and success callbacks.
 */
using System;
using Newtonsoft.Json.Linq;
using MvvmCross.Core.Navigation;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.app.opt.ui.list;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.cs.enums.reservation;
using lanlaVo.cs.app.opt.helpers.datetime;
using Newtonsoft.Json;
using System.Net.Http;
using lanlaVo.cs.network.utils;

namespace lanlaVo.cs.view_models.reservation {
    public class ReservationAssignTablesListVModel : BaseViewModel
    {
        public Action<IMvxViewModel, TableStatusItemSelectedEvt> TableSelectedEvt;
        public Action<IMvxViewModel, JObject> TableMovedResultHandler;

        public ReservationAssignTablesListVModel(IMvxNavigationService navigationService, Reservation reservation) : base(navigationService) {
            AssignTablesVModel = new ReservationAssignTablesVModel(NavigationService, reservation);
            // The handler checks TableSelectedEvt when each event arrives, not at construction, so
            // a handler attached after the constructor still receives selections.
            AssignTablesVModel.ItemSelectedEvts += (object sender, TableStatusItemSelectedEvt evt) => {
                if(TableSelectedEvt != null) {
                    TableSelectedEvt((IMvxViewModel)this, evt);
                }
            };
        }

        public ReservationAssignTablesVModel AssignTablesVModel { get; private set; }

        public override string GetName() {
            return String.Empty;
        }

        public void DoAssignTable(Table table, Action OnAssignRequestStarted, Action OnAssignRequestCompleted, Action<JObject> OnAssignRequestSuccess) {
            if(AssignTablesVModel != null) {
                AssignTablesVModel.DoAssignTable(table, OnAssignRequestStarted, OnAssignRequestCompleted, OnAssignRequestSuccess);
            }
        }
    }
}
