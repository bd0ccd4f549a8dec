/*
 * Binds a Restaurant to a list row, forwarding Id, Name, LogoUrl, ApplozicUid and ChatEnabled to
 * the wrapped item and raising a change notification on each set. The unread count is held in this
 * holder rather than on the item, and HasApplozicUnread is derived from it.
 */
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.view_models.restaurant;
using MvvmCross.Core.Navigation;

namespace lanlaVo.cs.view_holders.restaurant
{
	public class AbRestaurantItemViewHolder: AbstractViewHolder<Restaurant>
	{

		private int _applozic_unread_count;

		public int Id
		{
			get{
				return Item.Id;
			}

			set{
				Item.Id = value;
				RaisePropertyChanged (() => Id);
			}
		}


		public string Name
		{
			get{
				return Item.Name;
			}

			set{
				Item.Name = value;
				RaisePropertyChanged (() => Name);
			}
		}


		public string LogoUrl
		{
			get{
				return Item.LogoUrl;
			}
			set{
				Item.LogoUrl = value;
				RaisePropertyChanged (() => LogoUrl);
			}
		}

		public string ApplozicUid
		{
			get{
				return Item.ApplozicUid;
			}
			set{
				Item.ApplozicUid = value;
				RaisePropertyChanged (() => ApplozicUid);
			}
		}

		public bool ChatEnabled
		{
			get{
				return Item.ChatEnabled;
			}
			set{
				Item.ChatEnabled = value;
				RaisePropertyChanged (() => ChatEnabled);
			}
		}

		public AbRestaurantItemViewHolder (IMvxNavigationService navigationService) : base(navigationService)
		{
		}

		public AbRestaurantItemViewHolder (IMvxNavigationService navigationService, Restaurant item) : base(navigationService, item)
		{
		}

		/// <summary>
		/// Setting the count raises both properties because HasApplozicUnread has no field of its
		/// own; without the second notification a bound badge would keep its old state. For
		/// example, going from 0 to 3 flips it to true.
		/// </summary>
		public int ApplozicUnreadCount
		{
			get
			{
				return _applozic_unread_count;
			}
			set
			{
				_applozic_unread_count = value;
				RaisePropertyChanged (()=> ApplozicUnreadCount);
				RaisePropertyChanged (()=> HasApplozicUnread);
			}
		}

		public bool HasApplozicUnread
		{
			get
			{
				return ApplozicUnreadCount > 0;
			}
		}

	}
}
