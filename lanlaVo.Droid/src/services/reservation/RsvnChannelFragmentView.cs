/*
 * Fragment that shows a spinner of reservation channels from an RsvnChannelSelector view model and
 * syncs the selection both ways. NewInstance puts the view model and data context straight on the
 * fragment along with an empty argument bundle. The parameterless overload creates a selector with
 * the resolved navigation service. OnCreate reacts to SelectedChannelChangedHandler by moving the
 * spinner to the channel with the same id. OnCreateView finds the spinner and copies the user's
 * choice into the view model's SelectedChannel.
 */
namespace lanlaVo.Droid.cs.services.reservation
{
    using System;

    using Android.App;
    using Android.OS;
    using Android.Support.V4.App;
    using Android.Support.V7.Widget;
    using Android.Views;
    using Android.Widget;
    
    using MvvmCross.Platform;

    using lanlaVo.Droid.cs.app.opt.core;
    using lanlaVo.Droid.cs.app.opt.core.fragment;
    using lanlaVo.cs.services.person;
    using lanlaVo.cs.services.reservation;
    using lanlaVo.cs.models.reservation;

    using DialogFragment = Android.Support.V4.App.DialogFragment;
    using Exception = System.Exception;

    public class RsvnChannelFragmentView : BaseFragment<RsvnChannelSelector>
    {
        protected override int LayoutId => Resource.Layout.RsvnChannelFragmentLayout;

        private Spinner spinner;

        #region Constructors

        /// <summary>
        /// The selector is set on the instance; Arguments carries no data.
        /// </summary>
        public static RsvnChannelFragmentView NewInstance(RsvnChannelSelector rsvn_channel_selector)
        {
            RsvnChannelFragmentView fragment = new RsvnChannelFragmentView();
            {
                fragment.ViewModel = rsvn_channel_selector;
                fragment.DataContext = rsvn_channel_selector;
            }

            var bundle = new Bundle();
            {
                
            }
            fragment.Arguments = bundle;

            return fragment;
        }

        public static RsvnChannelFragmentView NewInstance()
        {
            // Each call builds a new RsvnChannelSelector from the MvvmCross navigation service.
            return RsvnChannelFragmentView.NewInstance(new RsvnChannelSelector(Mvx.Resolve<MvvmCross.Core.Navigation.IMvxNavigationService>()));
        }

        /// <summary>
        /// Private, so fragments are created only through NewInstance.
        /// </summary>
        private RsvnChannelFragmentView()
        {
        }

        #endregion

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            base.ViewModel.SelectedChannelChangedHandler += (sender, evt) => {
                // Posting to the UI thread lets the event be raised from any thread before the
                // spinner is changed.
                this.Activity.RunOnUiThread(() => {
                    
                    ISalutationService sal_service = Mvx.Resolve<ISalutationService>();

                    int index = 0;
                    // Defaults to row 0 when no channel has the selected id. Example: ids 2, 5, 8
                    // with 8 selected give index 2.
                    int selected_index = 0;

                    // find the right index
                    foreach (var c in base.ViewModel.Channels)
                    {
                        // Channels are matched by their id field, not by object identity.
                        if (c.id == evt.SelectedChannel.id)
                        {
                            selected_index = index;
                            break;
                        }

                        index++;
                    }

                    // This raises ItemSelected below. Because the id already matches there,
                    // nothing is written back.
                    this.spinner.SetSelection(selected_index);

                });
            };
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var result = base.OnCreateView(inflater, container, savedInstanceState);

            // Relies on base.OnCreateView having filled mView before the lookup.
            this.spinner = mView.FindViewById<Spinner>(2131231278);

            this.spinner.ItemSelected += (sender, args) => {
                RsvnChannel selected_channel = null;

                // A negative position means nothing is selected, and the view model is left
                // unchanged.
                if (args.Position >= 0)
                {
                    // The spinner rows must follow the order of Channels, because the position
                    // indexes that list.
                    var tmp = base.ViewModel.Channels[args.Position];

                    // just if there IS a new channel selected
                    if (base.ViewModel.SelectedChannel == null ||
                        base.ViewModel.SelectedChannel.id != tmp.id)
                    {
                        selected_channel = tmp;

                        base.ViewModel.SelectedChannel = selected_channel;
                    }
                }
            };

            return result;
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
        }

    }
}
