/*
 * Turns one Benefit into display strings and flags for a row, formatting its start and end times
 * and its work dates through DateTimeHelper. Every property reads Item on each access, so Item
 * must be set before a binding reads any of them.
 */
using System;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.view_models.promotion;
using lanlaVo.cs.app.opt.helpers.datetime;
using MvvmCross.Core.Navigation;

namespace lanlaVo.cs.view_holders.promotion
{
	public abstract class AbBenefitItemViewHolder : AbstractViewHolder<Benefit>
	{
		public string TimeFromDesc
		{
			get
			{
				return DateTimeHelper.GetGeneralTimeDesc (this.Item.StartTime);
			}
		}
		public string TimeToDesc
		{
			get
			{
				return DateTimeHelper.GetGeneralTimeDesc (this.Item.EndTime);
			}
		}

		/// <summary>
		/// True only when an end date exists and its text differs from the begin date's text; for
		/// example, a benefit whose two dates format the same hides the end date.
		/// </summary>
		public bool ShowEndDate
		{
			get
			{
				return HasEndDate && !BeginDateDesc.Equals (EndDateDesc);
			}
		}


		public bool HasEndDate
		{
			get
			{
				return !string.IsNullOrEmpty (EndDateDesc);
			}
		}


		public string EndDateDesc
		{
			get
			{
				if (!Item.EndWorkDate.HasValue) {
					return string.Empty;
				}

				return DateTimeHelper.GetDateDesc (Item.EndWorkDate.Value, false);
			}
		}

		public string BeginDateDesc
		{
			get
			{
				return DateTimeHelper.GetDateDesc (Item.BeginWorkDate, false);
			}
		}
		public string Offer
		{
			get
			{
				return Item.Value.ToString () + "%";
			}
		}
		public int Status
		{
			get
			{
				return Item.Status;
			}
		}

		public AbBenefitItemViewHolder (IMvxNavigationService navigationService) : base(navigationService)
		{
		}

		public AbBenefitItemViewHolder (IMvxNavigationService navigationService, Benefit item) : base(navigationService, item)
		{
		}
	}
}
