/*
 * Wraps a CheckinTableStatusVModel for a table picker used during check-in and remembers the table
 * the user taps. The constructor converts the check-in time to Unix seconds for the inner model,
 * which converts it back to local time. The private GuestCount and Time properties read those
 * values back from the inner model. CheckinVModel creates this wrapper and attaches a handler to
 * TableSelectedEvts.
 */
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using lanlaVo.cs.app.opt.datetime;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.opt.view_models;
using System;

namespace lanlaVo.cs.view_models.restaurant
{
    public class CheckinTableStatusListVModel : BaseViewModel
    {
        private CheckinTableStatusVModel _vm;

        private int GuestCount { get { return TableStatusVM.GuestCount; } }
        private DateTimeOffset Time { get { return TableStatusVM.Time; } }

        public Table SelectedTable { get; private set; }

        public override string GetName() => string.Empty;

        public CheckinTableStatusVModel TableStatusVM
        {
            get { return this._vm; }
            // Each assignment subscribes to the new inner model, so the value must not be null.
            // The item-selected handler copies the tapped table into SelectedTable, and both load
            // handlers do nothing.
            set
            {
                this._vm = value;
                this._vm.ItemSelectedEvts += (object sender, TableStatusItemSelectedEvt evt) =>
                {
                    this.SelectedTable = evt.Table;
                };

                this._vm.LoadStartHandler += (object sender, TbStatusLoadStartEvt evt) => { };
                this._vm.LoadCompleteHandler += (object sender, TbStatusLoadCompletedEvt evt) => { };
            }
        }

        public EventHandler<TableStatusItemSelectedEvt> TableSelectedEvts { get; set; }



        public CheckinTableStatusListVModel(IMvxNavigationService navigationService, int guest_count, DateTimeOffset checkin_time) 
            : base(navigationService)
        {
            TableStatusVM = new CheckinTableStatusVModel(navigationService, guest_count, DateTimeHelper.GetUnixSeconds(checkin_time));
        }

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);
        }

        public override void Start()
        {
            base.Start();
        }
    }
}
