/*
 * Wraps a DashboardPeriodSelectVModel. Init stores an optional starting date and creates the inner
 * view model with the same timestamp. The OK button is enabled only once the inner model has a
 * time selected.
 */
using System;

namespace lanlaVo.cs.view_models.restaurant
{
	using app.opt.view_models;
	using MvvmCross.Core.Navigation;
	using app.opt.datetime;
	using app.opt.helpers.datetime;
	using app.opt.helpers.utils;
	using app.opt.utils;

	public class DashboardPeriodSelectWrapperVModel : BaseViewModel
	{
		private DateTimeOffset? _init_date;

		public DateTimeOffset? InitDate
		{
			get { return _init_date ?? OPTDateTime.Now; }
			private set { _init_date = value; }
		}

		public DashboardPeriodSelectVModel InnerViewModel {
			get;
			private set;
		}

		public override string GetName(){ return string.Empty; }

		public bool IsOkBtnEnabled {
			get {
				// False while InnerViewModel is null, which holds until Init has run.
				return InnerViewModel?.HasTimeSelected ?? false;
			}
		}

		public DashboardPeriodSelectWrapperVModel (IMvxNavigationService navigationService) : base (navigationService)
		{
		}

		public void Init (long init_date = 0)
		{
			if (init_date > 0) {
				this.InitDate = DateTimeHelper.UnixTimeStampToLocalDateTime (init_date);
			}

			// The anonymous member is named init_date to match the inner Init parameter, and a
			// zero timestamp is passed on unchanged.
			this.InnerViewModel = (DashboardPeriodSelectVModel)NavigationHelper.MakeViewModel (typeof(DashboardPeriodSelectVModel), new { init_date = init_date });

		}
	}
}
