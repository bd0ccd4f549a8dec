/*
 * Wraps a Preference for a checkable list row. Checked is stored in this holder, while each other
 * property reads and writes straight through to the wrapped Preference and raises a change
 * notification on every set.
 */
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.view_models.reservation;
using MvvmCross.Core.Navigation;

namespace lanlaVo.cs.view_holders.reservation
{
	public class PreferenceCheckable : AbstractViewHolder<Preference>
	{
		/// <summary>
		/// Selection lives here, not on the Preference, so each new holder starts unchecked even
		/// when it wraps a Preference that was checked in another holder.
		/// </summary>
		private bool _checked = false;

		public bool Checked
		{
			get{
				return _checked;
			}
			set
			{
				_checked = value;
				RaisePropertyChanged (() => Checked);
			}
		}

		/// <summary>
		/// Setters write into the wrapped object itself, so the change is also seen by any other
		/// holder or list that references the same Preference.
		/// </summary>
		public string Name
		{
			get{
				return Item.Name;
			}
			set
			{
				Item.Name = value;
				RaisePropertyChanged (() => Name);
			}
		}

		public string Value
		{
			get{
				return Item.Value;
			}
			set
			{
				Item.Value = value;
				RaisePropertyChanged (() => Value);
			}
		}

		public string Color
		{
			get{
				return Item.Color;
			}
			set
			{
				Item.Color = value;
				RaisePropertyChanged (() => Color);
			}
		}

		public int Order
		{
			get{
				return Item.Order;
			}
			set
			{
				Item.Order = value;
				RaisePropertyChanged (() => Order);
			}
		}

		public string FilePath
		{
			get{
				return Item.FilePath;
			}
			set
			{
				Item.FilePath = value;
				RaisePropertyChanged (() => FilePath);
			}
		}
		public bool IsRestaurantPref
		{
			get{
				return Item.IsRestaurantPref;
			}
			set
			{
				Item.IsRestaurantPref = value;
				RaisePropertyChanged (() => IsRestaurantPref);
			}
		}

		public PreferenceCheckable (IMvxNavigationService navigationService) : base(navigationService)
		{
		}

		public PreferenceCheckable (IMvxNavigationService navigationService, Preference item) : base(navigationService, item)
		{
		}

	}
}
