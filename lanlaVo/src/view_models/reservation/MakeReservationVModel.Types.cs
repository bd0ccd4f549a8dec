/*
 * Plain data types for the reservation screens: two event payloads that carry the view model they
 * came from, a holder for one cover group's bounds and guest counts, and an id/name pair for
 * tentative options; none of them holds logic beyond storing values.
 */
using System;

namespace lanlaVo.cs.view_models.reservation
{
	public class ContactNumberChangedEvt
	{
		public MakeReservationVModel ViewModel;
		public string Tel;
		public ContactNumberChangedEvt(MakeReservationVModel view_model, string tel)
		{
			this.ViewModel = view_model;
			this.Tel = tel;
		}
	}

    public class CoverGroupDataHolder
    {
        public int Id
        {
            get;set;
        } = 0;

        public string Name
        {
            get;set;
        } = string.Empty;

        public int LowerBound
        {
            get;set;
        } = 0;

        /// <summary>
        /// Null by default, so a group without a set upper bound has no ceiling.
        /// </summary>
        public System.Nullable<int> UpperBound
        {
            get;set;
        } = null;

        public int PeriodGuestCount
        {
            get;set;
        } = 0;

        public int AtTimeGuestCount
        {
            get;set;
        } = 0;
    }

    public class AllotmentDataUpdatedEvt
	{
		/// <summary>
		/// The weak reference does not keep the view model from being collected, so receivers must
		/// call TryGetTarget and handle a missing target.
		/// </summary>
		public WeakReference<MakeReservationVModel> ViewModel;
		public AllotmentDataUpdatedEvt(MakeReservationVModel vm)
		{
			this.ViewModel = new WeakReference<MakeReservationVModel>(vm);
		}
	}

	public class TentativeOption
	{
		public int Id
		{
			get; set;
		}
		public string Name
		{
			get;
			// Only the constructor sets the name; the id stays publicly writable.
			private set;
		}

		public TentativeOption(int id, string name)
		{
			this.Id = id;
			this.Name = name;
		}
	}
}
