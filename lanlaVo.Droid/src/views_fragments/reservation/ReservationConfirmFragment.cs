/*
 * Runs the last step of a new booking: it holds two count editors and turns the server's booking
 * reply into a success dialog with three choices. NewInstance stores the starting guest and child
 * counts in the arguments, OnCreate reads them back, and OnCreateView hands them to two
 * EditCoverFragment editors whose view models it links into the confirm view model. When the view
 * model is set, OnViewModelSet installs the request callbacks. They show and hide a progress
 * dialog that OnViewCreated builds, and on success they build a Reservation from the reply JSON.
 * The button the user picks in the success dialog becomes a result code for
 * ReservationCheckActivity; from any other activity the screen just finishes.
 */
using System;
using System.Collections.Generic;
using Android.Support.V4.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using lanlaVo.cs.network;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.utils;
using lanlaVo.cs.view_models.reservation;
using lanlaVo.Droid.cs.app.opt.core.fragment;
using Java.Lang;
using Java.Util;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.ui;
using lanlaVo.cs.app.opt.helpers.messaging;
using lanlaVo.cs.app.opt;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.Droid.cs.app.opt.ui.list;


namespace lanlaVo.Droid.cs.views_fragments.reservation
{
    /// <summary>
    /// Final step of a new booking: shows guest and child count editors and, on success, offers to
    /// view the booking, add another, or close.
    /// </summary>
    public class ReservationConfirmFragment : BaseFragment<ReservationConfirmVModel>
    {
        /// <summary>
        /// Within this class only the guest and child count keys are put into or read from the
        /// arguments; the other keys are public constants for code that builds or reads bundles
        /// elsewhere.
        /// </summary>
        public static readonly string ARG_SELECTED_DATE = "selected_date";
        public static readonly string ARG_SELECTED_TIME = "selected_time";
        public static readonly string ARG_GUEST_COUNT = "guest_count";
        public static readonly string ARG_CHILD_COUNT = "child_count";
        public static readonly string ARG_CONTACT_PHONE = "contact_phone";
        public static readonly string ARG_EMAIL = "EMAIL";
        public static readonly string ARG_SALUTATIO_ID = "salutation_id";
        public static readonly string ARG_LASTNAME = "lastname";
        public static readonly string ARG_FIRSTNAME = "firstname";
        public static readonly string ARG_ADDITIONAL_REQUEST = "additional_request";
        public static readonly string ARG_TABLES_ASSIGNED = "tables_assigned";

        /// <summary>
        /// Layout resource id used by the base class to inflate the view.
        /// </summary>
        protected override int LayoutId => 2131427428;

        /// <summary>
        /// Tags under which the two editors are added to the child fragment manager, one tag per
        /// editor.
        /// </summary>
        private static readonly string TAG_GUEST_COUNT_EDITOR = "guest_count_editor";
        private static readonly string TAG_CHILD_COUNT_EDITOR = "child_count_editor";

        private Button reserve_button;
        private global::Android.App.ProgressDialog pdialog;
        private OPTListView preferences_list;

        private View mView;

        /// <summary>
        /// Starting counts copied from the arguments in OnCreate and passed to the editors in
        /// OnCreateView; they stay 0 when there are no arguments.
        /// </summary>
        private int init_guest_count = 0;
        private int init_child_count = 0;

        /// <summary>
        /// Editors created in OnCreateView; their view models are the ones the confirm view model
        /// reads the counts from.
        /// </summary>
        private EditCoverFragment guest_count_edit_fragment = null;
        private EditCoverFragment child_count_edit_fragment = null;

        public ReservationConfirmFragment() { }

        /// <summary>
        /// The counts go into the arguments bundle, while the view model is attached directly to
        /// the fields and is not stored in the bundle.
        /// </summary>
        public static ReservationConfirmFragment NewInstance(ReservationConfirmVModel view_model, int init_guest_count, int init_child_count)
        {

            ReservationConfirmFragment obj = new ReservationConfirmFragment();
            Bundle args = new Bundle();
            args.PutInt(ARG_GUEST_COUNT, init_guest_count);
            args.PutInt(ARG_CHILD_COUNT, init_child_count);

            obj.Arguments = args;
            obj.ViewModel = view_model;
            obj.DataContext = view_model;
            return obj;
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            // A new handler object is assigned each time a view model is set, so only the
            // callbacks of this fragment instance receive request events.
            this.ViewModel.RequestHandler = new ResponseActionables
            {
                    onStart = (IMvxViewModel view_model, System.Net.Http.HttpClient client) =>
                    {
                        // pdialog is created in OnViewCreated; a request started before then would
                        // find it null.
                        this.pdialog.Show();
                    },
                    onComplete = (IMvxViewModel view_model, System.Net.Http.HttpClient client, System.Net.Http.HttpResponseMessage msg) =>
                    {
                        this.pdialog.Dismiss();
                    },
                    onSuccess = (IMvxViewModel view_model, System.Net.Http.HttpClient client, System.Net.Http.HttpResponseMessage msg, JObject json, string str) =>
                    {
                        // The server reply is turned into a reservation whose code is shown in the
                        // success dialog and handed back to the calling activity.
                        Reservation rsvn = Reservation.makeReservationModel(json);

                        // The success dialog is shown through the message service resolved from
                        // the MvvmCross container, not through this fragment's own views.
                        IMessageDisplay message_display = Mvx.Resolve<IMessageDisplay>();
                        string name_close = "close";
                        // These three names tie each dialog button to its branch in the action
                        // handler below, so a renamed button must keep its name string in step.
                        string name_continue = "continue";
                        string name_view = "view";

                        // Buttons appear in this order: view the booking, add another booking,
                        // close.
                        List<BaseDialogActionItem> actions = new List<BaseDialogActionItem>(){
                            new BaseDialogActionItem(TextHelper.GetDisplayText("action_view"), name_view, 2131034304, 2131034163),
                            new BaseDialogActionItem(TextHelper.GetDisplayText("action_add_another_rsvn"), name_continue, 2131034304, 2131034729),
                            new BaseDialogActionItem(TextHelper.GetDisplayText("action_close"), name_close, 2131034304, 2131034703)
                        };

                        string title = "";
                        string subtitle = "";

                        bool dismiss = false;

                        title = TextHelper.GetDisplayText("msg_reservation_created");
                        // The subtitle is the label text followed directly by the reservation
                        // code, with nothing added between them.
                        subtitle = TextHelper.GetDisplayText("label_cf_number") + rsvn.Code;

                        message_display.ShowSuccessDialog(
                             title,
                             subtitle,
                             0,
                             new ActionsHandler(actions, (OPTBaseDialog dialog, OPTAction action, string action_name) =>
                             {
                                     int result_code;
                                     // Result codes returned to the calling activity: 3 adds
                                     // another booking, 2 views this one, 1 closes; any other
                                     // action name also counts as close.
                                     if (action_name.Equals(name_continue))
                                     {
                                         result_code = 3;
                                     }
                                     else if (action_name.Equals(name_view))
                                     {
                                         result_code = 2;
                                     }
                                     else
                                     {
                                         result_code = 1;
                                     }

                                     // ReservationCheckActivity receives both the result code and
                                     // the created reservation, so a view or add-another choice
                                     // can act on this booking.
                                     if (this.Activity is lanlaVo.Droid.cs.views.reservation.ReservationCheckActivity)
                                     {
                                         ((lanlaVo.Droid.cs.views.reservation.ReservationCheckActivity)this.Activity).FinishWithResult(result_code, rsvn);
                                     }
                                     else
                                     {
                                         // Outside the check activity there is no result to
                                         // deliver, so the screen just finishes.
                                         this.Activity.Finish();
                                     }
                             })
                             , true);
                    }
            };
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Arguments can be null when the fragment was built with the public constructor
            // instead of NewInstance.
            if (this.Arguments != null)
            {
                // Missing counts default to 0, so the editors start empty rather than failing.
                this.init_guest_count = this.Arguments.GetInt(ARG_GUEST_COUNT, 0);
                this.init_child_count = this.Arguments.GetInt(ARG_CHILD_COUNT, 0);
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
                Bundle savedInstanceState)
        {
            // The base class inflates the layout given by LayoutId, and the lookups below depend
            // on it.
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            this.preferences_list = view.FindViewById<OPTListView>(2131231198);
            // Scrolling on the preferences list is turned off here, before any rows are shown.
            this.preferences_list.ScrollAvailable = false;

            FragmentTransaction ft = this.ChildFragmentManager.BeginTransaction();

                // Each editor gets a name key, its starting count, an icon resource name and a
                // display label.
                this.guest_count_edit_fragment = EditCoverFragment.NewInstance("guest_count",
                        this.init_guest_count, "icon_guests_48_green_01", TextHelper.GetDisplayText("label_guests"));
                this.child_count_edit_fragment = EditCoverFragment.NewInstance("child_count",
                        this.init_child_count, "icon_child_48_green_01", TextHelper.GetDisplayText("label_child_postfix"));
                // The confirm view model reads counts through the editors' view models, so these
                // links must be set before any request uses the counts.
                this.ViewModel.EditGuestCountVModel = this.guest_count_edit_fragment.ViewModel;
                this.ViewModel.EditChildCountVModel = this.child_count_edit_fragment.ViewModel;

                // Both editors are added in one transaction so they appear together inside their
                // containers.
                ft.Add(2131230956, this.guest_count_edit_fragment, TAG_GUEST_COUNT_EDITOR);
                ft.Add(2131230854, this.child_count_edit_fragment, TAG_CHILD_COUNT_EDITOR);

            // Commit runs the adds later, not at once. Because the view model links above were set
            // straight from the new fragment objects, they are in place before the editors are
            // attached.
            ft.Commit();
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The progress dialog is built from the host activity, so it can exist only once the
            // fragment is attached. The onStart and onComplete callbacks depend on it.
            this.pdialog = new global::Android.App.ProgressDialog(this.Activity);
            // Not cancelable so the user cannot dismiss the progress while the booking request is
            // still pending.
            this.pdialog.SetCancelable(false);
            this.pdialog.SetMessage(TextHelper.GetDisplayText("msg_loading"));
        }

        public override void OnStart()
        {
            base.OnStart();
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
        }
    }
}
