/*
 * Describes one Table for a row: its name, status, reservation count and the guest shown on it.
 * GuestInfo picks which object supplies that guest, and GuestInfoName and GuestInfoTime branch on
 * its runtime type to build a name and a 12-hour time. Only the navigation-service constructor
 * exists, so Item has to be assigned through the setter before these properties are read.
 */
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.cs.view_models.reservation;
using lanlaVo.cs.app.opt.helpers.datetime;
using MvvmCross.Platform;
using lanlaVo.cs.services.restaurant;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.app.opt.helpers.person;
using MvvmCross.Core.Navigation;

namespace lanlaVo.cs.view_holders.restaurant
{
	public class AbTableItemViewHolder: AbstractViewHolder<Table>
	{

		public AbTableItemViewHolder (IMvxNavigationService navigationService) : base(navigationService)
		{
		}

		public string Name
		{
			get{
				return Item.Name;
			}
		}

		public bool HasRsvns
		{
			get{
				return RsvnsCount > 0;
			}
		}

		public int RsvnsCount
		{
			get{
				return Item.Reservations.Count;
			}
		}

		public bool HasGuestInfo
		{
			get{
				return GuestInfo != null;
			}
		}

		/// <summary>
		/// An open Check takes priority over reservations. Otherwise the first reservation in the
		/// list is used, and with neither it returns null, which makes both text properties return
		/// empty strings.
		/// </summary>
		private object GuestInfo
		{
			get{

				if (Item.Check != null) {
					return Item.Check;
				}

				if(RsvnsCount > 0)
				{
					return Item.Reservations[0];
				}
				return null;
			}
		}
		public int Status
		{
			get{
				return (int)Item.Status;
			}
		}

		public string GuestInfoName
		{
			get{
				string value = string.Empty;

				if (GuestInfo is Reservation) {
					Reservation rsvn = (Reservation)GuestInfo;
					value = PersonHelper.constructName (rsvn.Salutation, rsvn.Lastname, rsvn.Firstname);
				} 
				else if (GuestInfo is Check) {
					Check check = (Check)GuestInfo;
					if (check.Guest != null) {
						value = check.Guest.FullName;
					} else {
						// A Check with no Guest is shown with the walk-in label text.
						value = TextHelper.GetDisplayText ("label_walkin");
					}
				}

				return value;
			}
		}


		public string GuestInfoTime
		{
			get{

				string value = string.Empty;

				if (GuestInfo is Reservation) {
					value = DateTimeHelper.ToString (((Reservation)GuestInfo).ReservationTime, DateTimeHelper.DEFAULT_TIME_12_FORMAT);
				} 
				else if (GuestInfo is Check) {
					value = DateTimeHelper.ToString (((Check)GuestInfo).CheckinTime, DateTimeHelper.DEFAULT_TIME_12_FORMAT);
				}

				return value;
			}
		}
	}
}
