/*
 * Android screen for creating or editing a reservation, bound to MakeReservationVModel through
 * MvvmCross. OnViewModelSet finds the views, builds the child fragments (timeslot list, guest and
 * child pickers, salutation and channel selectors) and wires them to the view model. Picking a
 * date reloads the timeslots, and picking a slot sets the arrival time, which unlocks the guest,
 * table and other sections. On reserve, the form is validated and a summary is handed to
 * ReservationCheckActivity, whose result decides where to go next. The view model calls back into
 * the screen through delegates set in OnCreate and OnViewModelSet: UpdateValues refills the form
 * from an existing reservation, and ScrollToGuestInfo, GetLocalizedVars and the loading callbacks
 * cover the rest.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Views.Attributes;
using MvvmCross.Localization;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;
using MvvmCross.Platform.Platform;
using Newtonsoft;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt;
using lanlaVo.cs.app.opt.datetime;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.opt.helpers.messaging;
using lanlaVo.cs.app.opt.helpers.utils;
using lanlaVo.cs.app.opt.ui;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.network;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.services;
using lanlaVo.cs.services.datetime;
using lanlaVo.cs.services.person;
using lanlaVo.cs.services.reservation;
using lanlaVo.cs.services.restaurant;
using lanlaVo.cs.utils;
using lanlaVo.cs.view_models;
using lanlaVo.cs.view_models.person;
using lanlaVo.cs.view_models.reservation;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.Droid.cs.app.opt.core;
using lanlaVo.Droid.cs.app.opt.helpers.messaging;
using lanlaVo.Droid.cs.app.opt.layouts.fragments;
using lanlaVo.Droid.cs.app.opt.ui.list;
using lanlaVo.Droid.cs.services.datetime;
using lanlaVo.Droid.cs.services.person;
using lanlaVo.Droid.cs.services.reservation;
using lanlaVo.Droid.cs.views_fragments.reservation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace lanlaVo.Droid.cs.views.reservation
{
    [MvxActivityPresentation]
    [Activity(WindowSoftInputMode = SoftInput.AdjustResize,
        Theme = "@style/MainTheme")]
    public partial class MakeReservationActivity : OPTBaseAndroidFragmentActivity<MakeReservationVModel> {
        /// <summary>
        /// Id sent as reservation_id in both the form data and the confirmation summary; it starts
        /// at 0 and is replaced by the loaded reservation's id in assignValues.
        /// </summary>
        private int? _reservation_Id = 0;

        /// <summary>
        /// Day chosen in the date picker or taken from the view model. It only counts toward
        /// ReserveDate while no arrival time is set.
        /// </summary>
        private DateTimeOffset? _selected_date = null;
        /// <summary>
        /// Time of the chosen timeslot, or null while no slot is chosen. Null greys out the later
        /// sections and disables step two (see timeslotsUpdated).
        /// </summary>
        private DateTimeOffset? _arrival_time = null;
        private static readonly string ACTION_OK = "ok";
        /// <summary>
        /// Extra keys that ReservationCheckActivity's result intent is read with in
        /// OnActivityResult.
        /// </summary>
        public static readonly string TAG_NEXT_ACTION = "next_action";
        public static readonly string TAG_RSVN_DATE = "rsvn_date";
        public static readonly string TAG_RSVN_ID = "rsvn_id";
        /// <summary>
        /// Request code that lets OnActivityResult pick out the confirmation screen's result.
        /// </summary>
        private static readonly int INTENT_ID_CONFIRM = 1000;
        private static readonly string TAG_TIMESLOTS_LIST = "timeslots_list";
        private static readonly string TAG_GUEST_COUNT = "guest_count";
        private static readonly string TAG_CHILD_COUNT = "child_count";
        private static readonly string TAG_SALUTATION = "salutation";
        private static readonly string TAG_CHANNELS = "channels";
        /// <summary>
        /// One density-independent pixel converted to pixels; used as the padding that frames each
        /// allotment cell.
        /// </summary>
        private int ODP;
        private int SM_TEXT_DIMEN;
        private int DEFAULT_TEXT_DIMEN;

        /// <summary>
        /// Keeps the local field and ViewModel.ArrivalTime in step, then refreshes which sections
        /// are enabled. Passing null clears the chosen slot and shows the timeslot list again.
        /// </summary>
        private void SetArrivalTime(DateTimeOffset? t) {
            _arrival_time = t;
            ViewModel.ArrivalTime = t;
            var date_time_service = Mvx.Resolve<IDateTimeService>();
            timeslotsUpdated();
        }

        private View loading;
        NestedScrollView scroller;
        private LinearLayout dummy_focus_layout;
        private ViewGroup date_selector_wrapper;
        private ViewGroup time_selector_wrapper;
        ViewGroup adult_count_wrapper;
        ViewGroup child_count_wrapper;
        ViewGroup timeslots_wrapper;
        ViewGroup actions_wrapper;
        ViewGroup contact_info;
        ViewGroup table_wrapper;
        ViewGroup selected_table_info;
        OPTListView preferences_list;
        ViewGroup others_wrapper;
        CheckBox input_no_phone_number;
        Button action_reserve;
        Button action_approve;
        Button action_reject;
        EditText input_firstname;
        EditText input_lastname;
        EditText input_phone;
        EditText input_email;
        EditText input_party_name;
        EditText input_additional_request;
        ProgressDialog pdialog;
        TextView label_arrival_time;
        TextView label_arrival_date;
        TextView label_table;
        LinearLayout cover_title_data_wrapper;
        LinearLayout cover_groups_data_wrapper;
        LinearLayout period_data_wrapper;
        LinearLayout at_time_data_wrapper;

        BasicNumberPickerFragment input_guest_count;
        BasicNumberPickerFragment input_child_count;
        TimeslotsViewerFragment timeslots_fragment;

        SalutationFragmentView salutation_selector;
        RsvnChannelFragmentView rsvn_channel_selector;

        /// <summary>
        /// Order matters here: the layout must be set before FindViewById, and fragmentsInit must
        /// run before SetBehaviors, because SetBehaviors subscribes to the picker fragments that
        /// fragmentsInit creates.
        /// </summary>
        protected override void OnViewModelSet() {
            // ApplyDimension with Dip and 1 gives the pixel size of one dp on this screen's
            // density.
            ODP = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 1, Resources.DisplayMetrics);

            // With the Px unit, ApplyDimension returns the value unchanged, so these are simply
            // the pixel sizes of the small and body text dimensions.
            SM_TEXT_DIMEN = (int)TypedValue.ApplyDimension(ComplexUnitType.Px, Resources.GetDimensionPixelSize(Resource.Dimension.text_small), Resources.DisplayMetrics);
            DEFAULT_TEXT_DIMEN = (int)TypedValue.ApplyDimension(ComplexUnitType.Px, Resources.GetDimensionPixelSize(Resource.Dimension.text_body_2), Resources.DisplayMetrics);

            SetContentView(Resource.Layout.view_make_reservation);
            base.OnViewModelSet();

            var mvxtp = Mvx.Resolve<IMvxTextProvider>();
            loading = FindViewById<View>(Resource.Id.loading);
            scroller = FindViewById<NestedScrollView>(Resource.Id.scroller);
            dummy_focus_layout = FindViewById<LinearLayout>(Resource.Id.dummy_focus_layout);
            date_selector_wrapper = FindViewById<ViewGroup>(Resource.Id.date_selector_wrapper);
            time_selector_wrapper = FindViewById<ViewGroup>(Resource.Id.time_selector_wrapper);
            adult_count_wrapper = FindViewById<ViewGroup>(Resource.Id.adult_count_wrapper);
            child_count_wrapper = FindViewById<ViewGroup>(Resource.Id.child_count_wrapper);
            contact_info = FindViewById<ViewGroup>(Resource.Id.contact_info); 
            table_wrapper = FindViewById<ViewGroup>(Resource.Id.table_wrapper);
            selected_table_info = FindViewById<ViewGroup>(Resource.Id.selected_table_info);
            others_wrapper = FindViewById<ViewGroup>(Resource.Id.others_wrapper);
            timeslots_wrapper = FindViewById<ViewGroup>(Resource.Id.timeslots_wrapper);
            actions_wrapper = FindViewById<ViewGroup>(Resource.Id.actions_wrapper);
            action_reserve = FindViewById<Button>(Resource.Id.action_reserve);
            action_approve = FindViewById<Button>(Resource.Id.action_approve);
            action_reject = FindViewById<Button>(Resource.Id.action_reject);
            input_firstname = FindViewById<EditText>(Resource.Id.input_firstname);
            input_lastname = FindViewById<EditText>(Resource.Id.input_lastname); 
            input_phone = FindViewById<EditText>(Resource.Id.input_phone);
            input_email = FindViewById<EditText>(Resource.Id.input_email);
            input_additional_request = FindViewById<EditText>(Resource.Id.input_additional_request);
            label_arrival_time = FindViewById<TextView>(Resource.Id.label_arrival_time);
            label_arrival_date = FindViewById<TextView>(Resource.Id.label_arrival_date);
            label_table = FindViewById<TextView>(Resource.Id.label_table);
            cover_title_data_wrapper = FindViewById<LinearLayout>(Resource.Id.cover_title_data_wrapper);
            cover_groups_data_wrapper = FindViewById<LinearLayout>(Resource.Id.cover_groups_data_wrapper);
            period_data_wrapper = FindViewById<LinearLayout>(Resource.Id.period_data_wrapper);
            at_time_data_wrapper = FindViewById<LinearLayout>(Resource.Id.at_time_data_wrapper);
            input_party_name = FindViewById<EditText>(Resource.Id.input_party_name);
            input_no_phone_number = (CheckBox)FindViewById(Resource.Id.input_no_phone_number);
            preferences_list = FindViewById<OPTListView>(Resource.Id.preferences_list);
            // Scrolling is turned off on the preferences list.
            preferences_list.ScrollAvailable = false;

            label_arrival_date.PaintFlags = label_arrival_time.PaintFlags | Android.Graphics.PaintFlags.UnderlineText;
            label_arrival_time.PaintFlags |= Android.Graphics.PaintFlags.UnderlineText;
            label_table.PaintFlags = label_arrival_time.PaintFlags | Android.Graphics.PaintFlags.UnderlineText;

            // Tells the view model's error handler which view holds error messages.
            ViewModel.ErrorHandler.WRAPPER_ID = Resource.Id.error_message_wrapper;

            input_firstname.ClearFocus();
            // When editing, the form is hidden behind the loading view until assignValues fills it
            // and calls HideLoading.
            if (!ViewModel.IsNewReservation) {
                ShowLoading();
                Title = mvxtp.GetText("", "", "title_edit_reservation");
            } else {
                Title = mvxtp.GetText("", "", "title_make_reservation");
            }

            pdialog = new ProgressDialog(this);
            pdialog.SetCancelable(false);
            pdialog.SetMessage(mvxtp.GetText("", "", "msg_loading"));
            // These view-model callbacks drive the modal progress dialog. This is separate from
            // the activity's own ShowLoading and HideLoading, which swap the loading view and the
            // scroller.
            ViewModel.ShowLoading = () => {
                pdialog.Show();
            };
            ViewModel.HideLoading = () => {
                pdialog.Hide();
            };

            // Seeds the selected day from the view model before fragmentsInit builds the timeslot
            // list for that date.
            _selected_date = ViewModel.ReservationDate;
            fragmentsInit();
            dataInit();
            bindActions();
            SetBehaviors();
        }

        public void ShowTentativeDialog(Reservation rsvn, ReservationTentativeActionsVModel vmodel) {
        }

        public void ShowTentativeRejectDialog(Reservation rsvn, ReservationTentativeRejectVModel vmodel) {
        }

        protected override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);
            // Hooks the view model uses to push a loaded reservation into the form, scroll to the
            // guest section and fetch localized strings.
            ViewModel.UpdateValues = Update;
            ViewModel.ScrollToGuestInfo = ScrollToGuestInfo;
            ViewModel.GetLocalizedVars = GetVars;
        }

        protected override void OnStart() {
            base.OnStart();
        }

        /// <summary>
        /// True only when the view model holds an existing reservation. This picks edit versus
        /// create behaviour in assignValues and in the success message.
        /// </summary>
        private bool hasInitData() {
            var rsvn = ViewModel.RESERVATION;
            return rsvn != null;
        }

        /// <summary>
        /// Fills every input from ViewModel.RESERVATION and does nothing when there is none. Phone
        /// change events stay frozen while the fields are written, so the programmatic text changes
        /// don't trigger the view model's phone logic.
        /// </summary>
        void assignValues() {
            var rsvn = ViewModel.RESERVATION;
            if (hasInitData()) {
                ViewModel.FreezePhoneChangeEvent = true;

                var date_service = Mvx.Resolve<IDateTimeService>();

                var salutation_service = Mvx.Resolve<ISalutationService>();
                var sels = salutation_service.GetSalutationById(rsvn.Salutation);

                input_guest_count.SetNumber(rsvn.GuestCount);
                input_child_count.SetNumber(rsvn.ChildCount);
                if (sels != null) {
                    ViewModel.SalutationSelector.SelectedSalutation = sels;
                }

                // Starts from the first channel in the list and switches to the reservation's own
                // channel when the service finds its id.
                var rsvn_mgr = Mvx.Resolve<IRsvnChannelService>();
                var selected = rsvn_mgr.GetRsvnChannels()[0];
                if (rsvn_mgr.GetChannelById((int)rsvn.Channel) != null) {
                    selected = rsvn_mgr.GetChannelById((int)rsvn.Channel);
                }
                ViewModel.RsvnChannelSelector.SelectedChannel = selected;
                input_party_name.Text = rsvn.PartyName;
                input_lastname.Text = rsvn.Lastname;
                input_firstname.Text = rsvn.Firstname;
                input_phone.Text = rsvn.ContactNumber;
                input_email.Text = rsvn.Email;
                input_additional_request.Text = rsvn.AdditionalRequest;

                // A reservation saved with no contact number comes back with the no-phone flag
                // set.
                ViewModel.NoPhoneNumber = string.IsNullOrEmpty(rsvn.ContactNumber);

                // setReserveDate clears the arrival time, so it must run before SetArrivalTime.
                // The other way round, the loaded time would be wiped.
                setReservationId(rsvn.ReservationId);
                setReserveDate(rsvn.WorkDate);
                SetArrivalTime(rsvn.ReservationTime);

                // Only preference ids the preference service can resolve are marked as checked;
                // unknown ids are skipped.
                if (rsvn.Preferences != null && rsvn.Preferences.Count > 0) {
                    var pref_service = Mvx.Resolve<IPreferenceService>();
                    foreach (var i in rsvn.Preferences) {
                        var pref = pref_service.GetPreference(i);
                        if (pref != null) {
                            ViewModel.SetPrefCheckedStatus(i, true);
                        }
                    }
                }

                HideLoading();
                ViewModel.FreezePhoneChangeEvent = false;
            }
        }

        /// <summary>
        /// Focus moves to the dummy layout so no text field grabs focus and opens the keyboard on
        /// resume.
        /// </summary>
        protected override void OnResume() {
            base.OnResume();
            dummy_focus_layout.RequestFocus();
            UpdateButtons();
        }

        /// <summary>
        /// Drops the scroll callback so the view model stops calling into a destroyed activity.
        /// </summary>
        protected override void OnDestroy() {
            ViewModel.ScrollToGuestInfo = null;
            base.OnDestroy();
        }

        /// <summary>
        /// A null id is sent as 0.
        /// </summary>
        private int ReservationId {
            get {
                return _reservation_Id ?? 0;
            }
        }

        /// <summary>
        /// Falls back to the current time when no slot is chosen. Callers that need to tell "unset"
        /// apart check _arrival_time directly.
        /// </summary>
        private DateTimeOffset ArrivalTime {
            get {
                return _arrival_time ?? OPTDateTime.Now;
            }
        }

        /// <summary>
        /// Date string for the form. A chosen slot's day wins over the picked date, and the result
        /// is null when neither is set.
        /// </summary>
        private string ReserveDate {
            get {
                var dt = _selected_date;
                if (_arrival_time != null) {
                    dt = _arrival_time;
                }
                return dt != null ? DateTimeHelper.ToString(dt, DateTimeHelper.DEFAULT_DB_DATE_FORMAT) : null;
            }
        }

        /// <summary>
        /// 24-hour time string of the chosen slot, or null when no slot is chosen.
        /// </summary>
        private string ReserveTime {
            get {
                return _arrival_time != null ? DateTimeHelper.ToString(ArrivalTime, DateTimeHelper.DEFAULT_TIME_24_FORMAT) : null;
            }
        }

        private void setReservationId(int? reservation_id) {
            _reservation_Id = reservation_id;
        }

        /// <summary>
        /// Any date change drops the chosen slot. With no date, the timeslot list is hidden;
        /// otherwise it is shown. The fragment is then reloaded for the new date, and the null
        /// check covers calls made before fragmentsInit.
        /// </summary>
        private void setReserveDate(DateTimeOffset? dt) {
            _selected_date = dt;
            if (dt == null) {
                SetArrivalTime(null);
                timeslots_wrapper.Visibility = ViewStates.Gone;
            } else {
                timeslots_wrapper.Visibility = ViewStates.Visible;
                SetArrivalTime(null);
            }
            ViewModel.ReservationDate = dt;
            timeslots_fragment?.loadByDate(ViewModel, _selected_date);
        }

        /// <summary>
        /// The list is hidden once a slot is chosen and shown again when the slot is cleared. With
        /// no slot, the contact, table and other sections drop to 0.2 alpha and step two is
        /// disabled; with a slot they go back to full opacity.
        /// </summary>
        private void timeslotsUpdated() {
            if (_arrival_time != null) {
                timeslots_wrapper.Visibility = ViewStates.Gone;
            } else {
                timeslots_wrapper.Visibility = ViewStates.Visible;
            }

            var alpha = 1f;
            if (_arrival_time == null) {
                alpha = 0.2f;
                ViewModel.StepTwoEnabled = false;
            } else {
                ViewModel.StepTwoEnabled = true;
            }
            contact_info.Alpha = alpha;
            table_wrapper.Alpha = alpha;
            others_wrapper.Alpha = alpha;
        }

        /// <summary>
        /// A tentative reservation awaiting action shows approve and reject in place of reserve;
        /// otherwise only reserve shows.
        /// </summary>
        private void UpdateButtons() {
            action_reject.Visibility = ViewModel.IsAwaitingActionTentativeRsvn ? ViewStates.Visible : ViewStates.Gone;
            action_approve.Visibility = ViewModel.IsAwaitingActionTentativeRsvn ? ViewStates.Visible : ViewStates.Gone;
            action_reserve.Visibility = ViewModel.IsAwaitingActionTentativeRsvn ? ViewStates.Gone : ViewStates.Visible;
        }

        /// <summary>
        /// The reserve button path: validate first, and take both counts from the view model.
        /// </summary>
        public void save() {
            save(true, 0, 0);
        }

        /// <summary>
        /// Builds the form from the fields and the view model. With is_validate true, it validates
        /// and then opens the confirmation screen. With false, it saves directly and shows a
        /// success dialog that closes this screen.
        /// </summary>
        public void save(bool is_validate, int guest_count = 0, int child_count = 0) {
            var form_data = new Dictionary<string, dynamic> {
                { "reservation_id", ReservationId },
                { "selected-date", ReserveDate },
                { "selected-time", ReserveTime },
                { "salutation", ViewModel.Salutation },
                { "firstname", input_firstname.Text ?? "" },
                { "lastname", input_lastname.Text ?? "" },
                { "contact_tel", input_phone.Text ?? "" },
                { "email", input_email.Text ?? "" },
                { "party_name", ViewModel.PartyName ?? ""},
                { "disable_tel", (ViewModel.NoPhoneNumber ? "1" : "0") }
            };
            // A count of zero or less means "not given" and falls back to the view model. For
            // example, save(false, 0, 3) sends the view model's guest count with 3 children.
            if(!(guest_count > 0)) {
                guest_count = ViewModel.GuestCount;
            }
            if (!(child_count > 0)) {
                child_count = ViewModel.ChildCount;
            }
            form_data.Add("guest_count", guest_count);
            form_data.Add("child_count", child_count);
            form_data.Add("reservation_type", "1");
            form_data.Add("additional_request", input_additional_request.Text ?? "");
            form_data.Add("pp", 1);

            // The selected table is sent as a one-item list.
            var tabs = new List<string>() {
                ViewModel.SelectedTableId
            };
            form_data.Add("assign_tables", tabs);
            form_data.Add("manual", 1);

            // Validation path: nothing is saved here. On success, a JSON summary is built and
            // passed to ReservationCheckActivity, and the outcome comes back through
            // OnActivityResult with INTENT_ID_CONFIRM.
            if (is_validate) {
                ViewModel.ValidateData(form_data, new ResponseActionables {
                    onStart = delegate {
                        pdialog.Show();
                    },
                    onComplete = delegate {
                        pdialog.Dismiss();
                    },
                    onSuccess = delegate {
                        var prefs = new List<string>();

                        // Checked preference values are joined with commas. For example, values a
                        // and b become "a,b".
                        foreach(var i in ViewModel.CheckedPreferences) {
                            prefs.Add(i.Value);
                        }

                        var converter = Mvx.Resolve<IMvxJsonConverter>();
                        // The time is sent as Unix seconds. The channel falls back to 1 when no
                        // selector or selected channel exists.
                        var str = converter.SerializeObject(new {
                            reservation_id =  ReservationId,
                            party_name = ViewModel.PartyName,
                            selected_time = DateTimeHelper.GetUnixSeconds((DateTimeOffset)ViewModel.ArrivalTime),
                            guest_count = ViewModel.GuestCount,
                            child_count = ViewModel.ChildCount,
                            salutation_id = ViewModel.Salutation,
                            lastname = ViewModel.Lastname,
                            firstname = ViewModel.Firstname,
                            contact_phone = ViewModel.ContactTel,
                            tables_assigned = ViewModel.SelectedTableId,
                            table_name = ViewModel.SelectedTable?.Name,
                            email = ViewModel.Email,
                            preferences = string.Join(",", prefs.ToArray()),
                            additional_request = input_additional_request.Text ?? "",
                            channel = ViewModel.RsvnChannelSelector?.SelectedChannel?.id ?? 1
                        });

                        var intent = new Intent(this, typeof(ReservationCheckActivity));
                        intent.PutExtra(ReservationCheckActivity.ARG_INI_DATA, str);
                        StartActivityForResult(intent, INTENT_ID_CONFIRM);
                    }
                });
            } else {
                // Direct save path: the server reply is parsed into a Reservation so its
                // confirmation code can be shown.
                ViewModel.SaveReservation(form_data, new ResponseActionables {
                    onStart = delegate {
                        pdialog.Show();
                    },
                    onComplete = delegate {
                        pdialog.Dismiss();
                    },
                    onSuccess = delegate (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json, string str) {
                        var rsvn = Reservation.makeReservationModel(json);
                        var display = Mvx.Resolve<IMessageDisplay>();

                        var actions = new List<BaseDialogActionItem>();
                        var message = "";
                        var submsg = "";
                        // The message reads "edited" when an existing reservation was loaded,
                        // otherwise "created". The sub-message appends the reservation code to the
                        // confirmation-number label.
                        if (hasInitData()) {
                            message = TextHelper.GetDisplayText("msg_reservation_edited");
                        } else {
                            message = TextHelper.GetDisplayText("msg_reservation_created");
                        }
                        submsg = TextHelper.GetDisplayText("label_cf_number") + rsvn.Code;
                        // No actions are passed, and the action handler is empty, so closing the
                        // dialog is the only way forward.
                        var success_dialog = (AbstractDialog)display.ShowSuccessDialog(message, submsg, 0, new ActionsHandler(actions, delegate (OPTBaseDialog dialog, OPTAction action, string action_name) {
                        }), true);
                        // Closing the success dialog ends this activity.
                        success_dialog.DialogCloseHandler += delegate {
                            Finish();
                        };
                    }
                });
            }
        }

        /// <summary>
        /// Posting to the scroller defers the work until the views have been laid out, so the
        /// screen positions are current. The target is the contact section's offset inside the
        /// scroll content, less 26 pixels.
        /// </summary>
        private void ScrollToGuestInfo() {
            scroller.Post(delegate {
                RunOnUiThread(delegate {
                    int[] contact_info_position = new int[2];
                    int[] scroller_position = new int[2];
                    contact_info.GetLocationOnScreen(contact_info_position);
                    scroller.GetLocationOnScreen(scroller_position);
                    int scroller_height = scroller.MeasuredHeight;
                    // Example: contact section at screen y 900, current scroll 300, scroller top
                    // at 200 gives 900 + 300 - 200 - 26 = 974.
                    int position_offset = contact_info_position[1] + scroller.ScrollY - scroller_position[1] - 26;
                    scroller.SmoothScrollTo(0, position_offset);
                });
            });
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == INTENT_ID_CONFIRM) {
                if (resultCode == Result.Ok) {
                    // Next action defaults to 1. A missing or empty date becomes today in the
                    // database date format.
                    int next_action = data.GetIntExtra(TAG_NEXT_ACTION, 1);
                    string rsvn_date = data.GetStringExtra(TAG_RSVN_DATE);
                    if(string.IsNullOrEmpty(rsvn_date)) {
                        rsvn_date = DateTimeHelper.ToString(OPTDateTime.Now, DateTimeHelper.DEFAULT_DB_DATE_FORMAT);
                    }
                    int rsvn_id = data.GetIntExtra(TAG_RSVN_ID, 0);
                    // Opening the saved reservation needs a real id, so action 2 with id 0 is
                    // turned into the plain finish of action 1.
                    if(next_action == 2 && rsvn_id == 0) {
                        next_action = 1;
                    }
                    var nav_data = Mvx.Resolve<IMvxBundle>();
                    var id_converter = Mvx.Resolve<IMvxJsonConverter>();

                    // 2 closes and opens the reservation view for the new id. 3 closes and opens a
                    // fresh make-reservation screen on the same date. Anything else just closes.
                    switch (next_action) {
                        case 2:
                            nav_data.Data["init_rsvn"] = Convert.ToString(rsvn_id);
                            nav_data.Data["dependent"] = "false";
                            Finish();
                            NavigationHelper.ShowViewModel(typeof(ReservationViewVModel), nav_data);
                            break;
                        case 3:
                            nav_data.Data["init_rsvn_date"] = rsvn_date;
                            Finish();
                            NavigationHelper.ShowViewModel(typeof(MakeReservationVModel), nav_data);
                            break;
                        default:
                            Finish();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Copies a preset arrival time from the view model into the local field without writing it
        /// back, then applies the enabled or disabled state of the sections.
        /// </summary>
        private void dataInit() {
            if (ViewModel.ArrivalTime != null) {
                _arrival_time = ViewModel.ArrivalTime;
            }
            timeslotsUpdated();
        }

        /// <summary>
        /// Drops the tentative dialog callbacks so the view model holds no reference to this
        /// activity.
        /// </summary>
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
            ViewModel.ShowTentativeOptions = null;
            ViewModel.ShowTentativeRejectOptions = null;
        }

        /// <summary>
        /// All child fragments are added in one transaction that is committed at the end. The
        /// timeslot list is built for the globally selected restaurant, with the current date and
        /// arrival time.
        /// </summary>
        private void fragmentsInit() {
            var fragment_transaction = SupportFragmentManager.BeginTransaction();

            int restaurant_id = Mvx.Resolve<GlobalSelectedRestaurant>().Id;
            timeslots_fragment = TimeslotsViewerFragment.NewInstance(restaurant_id, ViewModel.ReservationDate, false, ViewModel.ArrivalTime);
            // Choosing a slot sets the arrival time through OnTimeslotSelected.
            timeslots_fragment.OnItemSelected += OnTimeslotSelected;
            fragment_transaction.Add(Resource.Id.timeslots_wrapper, timeslots_fragment, TAG_TIMESLOTS_LIST);

            // The guest picker starts at 2 and the child picker at 0.
            input_guest_count = BasicNumberPickerFragment.NewInstance(2, TextHelper.GetDisplayText("title_input_guest_count"));
            input_child_count = BasicNumberPickerFragment.NewInstance(0, TextHelper.GetDisplayText("title_input_child_count"));

            fragment_transaction.Add(Resource.Id.adult_count_wrapper, input_guest_count, TAG_GUEST_COUNT);
            fragment_transaction.Add(Resource.Id.child_count_wrapper, input_child_count, TAG_CHILD_COUNT);

            salutation_selector = SalutationFragmentView.NewInstance(ViewModel.SalutationSelector);
            fragment_transaction.Add(Resource.Id.salutation_selector_wrapper, salutation_selector, TAG_SALUTATION);

            rsvn_channel_selector = RsvnChannelFragmentView.NewInstance(ViewModel.RsvnChannelSelector);
            fragment_transaction.Add(Resource.Id.rsvn_channels_wrapper, rsvn_channel_selector, TAG_CHANNELS);

            fragment_transaction.Commit();
        }

        /// <summary>
        /// A null timeslot clears the arrival time.
        /// </summary>
        private void OnTimeslotSelected(int period_id, RsvnTimeslot timeslot, EventArgs e) {
            SetArrivalTime(timeslot?.DateTime);
        }
        /// <summary>
        /// Two-way sync of the counts: picker changes go to the view model, and the view model's
        /// listeners push its values back into the pickers. Allotment updates are redrawn on the UI
        /// thread, because the event may be raised elsewhere.
        /// </summary>
        private void SetBehaviors() {
            input_guest_count.Changed += delegate (object sender, int val) {
                ViewModel.GuestCount = val;
            };
            input_child_count.Changed += delegate (object sender, int val) {
                ViewModel.ChildCount = val;
            };
            ViewModel.ChildCountUpdateListener = delegate (int val) {
                input_child_count.SetNumber(val);
            };
            ViewModel.GuestCountUpdateListener = delegate (int val) {
                input_guest_count.SetNumber(val);
            };
            ViewModel.OnAllotmentDataUpdated += delegate (object sender, AllotmentDataUpdatedEvt evt) {
                RunOnUiThread(UpdateAllotmentsData);
            };
        }

        /// <summary>
        /// The date picker opens on the current arrival time. Tapping the time area clears the slot
        /// so a new one can be picked. The reserve button runs the validating save.
        /// </summary>
        private void bindActions() {
            date_selector_wrapper.Click += delegate (object sender, EventArgs e) {
                var picker = (AndroidDateSelector)Mvx.Resolve<AbstractDateSelector>();
                picker.Init(FragmentManager, new DateActionable() {
                    OnDateSet = delegate (DateTimeOffset dt) {
                        setReserveDate(dt);
                    }
                }, ViewModel.ArrivalTime);
            };

            time_selector_wrapper.Click += delegate (object sender, EventArgs e) {
                SetArrivalTime(null);
            };
            selected_table_info.Click += delegate (object sender, EventArgs args) {
                ViewModel.DisplayTableSelection();
            };

            action_reserve.Click += delegate (object sender, EventArgs e) {
                save();
            };
        }

        /// <summary>
        /// Rebuilds the allotment table with one column per cover group: the name row, the at-time
        /// guest counts and the period guest counts. Each cell has weight 1 and width 0, so the
        /// columns share the row equally.
        /// </summary>
        void UpdateAllotmentsData() {
            cover_title_data_wrapper.RemoveAllViews();
            at_time_data_wrapper.RemoveAllViews();
            period_data_wrapper.RemoveAllViews();
            int cols_count = ViewModel.CoverGroupsInfo.Count;
            bool good_format = false;
            foreach (var cover_group in ViewModel.CoverGroupsInfo) {
                LinearLayout.LayoutParams dimens = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.WrapContent);
                dimens.Weight = 1f;

                var static_label = new TextView(this);
                static_label.Gravity = GravityFlags.Center;
                static_label.SetTextSize(ComplexUnitType.Px, SM_TEXT_DIMEN);
                static_label.SetTextColor(Resources.GetColor(Resource.Color.color_generic_text_default));
                static_label.Text = cover_group.Name;

                cover_title_data_wrapper.AddView(static_label, dimens);

                // good_format stays false in this loop, so a group is highlighted whenever the
                // guest count falls in its range, and a null upper bound means no limit. For
                // example, a group with bounds 3 to 6 and a guest count of 4 is highlighted, and
                // so is a group from 5 with no upper bound at a count of 8.
                var highlight = false;
                if (!good_format &&
                    cover_group.LowerBound <= ViewModel.GuestCount && (
                        cover_group.UpperBound == null ||
                        cover_group.UpperBound >= ViewModel.GuestCount
                    )
                ) {
                    highlight = true;
                }

                var get_wrapper_view = GetDataWrapperView(Convert.ToString(cover_group.AtTimeGuestCount), highlight);
                LinearLayout.LayoutParams dimenss = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.WrapContent);
                dimenss.Weight = 1f;
                at_time_data_wrapper.AddView(get_wrapper_view, dimenss);

                var get_wrapper_view_ = GetDataWrapperView(Convert.ToString(cover_group.PeriodGuestCount), highlight);
                LinearLayout.LayoutParams dimensss = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.WrapContent);
                dimensss.Weight = 1f;
                period_data_wrapper.AddView(get_wrapper_view_, dimensss);
            }
        }

        /// <summary>
        /// The outer frame's primary-colour background, padded by one dp, shows as a thin border
        /// around the inner text. Highlighted cells use the out-of-scope colour, others palette
        /// colour 2.
        /// </summary>
        FrameLayout GetDataWrapperView(string text, bool highlight = false) {
            FrameLayout parent = new FrameLayout(this);
            parent.SetBackgroundColor(Resources.GetColor(Resource.Color.color_primary));
            parent.SetPadding(ODP, ODP, ODP, ODP);

            TextView child = new TextView(this);
            child.Gravity = GravityFlags.Center;
            child.SetTextSize(ComplexUnitType.Px, DEFAULT_TEXT_DIMEN);
            child.SetBackgroundColor(Resources.GetColor(highlight ? Resource.Color.color_cf_out_of_scope : Resource.Color.color_palette_2));
            child.SetTextColor(Resources.GetColor(Resource.Color.color_primary));
            child.Text = text;

            parent.AddView(child, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent));
            return parent;
        }

        /// <summary>
        /// Swaps the form for the loading view; HideLoading reverses it.
        /// </summary>
        public void ShowLoading() {
            loading.Visibility = ViewStates.Visible;
            scroller.Visibility = ViewStates.Gone;
        }

        public void HideLoading() {
            loading.Visibility = ViewStates.Gone;
            scroller.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Called by the view model through UpdateValues: it refills the form from the loaded
        /// reservation, then sets which action buttons are visible.
        /// </summary>
        public void Update() {
            assignValues();
            UpdateButtons();
        }
    }
}
