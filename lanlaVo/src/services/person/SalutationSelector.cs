/*
 * View model behind a salutation picker that tracks which salutation is chosen. Salutations is
 * filled lazily from the resolved ISalutationService on first read. Assigning SelectedSalutation
 * with a different ID fires SalutationChangedHandler and then a property-changed notice.
 * SalutationChangedEvt carries the selector and the new choice to listeners.
 */
using System;
using System.Collections.ObjectModel;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.view_models.person;

namespace lanlaVo.cs.services.person
{
    /// <summary>
    /// Selector on saltations.
    /// </summary>
    public class SalutationSelector : BaseViewModel
    {
        public EventHandler<SalutationChangedEvt> SalutationChangedHandler;

        private Salutation _selected_salutation { get; set; }

        public Salutation SelectedSalutation
        {
            get
            {
                return _selected_salutation;
            }
            set
            {
                // The first assignment always passes because nothing is selected yet. Later
                // assignments are skipped when the ID matches, so picking ID 2 twice notifies
                // listeners once.
                if (_selected_salutation == null || value.ID != _selected_salutation.ID)
                {
                    _selected_salutation = value;
                    SalutationChangedHandler?.Invoke(this, new SalutationChangedEvt(this,_selected_salutation));
					RaisePropertyChanged(() => SelectedSalutation);
				}
            }
        }

		public int SelectedSalutationId
        {
			get
			{
				if (SelectedSalutation != null)
                {
					return SelectedSalutation.ID;
                }
				// -1 stands for no salutation selected.
				return -1;
			}
        }

		private ObservableCollection<Salutation> _salutations { get; set; }
        public ObservableCollection<Salutation> Salutations
        {
			get
			{
                // Built only once, so later reads return the same collection and ignore
                // salutations the service loads afterwards.
                if (_salutations == null)
                {
					ISalutationService salutation_service = Mvx.Resolve<ISalutationService>();
                    _salutations = new ObservableCollection<Salutation>();
					foreach (var salutation in salutation_service.GetAllSalutations())
					{
                        _salutations.Add(salutation);
					}
                }
                return _salutations;
			}
		}

		public SalutationSelector(IMvxNavigationService navigationService) : base(navigationService)
        {
		}

		public override string GetName()
        {
            return string.Empty;
        }
    }

	/// <summary>
	/// The event, sent by SalutationSelector when its selected salutation is changed
	/// </summary>
	public class SalutationChangedEvt
	{
		public SalutationSelector SalutationSelector { get; private set; }
		public Salutation SelectedSalutation { get; private set; }

		public SalutationChangedEvt(SalutationSelector selector, Salutation selected_salutation)
		{
			this.SalutationSelector = selector;
			this.SelectedSalutation = selected_salutation;
		}
	}
}
