/*
 * Shows one page of a reservation list bound to a ReservationListPageVModel. Its first load waits
 * until the view exists and the page is either flagged to load at once or becomes visible. Three
 * factories build it from an existing page model, a day range or a table, and they store load and
 * scroll flags and the day range in the arguments. LoadInit copies the day range into the model,
 * hooks the load callbacks and reloads. The callbacks swap the spinner and the list, and mark the
 * first load done so that OnStart reloads a visible page on return. When the model asks to act on
 * a reservation, the page opens either the make-reservation screen or an actions dialog whose
 * updates come back here.
 */
using System;
using System.Collections.ObjectModel;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.app.opt.helpers.utils;
using lanlaVo.cs.view_holders;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.Droid.cs.app.opt.ui;
using lanlaVo.Droid.cs.app.opt.ui.list;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.network;
using lanlaVo.cs.view_holders.reservation;
using lanlaVo.cs.view_models.reservation;
using lanlaVo.Droid.cs.app.opt.core.fragment;
using lanlaVo.cs.view_models;
using Java.Sql;
using Java.Util;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Platform;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.services.reservation;
using lanlaVo.cs.app.opt;


namespace lanlaVo.Droid.cs.views_fragments.reservation
{
    public class ReservationPageListFragment : MvxFragment<ReservationListPageVModel>
    {
        /// <summary>
        /// Tag of the reservation actions dialog within this fragment's child fragment manager.
        /// </summary>
        private static readonly string TAG_RSVNS_ACTION = "rsvn_actions_dialog";

        /// <summary>
        /// Only the day-range factory writes the day keys, and only the first factory writes the
        /// scroll key; LoadInit and OnCreate check ContainsKey before reading them.
        /// </summary>
        private static readonly string ARG_DAY_START = "day_start";
        private static readonly string ARG_DAY_LENGTH = "day_length";
        private static readonly string ARG_INIT_TO_LOAD = "init_to_load";
        private static readonly string ARG_SCROLL_AVAILABLE = "scroll_available";

        private View mView;
        private RsvnPageListView listview;
        private View loading;
        private View no_rsvn_msg;

        /// <summary>
        /// Becomes true only in SuccessHandler, so a failed first load leaves it false and the next
        /// visibility or landscape change tries again.
        /// </summary>
        private bool init_loaded = false;
        /// <summary>
        /// Set when a load is requested before mView exists; OnCreateView replays the request
        /// through LoadInit.
        /// </summary>
        private bool load_waiting = false;

        /// <summary>
        /// Defaults to true whenever the arguments carry no scroll flag, which is the case for the
        /// day-range and table factories.
        /// </summary>
        private bool scroll_available = true;

        public override bool UserVisibleHint
        {
            set
            {
                // Becoming visible starts the first load only when it has not yet succeeded and a
                // model is set. LoadInit runs before the base setter, and if the view is not built
                // yet it only sets load_waiting.
                if (value && !this.init_loaded && this.ViewModel != null)
                {
                    this.LoadInit();
                }
                base.UserVisibleHint = value;
            }
            get
            {
                return base.UserVisibleHint;
            }
        }

        /// <summary>
        /// Wraps an existing page model and always loads once the view exists. It stores no day
        /// range, so the model keeps its own DayStart and DayLength.
        /// </summary>
        public static ReservationPageListFragment NewInstance(ReservationListPageVModel view_model, bool scroll_available = true)
        {
            ReservationPageListFragment obj = new ReservationPageListFragment();
            Bundle args = new Bundle();
                args.PutBoolean(ARG_INIT_TO_LOAD, true);
                args.PutBoolean(ARG_SCROLL_AVAILABLE, scroll_available);
            obj.Arguments = args;
            obj.ViewModel = view_model;
            obj.DataContext = view_model;
            return obj;
        }

        /// <summary>
        /// The last constructor flag is true only when both values are negative, e.g. (-7, -1)
        /// gives true and (0, -1) gives false. The range is also stored in the arguments, so
        /// LoadInit writes it onto the model again; by default the page waits for visibility before
        /// loading.
        /// </summary>
        public static ReservationPageListFragment NewInstance(int day_start, int day_length, bool init_to_load = false)
        {
            ReservationPageListFragment obj = new ReservationPageListFragment();
            ReservationListPageVModel view_model = new ReservationListPageVModel(
                Mvx.Resolve<IMvxNavigationService>(),
                day_start, day_length, null, day_start < 0 && day_length < 0);
            obj.ViewModel = view_model;
            obj.DataContext = view_model;
            Bundle args = new Bundle();
                args.PutInt(ARG_DAY_START, day_start);
                args.PutInt(ARG_DAY_LENGTH, day_length);
                args.PutBoolean(ARG_INIT_TO_LOAD, init_to_load);
            obj.Arguments = args;
            return obj;
        }

        /// <summary>
        /// Builds a page for one table that loads as soon as its view exists, and it keeps the
        /// default scroll setting.
        /// </summary>
        public static ReservationPageListFragment NewInstance(Table table)
        {
            ReservationPageListFragment obj = new ReservationPageListFragment();
            ReservationListPageVModel view_model = new ReservationListPageVModel(
                Mvx.Resolve<IMvxNavigationService>(),
                table, true);
            obj.ViewModel = view_model;
            obj.DataContext = view_model;
            Bundle args = new Bundle();
                args.PutBoolean(ARG_INIT_TO_LOAD, true);
            obj.Arguments = args;
            return obj;
        }

        public ReservationPageListFragment() { }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (this.Arguments != null)
            {
                // init_to_load true makes the page wait to load once its view exists; otherwise
                // loading waits until the page becomes visible.
                if (this.Arguments.GetBoolean(ARG_INIT_TO_LOAD))
                {
                    this.load_waiting = true;
                }
                // Without the key, scroll_available keeps its default of true.
                if (this.Arguments.ContainsKey(ARG_SCROLL_AVAILABLE))
                {
                    this.scroll_available = this.Arguments.GetBoolean(ARG_SCROLL_AVAILABLE);
                }
            }
        }

        private void ShowRsvnActionsDialog(AbReservationItemViewHolder view_holder)
        {
            // For tentative lists the reservation opens in the make-reservation screen instead,
            // and its ID is passed as a string under "init_rsvn".
            if (this.ViewModel.IsTentativeList)
            {
                IMvxBundle bundle = Mvx.Resolve<IMvxBundle>();
                IMvxJsonConverter serializer = Mvx.Resolve<IMvxJsonConverter>();
                bundle.Data["init_rsvn"] = Convert.ToString(view_holder.Item.ReservationId);
                NavigationHelper.ShowViewModel(typeof(MakeReservationVModel), bundle, null);
            }
            else
            {
                // The actions model gets the tapped view holder, and its update handler points
                // back to this page so edits made in the dialog refresh this list.
                ReservationActionsVModel actions_vmodel = (ReservationActionsVModel)NavigationHelper.MakeViewModel(typeof(ReservationActionsVModel), null);
                actions_vmodel.SetVHolder(view_holder);
                actions_vmodel.ReservationUpdatedHandler = OnReservationUpdate;
                ReservationActionsDialogFragment fragment = new ReservationActionsDialogFragment(actions_vmodel);
                // Showing the dialog through the child fragment manager ties its lifetime to this
                // fragment.
                fragment.Show(this.ChildFragmentManager, TAG_RSVNS_ACTION);
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            ReservationListVModel rsvn_list_vmodel = null;
            if (this.ViewModel.Parent != null)
            {
                // Parent is read through TryGetTarget, so a missing or no longer reachable parent
                // leaves rsvn_list_vmodel null and ViewAppeared is skipped.
                this.ViewModel.Parent.TryGetTarget(out rsvn_list_vmodel);
            }

            // Reloads on return only for HTTP-loaded pages that already loaded once and are
            // visible. A page that has not loaded yet gets its first load through LoadInit, not
            // here.
            if ((this.ViewModel?.LoadByHttpRequest ?? false) && this.init_loaded && this.UserVisibleHint)
            {
                this.Reload();
            }
            if (rsvn_list_vmodel != null)
            {
                this.ViewModel.ViewAppeared();
            }
        }

        public override void OnStop()
        {
            base.OnStop();
            // Mirrors OnStart: ViewDisappeared runs only while the parent list model can still be
            // reached.
            if (this.ViewModel.Parent != null)
            {
                ReservationListVModel rsvn_list_vmodel;
                 this.ViewModel.Parent.TryGetTarget(out rsvn_list_vmodel);
                if (rsvn_list_vmodel != null)
                {
                    this.ViewModel.ViewDisappeared();
                }
            }
        }

        private void OnReservationUpdate(Reservation rsvn)
        {
            // The update handler may fire off the UI thread, so the work is posted to it. If the
            // fragment has no activity, the update is dropped.
            this.Activity?.RunOnUiThread(() =>
            {
                this.ViewModel?.OnReservationUpdate(rsvn);
                // Forces the list to redraw and remeasure after the model has changed the
                // reservation.
                this.listview?.Invalidate();
                this.listview?.RequestLayout();
            });
        }

        private void SuccessHandler(IMvxViewModel view_model, System.Net.Http.HttpClient client, System.Net.Http.HttpResponseMessage msg, JObject json, ObservableCollection<AbReservationItemViewHolder> reservations)
        {
            // Marking the first load done stops later visibility or landscape changes from
            // starting another initial load and lets OnStart reload.
            this.init_loaded = true;
        }

        private void LoadStartHandler(IMvxViewModel view_model, System.Net.Http.HttpClient client)
        {
            // loading and listview are assigned together in OnCreateView, so checking one guards
            // both before the view exists.
            if (this.loading != null)
            {
                this.loading.Visibility = ViewStates.Visible;
                this.listview.Visibility = ViewStates.Gone;
            }
        }

        private void LoadCompleteHandler(IMvxViewModel view_model, System.Net.Http.HttpClient client, System.Net.Http.HttpResponseMessage msg)
        {
            // Reverses LoadStartHandler: it hides the spinner and brings the list back.
            if (this.loading != null)
            {
                this.loading.Visibility = ViewStates.Gone;
                this.listview.Visibility = ViewStates.Visible;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);
            // The binding-inflated layout replaces the base view and becomes the fragment's view;
            // LoadInit checks mView to know whether it may start.
            this.mView = this.BindingInflate(2131427429, container, false);

            this.listview = this.mView.FindViewById<RsvnPageListView>(2131231042);
            this.loading = this.mView.FindViewById<View>(2131231044);
            this.no_rsvn_msg = this.mView.FindViewById<View>(2131231166);

            // The empty-list message starts hidden, and nothing in this class shows it.
            this.no_rsvn_msg.Visibility = ViewStates.Gone;

            this.listview.ScrollAvailable = this.scroll_available;

            // Replays a load that was requested before the view existed, either by init_to_load or
            // by becoming visible early.
            if (load_waiting)
            {
                this.LoadInit();
            }

            return this.mView;
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            // On a switch to landscape, a visible page whose first load has not succeeded starts
            // it.
            if (newConfig.Orientation == global::Android.Content.Res.Orientation.Landscape)
            {
                if (!this.init_loaded && this.UserVisibleHint)
                {
                    this.LoadInit();
                }
            }
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
        }

        private void LoadInit()
        {
            // With no view yet, the request is only remembered and OnCreateView carries it out
            // later.
            if (this.mView == null)
            {
                this.load_waiting = true;
                return;
            }
            this.load_waiting = false;
            // The stored day range overrides the model's values only when the day-range factory
            // put it there.
            if (this.Arguments != null)
            {
                if (this.Arguments.ContainsKey(ARG_DAY_START))
                {
                    this.ViewModel.DayStart = this.Arguments.GetInt(ARG_DAY_START);
                }
                if (this.Arguments.ContainsKey(ARG_DAY_LENGTH))
                {
                    this.ViewModel.DayLength = this.Arguments.GetInt(ARG_DAY_LENGTH);
                }
            }

            // The handlers are assigned, not added, so repeated LoadInit calls replace them
            // instead of stacking them.
            this.ViewModel.LoadStartHandler = LoadStartHandler;
            this.ViewModel.SuccessHandler = SuccessHandler;
            this.ViewModel.LoadCompleteHandler = LoadCompleteHandler;
            this.ViewModel.ShowRsvnActionsAction = ShowRsvnActionsDialog;

            this.Reload();
        }

        public void Reload()
        {
            // Both LoadInit and OnStart end up here; the actual request is made by the view model.
            this.ViewModel.Reload();
        }
    }
}
