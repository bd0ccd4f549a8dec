/*
 * View models for a selectable options list shown through MvvmCross navigation. The non-generic
 * base keeps Items and tracks one SelectedItem, whose setter updates every item's Checked flag. It
 * raises OnConfirmSelected when the confirm command runs; the bound commands call DoSelectedItem
 * and ConfirmSelection. The generic subclass adds a typed result: Show navigates and awaits a
 * TResult, Close(result) returns one, and ViewDestroy uses CloseCompletionSource.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Platform;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using lanlaVo.cs.app.opt.view_models;

namespace lanlaVo.cs.app.opt.ui.list
{
    public abstract class AbstractOptionsListVModel<TResult> : AbstractOptionsListVModel, IMvxViewModelResult<TResult>
    {
        #region constructors
        public AbstractOptionsListVModel(IMvxNavigationService navigation_service) : base(navigation_service)
        {
        }

        public AbstractOptionsListVModel() : base(Mvx.Resolve<IMvxNavigationService>())
        {
        }
        #endregion

        #region properties
        public TaskCompletionSource<object> CloseCompletionSource { get; set; }
        #endregion

        #region public methods
        /// <summary>
        /// Hides the base void Show with a version that returns the chosen result. A call through a
        /// base-typed reference still runs the base Show, which passes a container-resolved bundle
        /// and yields no result.
        /// </summary>
        public new async Task<TResult> Show()
        {
            return await _navigationService.Navigate<TResult>(this, (IMvxBundle)null);
        }

        public async Task<bool> Close(TResult result)
        {
            return await _navigationService.Close<TResult>(this, result);
        }
        #endregion

        #region overrides
        public override async Task Initialize()
        {
            await base.Initialize();
        }

        public override void Start()
        {
            base.Start();
        }

        public override void ViewDisappearing()
        {
            base.ViewDisappearing();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Finishing the view while the completion source is still pending completes it with
            // the default result, so awaiting callers do not hang.
            if (viewFinishing && CloseCompletionSource != null && !CloseCompletionSource.Task.IsCompleted)
            {
                CloseCompletionSource.TrySetResult(default(TResult));
            }
            base.ViewDestroy(viewFinishing);
        }
        #endregion
    }

    public abstract class AbstractOptionsListVModel : BaseViewModel
    {
        #region fields
        private OptionsListItem _selected_item;
        private bool _is_loading;
        private IMvxCommand<OptionsListItem> _itemSelectedCommand;
        private IMvxCommand _itemConfirmed;
        #endregion

        #region events
        public event EventHandler<OptionsListItem> OnConfirmSelected;
        #endregion

        #region properties
        public ObservableCollection<OptionsListItem> Items { get; set; }

        public OptionsListItem SelectedItem
        {
            get
            {
                return _selected_item;
            }
            set
            {
                _selected_item = value;
                string selected_value = _selected_item?.Value;
                // Items must be set before SelectedItem, or this loop throws. An item is checked
                // only when its Value equals the selected Value and that value is non-empty. So a
                // null or empty selection unchecks every item, and items with the same value are
                // all checked.
                foreach (OptionsListItem item in Items)
                {
                    if (item != null)
                    {
                        item.Checked = !string.IsNullOrEmpty(selected_value) && selected_value.Equals(item.Value);
                    }
                }
                // HasItemChecked is computed and Items has a plain setter, so their change
                // notifications are raised here.
                RaisePropertyChanged(() => SelectedItem);
                RaisePropertyChanged(() => HasItemChecked);
                RaisePropertyChanged(() => Items);
            }
        }

        public bool IsLoading
        {
            get
            {
                return _is_loading;
            }
            set
            {
                _is_loading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }

        /// <summary>
        /// True whenever SelectedItem is set, even if its Value matched no item and nothing is
        /// checked.
        /// </summary>
        public bool HasItemChecked { get => SelectedItem != null; }

        public string Title { get; set; } = string.Empty;
        #endregion

        #region overrides
        public override string GetName() => string.Empty;
        #endregion

        #region constructors
        public AbstractOptionsListVModel(IMvxNavigationService navigation_service) : base(navigation_service)
        {
        }

        public AbstractOptionsListVModel() : base(Mvx.Resolve<IMvxNavigationService>())
        {
        }
        #endregion

        #region public methods
        /// <summary>
        /// Returns to the caller before navigation finishes, because the method is async void; the
        /// navigation uses a bundle resolved from the container.
        /// </summary>
        public virtual async void Show()
        {
            IMvxBundle bundle = Mvx.Resolve<IMvxBundle>();
            await _navigationService.Navigate(this, bundle);
        }

        public virtual async void Close()
        {
            await _navigationService.Close(this);
        }

        public virtual void DoSelectedItem(OptionsListItem selected_item)
        {
            SelectedItem = selected_item;
        }

        public virtual void ConfirmSelection()
        {
            // Passes the current selection, which is null if nothing was chosen.
            OnConfirmSelected?.Invoke(this, SelectedItem);
        }
        #endregion

        #region commands
        public ICommand ItemSelectedCommand
        {
            get
            {
                // Created on first read and reused, so bindings always get the same command
                // instance.
                return _itemSelectedCommand = _itemSelectedCommand ?? new MvxCommand<OptionsListItem>((OptionsListItem selected_item) => DoSelectedItem(selected_item));
            }
        }

        public ICommand ItemConfirmed
        {
            get
            {
                return _itemConfirmed = _itemConfirmed ?? new MvxCommand(ConfirmSelection);
            }
        }
        #endregion
    }
}
