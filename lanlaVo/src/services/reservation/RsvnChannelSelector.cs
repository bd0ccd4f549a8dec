/*
 * View model behind a reservation-channel picker that tracks which channel is chosen. Channels is
 * filled once from the resolved IRsvnChannelService on first read. Assigning SelectedChannel with
 * a different id fires SelectedChannelChangedHandler first and then a property-changed notice, so
 * listeners see the new value before bindings refresh. SelectedChannelChangedEvt carries the
 * selector and the new channel to listeners.
 */
using System;
using System.Collections.ObjectModel;
using MvvmCross.Core.Navigation;
using MvvmCross.Platform;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.models.reservation;

namespace lanlaVo.cs.services.reservation
{
    /// <summary>
    /// Selector on rsvn channels.
    /// </summary>
    public class RsvnChannelSelector : BaseViewModel
    {
        public EventHandler<SelectedChannelChangedEvt> SelectedChannelChangedHandler;

        private RsvnChannel _selected_channel { get; set; }

        public RsvnChannel SelectedChannel
        {
            get
            {
                return _selected_channel;
            }
            set
            {
                // The first assignment always passes because nothing is selected yet. After that
                // an equal id is ignored, so choosing channel 3 twice raises one event and one
                // notice.
                if (_selected_channel == null || value.id != _selected_channel.id)
                {
                    _selected_channel = value;
                    SelectedChannelChangedHandler?.Invoke(this, new SelectedChannelChangedEvt(this,_selected_channel));
                    RaisePropertyChanged(() => SelectedChannel);
                }
            }
        }

        /// <summary>
        /// Gets the identifier of the selected channel.
        /// </summary>
        /// <value>The selected channel identifier.</value>
        public int SelectedSalutationId
        {
            get
            {
                if (SelectedChannel != null)
                {
                    return SelectedChannel.id;
                }
                // -1 stands for no channel selected.
                return -1;
            }
        }

		private ObservableCollection<RsvnChannel> _channels { get; set; }
        public ObservableCollection<RsvnChannel> Channels
        {
            get
            {
                // Built only once. When the service resolves to RsvnChannelService, this first
                // read also makes that service build its channel dictionary from the enum.
                if (_channels == null)
                {
                    IRsvnChannelService salutation_service = Mvx.Resolve<IRsvnChannelService>();
                    _channels = new ObservableCollection<RsvnChannel>();
                    foreach (var salutation in salutation_service.GetRsvnChannels())
                    {
                        _channels.Add(salutation);
                    }
                }
                return _channels;
            }
        }

        public RsvnChannelSelector(IMvxNavigationService navigationService) : base(navigationService)
        {
        }

        public override string GetName()
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// The event, sent by RsvnChannelSelector when its selected channel is changed
    /// </summary>
    public class SelectedChannelChangedEvt
    {
        public RsvnChannelSelector RsvnChannelSelector { get; private set; }
        public RsvnChannel SelectedChannel { get; private set; }

        public SelectedChannelChangedEvt(RsvnChannelSelector selector, RsvnChannel selected_channel)
        {
            this.RsvnChannelSelector = selector;
            this.SelectedChannel = selected_channel;
        }
    }
}
