/*
 * Holds the table a user picks for a new reservation, by wrapping a MakeReservationTableVModel
 * built for a guest count and time. The constructor uses the current time when none is given,
 * converts it to Unix seconds and builds the inner model. Assigning TableStatusVM subscribes to
 * that model's selection event, so SelectedTable follows the user's choice.
 */
using System;
using MvvmCross.Core.Navigation;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.app.opt.datetime;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.view_models.restaurant;

namespace lanlaVo.cs.view_models.reservation
{
    public class MakeReservationTableListVModel : BaseViewModel
    {
        private MakeReservationTableVModel _vm;

        /// <summary>
        /// Guest count and time are read through TableStatusVM, so they always reflect the inner
        /// model's current values rather than a copy.
        /// </summary>
        private int GuestCount { get { return TableStatusVM.GuestCount; } }
        private DateTimeOffset Time { get { return TableStatusVM.Time; } }

        public Table                                                SelectedTable { get; private set; }

        public override string GetName() { return string.Empty; }
        /// <summary>
        /// Each assignment attaches handlers to the new model; a model assigned later adds its own
        /// handlers in the same way.
        /// </summary>
        public MakeReservationTableVModel TableStatusVM 
        {   get { return _vm; }
            set
            {
                _vm = value;
                _vm.ItemSelectedEvts += (sender, evt) =>
                {
                    SelectedTable = evt.Table;
                };
                _vm.LoadStartHandler += (sender, evt) =>
                {
                };
                _vm.LoadCompleteHandler += (sender, evt) =>
                {
                };
            }
        }

        public EventHandler<TableStatusItemSelectedEvt>             TableSelectedEvts { get; set; }

        public MakeReservationTableListVModel(IMvxNavigationService navigationService, int guest_count, DateTimeOffset? reservation_time, int? reservation_id) : base (navigationService)
        {
            // A null time falls back to OPTDateTime.Now; the inner model converts the Unix seconds
            // back to local time.
            var time = reservation_time ?? OPTDateTime.Now;
            TableStatusVM = new MakeReservationTableVModel(NavigationService, guest_count, DateTimeHelper.GetUnixSeconds(time), reservation_id);
        }

        protected override void InitFromBundle(MvvmCross.Core.ViewModels.IMvxBundle parameters)
        {   base.InitFromBundle(parameters); }

        public override void Start()
        {
            base.Start();
        }
    }
}
