/*
 * Holds the state of a dashboard period picker: the kind of selection, whether a time has been
 * picked, the picked time, and an optional starting date read from a Unix timestamp. Setting the
 * picked time or the has-time flag raises change notices for the display text. Changing the
 * selection type calls SelectionChangedHandler instead of raising a property change.
 */
using System;
using lanlaVo.cs.app.opt.view_models;

namespace lanlaVo.cs.view_models.restaurant
{
	using MvvmCross.Core.Navigation;
	using app.opt.datetime;
	using app.opt.helpers.datetime;
	using app.opt.helpers.utils;
	using app.opt.utils;
	using app.opt.view_models;

	public class DashboardPeriodSelectVModel : BaseViewModel
	{
		public enum SelectionType {
			Today = 0,
			SpecificDateTime = 1,
			NothingSelected = 2,
		}
		private DateTimeOffset? _init_date;

		public DateTimeOffset? InitDate
		{
			// Until Init stores a date, every read returns the current time, not a fixed value.
			get { return _init_date ?? OPTDateTime.Now; }
			private set { _init_date = value; }
		}

		public Action SelectionChangedHandler;
		public Action TimeSelectionChangeHandler;

		private SelectionType _selected_type { get; set; }

		public SelectionType SelectedType { get {
				return _selected_type;
			}
			set {
				_selected_type = value;
				SelectionChangedHandler?.Invoke ();
			}
		}

		private bool _has_time_selected { get; set; }
		public bool HasTimeSelected
		{
			get
			{
				return _has_time_selected;
			}
			set
			{
				_has_time_selected = value;
				RaisePropertyChanged(() => HasTimeSelected);
				RaisePropertyChanged (() => SelectedTimeText);
			}
		}

		public String SelectedTimeText {
			get {
				// The prompt shows until HasTimeSelected is set, even though SelectedTime already
				// holds the time seeded in the constructor.
				if (HasTimeSelected) {
					// has selection so format it
					return DateTimeHelper.ToString (SelectedTime, DateTimeHelper.DEFAULT_TIME_12_FORMAT);
				}
				// nothing is selected so return the prompt to choose a date
				return TextHelper.GetDisplayText ("msg_choose_date");
			}
		}

		private DateTimeOffset _selected_time { get; set;}

		public DateTimeOffset SelectedTime
		{
			get { return _selected_time; }
			set
			{
				_selected_time = value;
				RaisePropertyChanged (() => SelectedTimeText);
			}
		}


		public override string GetName(){ return string.Empty; }

		public DashboardPeriodSelectVModel (IMvxNavigationService navigationService) : base (navigationService)
		{
			_selected_time = OPTDateTime.Now;
		}


		public void Init(long init_date)
		{
			// A zero or negative timestamp leaves InitDate unset, so it keeps falling back to the
			// current time.
			if (init_date > 0) {
				this.InitDate = DateTimeHelper.UnixTimeStampToLocalDateTime (init_date);
			}
		}
	}
}
