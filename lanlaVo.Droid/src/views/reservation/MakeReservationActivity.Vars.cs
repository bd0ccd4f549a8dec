using System.Collections.Generic;

namespace lanlaVo.Droid.cs.views.reservation
{
    public partial class MakeReservationActivity
    {
        /// <summary>
        /// The view model's form fields with the reservation id, date, time and table this screen
        /// holds itself; the view model asks for them when it saves without this screen's save.
        /// </summary>
        private Dictionary<string, object> GetVars() {
            var vars = ViewModel.GetVars();
            vars["reservation_id"] = ReservationId;
            vars["selected-date"] = ReserveDate;
            vars["selected-time"] = ReserveTime;
            vars["assign_tables"] = new List<string>() { ViewModel.SelectedTableId };
            return vars;
        }
    }
}
