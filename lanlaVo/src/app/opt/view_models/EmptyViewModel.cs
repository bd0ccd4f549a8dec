/*
 * Base view model for the app's screens, plus a parameterised variant and an empty concrete
 * screen. Each screen gets a navigation service, text sources keyed by its own type name, and a
 * flag that can hold back a one-shot "finished display" event until a menu-triggered opening
 * completes. When GetNotifications is set, every ViewAppearing fetches the pending-notification
 * count from the server. A positive count shows a toast frame whose tap opens the reservation
 * enquiry list and whose close calls the RemoveToastFrameAction delegate, which ViewDestroy
 * clears.
 */
using System;
using System.Linq;

using Newtonsoft.Json.Linq;

using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

using lanlaVo.cs.app.opt.helpers.json;
using lanlaVo.cs.app.utils.localization;
using lanlaVo.cs.services.utils;

using System.Collections.Generic;

namespace lanlaVo.cs.app.opt.view_models
{
    /// <summary>
    /// Concrete screen with no behaviour of its own; its GetName returns an empty string.
    /// </summary>
    public class EmptyViewModel : BaseViewModel
    {
        /// <summary>
        /// Used when the view model is created without constructor injection; the navigation
        /// service is resolved from the Mvx container instead.
        /// </summary>
        public EmptyViewModel() : this(Mvx.Resolve<IMvxNavigationService>())
        {
        }

        public EmptyViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }

        public override string GetName()
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Adds MvvmCross's typed Prepare(TParameter) on top of BaseViewModel; subclasses override it
    /// to read the navigation parameter.
    /// </summary>
    public abstract class BaseViewModel<TParameter> : BaseViewModel, IMvxViewModel<TParameter>
    {
        public BaseViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {

        }

        public override void Prepare()
        {
            base.Prepare();
        }

        /// <summary>
        /// The parameter is ignored here; this calls BaseViewModel.Prepare directly, so an override
        /// of the parameterless Prepare in a further subclass does not run on this path.
        /// </summary>
        public virtual void Prepare(TParameter parameter)
        {
            base.Prepare();
        }
    }

    /// <summary>
    /// Displays a base ViewModel that the other ViewModels can be based on.
    /// </summary>
    ///
    public abstract class BaseViewModel : MvxViewModel, MvvmCross.Localization.IMvxLocalizedTextSourceOwner
    {
        /// <summary>
        /// Assigned from outside; RemoveToastFrame invokes it, and ViewDestroy sets it back to
        /// null.
        /// </summary>
        public Action RemoveToastFrameAction = null;

        protected readonly IMvxNavigationService _navigationService;

        /// <summary>
        /// A new binder is built on every read, keyed by the runtime type name, so each subclass
        /// looks up its own texts.
        /// </summary>
        public MvvmCross.Localization.IMvxLanguageBinder TextSource => new OPTLanguageBinder("", GetType().Name);
        public MvvmCross.Localization.IMvxLanguageBinder LocalizedTextSource => new OPTLanguageBinder("", GetType().Name);

        public abstract string GetName();

        /// <summary>
        /// Starts true, so a screen not opened from the menu counts as already finished.
        /// </summary>
        private bool _menu_trigger_finished = true;
        public bool MenuTriggerFinished {
            get { return this._menu_trigger_finished; }
            set {
                var last_value = this._menu_trigger_finished;
                // Handlers run only on a false-to-true change and are then dropped, so each
                // subscriber fires at most once; setting true again, or setting false, raises
                // nothing.
                if (value && last_value != value) { // only trigger when state changes from false -> true now.
                    this.OnViewFinishedDisplay?.Invoke(this, new EventArgs());
                    this.OnViewFinishedDisplay = null;
                }
                this._menu_trigger_finished = value;
            }
        }
        public event EventHandler OnViewFinishedDisplay;
        public IMvxNavigationService NavigationService { get { return this._navigationService; } }

        /// <summary>
        /// Resolved from the container on every access rather than stored.
        /// </summary>
        protected INetworkAction NetworkAction => Mvx.Resolve<INetworkAction>();

        public BaseViewModel(IMvxNavigationService navigationService)
        {
            navigationService = (this._navigationService ?? Mvx.Resolve<IMvxNavigationService>());
            this._navigationService = navigationService;
        }

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);
            // A value of "1" sets the flag to false, holding OnViewFinishedDisplay back until
            // something sets MenuTriggerFinished to true; any other value sets it to true at once.
            if (parameters.Data.ContainsKey("triggered_by_menu"))
            {
                this.MenuTriggerFinished = !parameters.Data["triggered_by_menu"].Equals("1");
            }
        }

        public string CurrentUserName
        {
            get
            {
                // Both name properties resolve their service on every read, so they always reflect
                // the current global user and config.
                return Mvx.Resolve<lanlaVo.cs.services.user.GlobalCurrentUser>().Name;
            }
        }

        public string CurrentRestaurantName
        {
            get
            {
                return Mvx.Resolve<lanlaVo.cs.services.utils.IConfigManager>().Get("restaurant_name").GetValue().ToString();
            }
        }
        public virtual bool GetNotifications {get; set;}

        public override void ViewAppearing()
        {
            base.ViewAppearing();

            // The request is sent on every appearance, not just the first, so returning to a
            // screen refreshes the toast.
            if (this.GetNotifications)
            {
                var req = Mvx.Resolve<lanlaVo.cs.services.utils.INetworkAction>();

                Dictionary<string, object> reqParams = new Dictionary<string, object>();
                var respSetter = new lanlaVo.cs.network.utils.ResponseActionables()
                {
                    onStart = (view_model, client) =>
                    {
                        // nothing to do
                    },
                    onComplete = (view_model, client, msg) =>
                    {
                        // nothing to do
                    },
                    onSuccess = (view_model, client, msg, json, str) =>
                    {
                        // A missing count defaults to 0, which shows no toast.
                        int total_notifications = JsonHelper.getInt(json, "tentative_count_to_handle", 0);
                        if (total_notifications > 0)
                        {
                            JObject resJson = JsonHelper.getJSONObject(json, "latest_tentative_rsvn_to_handle");
                            int salutation = JsonHelper.getInt(resJson, "salutation", 0);
                            string firstname = JsonHelper.getString(resJson, "firstname", string.Empty);
                            string lastname = JsonHelper.getString(resJson, "lastname", string.Empty);

                            // The message takes the formatted guest name; the badge shows the
                            // total count, not just this one reservation.
                            this.ShowToastFrameMsg(
                                lanlaVo.cs.app.opt.utils.TextHelper.GetDisplayText("title_notification_has_tentative_rsvn"),
                                lanlaVo.cs.app.opt.utils.TextHelper.GetDisplayText("msg_notification_has_tentative_rsvn",
                                    "", "", lanlaVo.cs.app.opt.helpers.person.PersonHelper.constructName(
                                        salutation, lastname, firstname)
                                    ),
                                total_notifications,
                                (sender, vmodel) =>
                                {
                                    // Tapping the toast opens the reservation enquiry list.
                                    lanlaVo.cs.app.opt.helpers.utils.NavigationHelper.ShowViewModel(typeof(lanlaVo.cs.view_models.reservation.ReservationEnquiryListVModel));
                                },
                                (sender, vmodel) =>
                                {
                                    this.RemoveToastFrame();
                                }
                            );

                        }
                    },
                };

                // Sent with no query parameters and no error handler; onError is not set, so a
                // failed request shows nothing.
                req.execute(lanlaVo.cs.services.utils.RequestType.GET,
                    this,
                    "admin/get_notifications/",
                    reqParams,
                    respSetter,
                    null,
                    0,
                    null
                );
            }
        }

        public override void ViewDisappearing()
        {
            base.ViewDisappearing();
        }

        public override void ViewDisappeared()
        {
            base.ViewDisappeared();
        }

        /// <summary>
        /// No-op when no delegate has been assigned.
        /// </summary>
        protected void RemoveToastFrame()
        {
            this.RemoveToastFrameAction?.Invoke();
        }

        protected void ShowToastFrameMsg(string title, string message, int ncount = 0, lanlaVo.cs.app.opt.view_models.messaging.ToastFrameVModel.ItemClickAction action = null,
            lanlaVo.cs.app.opt.view_models.messaging.ToastFrameVModel.CloseClickAction close_action = null
            )
        {
            // The display service receives this view model as the owner of the frame, along with
            // both click handlers.
            Mvx.Resolve<lanlaVo.cs.app.opt.ui.IMessageDisplay>().ShowToastAsFrame(
                this, title, message, ncount, action, close_action
                );
        }

        public override void Prepare()
        {
            base.Prepare();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            // Dropping the delegate stops the destroyed view model from holding whatever it
            // captured.
            if (this.RemoveToastFrameAction != null) {
                this.RemoveToastFrameAction = null;
            }
        }
    }
}
