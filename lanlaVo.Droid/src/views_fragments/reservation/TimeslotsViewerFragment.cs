/*
 * Shows a restaurant's bookable timeslots for one date, grouped into one child fragment per meal
 * period, and shows reservation list rows with preference icons. TimeslotsViewerFragment asks
 * IRsvnTimeslotService for the periods and adds a PeriodWrapperFragment for each of them. Each
 * period fragment filters its timeslots and shows them in a grid through TimeslotAdapter. A click
 * in one period goes up through OnTimeslotItemSelected, which pushes the choice to every period
 * fragment, so at most one period keeps a matching check. The list classes build a row of icons,
 * one per configured preference, and show only the icons whose preference value the bound
 * reservation item contains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using lanlaVo.cs.view_models.reservation;
using static lanlaVo.Droid.cs.views_fragments.reservation.TimeslotsViewerFragment;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.Droid.cs.app.opt.layouts;
using lanlaVo.Droid.cs.models.restaurant;
using Android.OS;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.opt.datetime;
using lanlaVo.cs.services.datetime;
using lanlaVo.cs.helpers.reservation;
using MvvmCross.Binding.Droid.Views;
using lanlaVo.Droid.cs.view_holders.reservation;
using MvvmCross.Plugins.Color;
using Android.Runtime;

namespace lanlaVo.Droid.cs.views_fragments.reservation
{
    /// <summary>
    /// List adapter for reservation rows; it creates RsvnPageViewItem rows and updates their
    /// preference icons on every bind.
    /// </summary>
    public class RsvnPageListItemAdapter : MvxAdapter
    {
        /// <summary>
        /// Lazily built cache that maps a preference image path to its preference value; it is
        /// filled once for each adapter instance.
        /// </summary>
        private Dictionary<string, string> preference_list = null;

        public Dictionary<string, string> P_LIST
        {
            get
            {
                if (preference_list == null)
                {
                    preference_list = new Dictionary<string, string>();
                    var cfgman = Mvx.Resolve<lanlaVo.cs.services.utils.IConfigManager>();
                    // The preference service is fetched from the config manager under the
                    // "preferences_map" key and cast; the same lookup is used in RsvnPageViewItem.
                    var prefman = (lanlaVo.cs.services.reservation.IPreferenceService) cfgman.Get("preferences_map");
                    foreach (Preference pref in prefman.GetAllPreferences())
                    {
                        // Entries with an empty path are skipped; when two preferences share a
                        // path, the first one wins because ContainsKey blocks the later Add.
                        if (!String.IsNullOrEmpty(pref.FilePath) && !preference_list.ContainsKey(pref.FilePath))
                        {
                            preference_list.Add(pref.FilePath, pref.Value);
                        }
                    }
                }
                return preference_list;
            }
        }

        public RsvnPageListItemAdapter(Android.Content.Context context) : base(context)
        {
        }

        public RsvnPageListItemAdapter(Android.Content.Context context, MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
        {
        }

        /// <summary>
        /// Runs only when a new row is created; its initial icon visibility is keyed by preference
        /// value, which is how P_MAP is filled.
        /// </summary>
        protected override IMvxListItemView CreateBindableView(object dataContext, ViewGroup parent, int templateId)
        {
            var bindableView = new RsvnPageViewItem(base.Context, base.BindingContext.LayoutInflaterHolder, dataContext, parent, templateId);
            if (bindableView != null)
            {
                if (bindableView.DataContext is AndroidReservationItemViewHolder viewHolder)
                {
                    foreach (var iv in bindableView.P_MAP)
                    {
                        // Preferences is a null-safe check, so an item with no preferences hides
                        // every icon.
                        iv.Value.Visibility = (viewHolder.Item.Preferences != null && viewHolder.Item.Preferences.Contains(iv.Key)) ? ViewStates.Visible : ViewStates.Gone;
                    }
                }
            }
            return bindableView;
        }
        /// <summary>
        /// Runs for both new and recycled rows, so visibility is recomputed from the current source
        /// rather than kept from the row's previous item.
        /// </summary>
        protected override View GetBindableView(View convertView, object source, ViewGroup parent, int templateId)
        {
            var bindableView = base.GetBindableView(convertView, source, parent, templateId);

            var layout = bindableView.FindViewById<ViewGroup>(Resource.Id.preference_wrapper);
            if (layout != null)
            {
                // Only CacheableMvxImageView children are touched; other views inside the wrapper
                // keep their state.
                for (int i = 0, cnt = layout.ChildCount; i < cnt; i++)
                {
                    var v = layout.GetChildAt(i);
                    if (v is cs.app.opt.ui.img.CacheableMvxImageView ImageView)
                    {
                        bool show = false;
                        // The icon's Url is its preference's image path, so P_LIST turns it back
                        // into the preference value to test against the item.
                        string selected_pref_val = P_LIST.ContainsKey(ImageView.Url)? P_LIST[ImageView.Url] : null;

                        if (source is AndroidReservationItemViewHolder viewHolder)
                        {
                            if (!String.IsNullOrEmpty(selected_pref_val))
                            {
                                // Example: an icon whose path maps to value "A" shows only if the
                                // item's Preferences contains "A". Unknown paths or
                                // non-reservation sources leave show as false, and the icon is
                                // hidden.
                                show = viewHolder.Item.Preferences != null && viewHolder.Item.Preferences.Contains(selected_pref_val);
                            }
                        }

                        ImageView.Visibility = show ? ViewStates.Visible : ViewStates.Gone;
                    }
                }
            }
            return bindableView;
        }
    }

    /// <summary>
    /// List view that always uses RsvnPageListItemAdapter and can be told to stop scrolling and
    /// take its full content height.
    /// </summary>
    public class RsvnPageListView : MvxListView
    {
        public bool ScrollAvailable { get; set; } = true;

        public RsvnPageListView(Android.Content.Context context, Android.Util.IAttributeSet attrs)
            : base(context, attrs, new RsvnPageListItemAdapter(context))
        {
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var newHeight = heightMeasureSpec;
            // This applies only when scrolling is off and the height is wrap_content; otherwise
            // the parent's measure spec is used unchanged.
            if (!ScrollAvailable && LayoutParameters.Height == ViewGroup.LayoutParams.WrapContent)
            {
                // MeasureSpec keeps the mode in the top two bits, so the largest size that fits is
                // Int32.MaxValue >> 2. AT_MOST with that size lets the list measure every row and
                // report the total height instead of a scrollable window.
                newHeight = MeasureSpec.MakeMeasureSpec(Int32.MaxValue >> 2, MeasureSpecMode.AtMost);
            }
            base.OnMeasure(widthMeasureSpec, newHeight);
        }
    }

    /// <summary>
    /// Row view that adds one hidden image per configured preference into the layout's
    /// preference_wrapper when the data context is a reservation item.
    /// </summary>
    public class RsvnPageViewItem : MvxListItemView
    {
        /// <summary>
        /// Maps preference value to its icon; the adapter reads it to set the initial visibility.
        /// </summary>
        private Dictionary<string, MvxImageView> preferences_map = new Dictionary<string, MvxImageView>();

        public Dictionary<string, MvxImageView> P_MAP
        {
            get
            {
                if (preferences_map == null) preferences_map = new Dictionary<string, MvxImageView>();
                return preferences_map;
            }
        }

        public RsvnPageViewItem(Android.Content.Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
            : base(context, layoutInflaterHolder, dataContext, parent, templateId)
        {
            if(dataContext is AndroidReservationItemViewHolder)
            {
                AndroidReservationItemViewHolder h = dataContext as AndroidReservationItemViewHolder;
                // Rows whose layout has no preference_wrapper get no icons.
                var img_wrapper = Content.FindViewById<ViewGroup>(Resource.Id.preference_wrapper);
                if (img_wrapper != null)
                {
                    var cfgman = Mvx.Resolve<lanlaVo.cs.services.utils.IConfigManager>();
                    var prefman = (lanlaVo.cs.services.reservation.IPreferenceService) cfgman.Get("preferences_map");
                    // Icons are 20dp squares with 2dp padding and margins, converted to pixels for
                    // the current screen density.
                    var width = (int)Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, 20, context.Resources.DisplayMetrics);
                    var marginsize = (int)Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, 2, context.Resources.DisplayMetrics);
                    foreach (var pref in prefman.GetAllPreferences())
                    {
                        if (!String.IsNullOrEmpty(pref.FilePath))
                        {
                            var img = new cs.app.opt.ui.img.CacheableMvxImageView(context);
                            img.Url = pref.FilePath;
                            // The bitmap arrives through a callback that may run off the UI
                            // thread, so it is posted to the current activity's UI thread. If no
                            // activity is current, the image is left unset.
                            prefman.GetImage(pref.FilePath, (resultData) =>
                            {
                                if (resultData is Android.Graphics.Bitmap bitmap)
                                {
                                    Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity?.RunOnUiThread(() =>
                                    {
                                        img.SetImageBitmap(bitmap);
                                    });
                                }
                            });
                            img.SetPadding(marginsize, marginsize, marginsize, marginsize);
                            img.SetScaleType(ImageView.ScaleType.FitCenter);
                            img.Background = Content.Resources.GetDrawable(lanlaVo.Droid.Resource.Drawable.rounded_rectangle_white);
                            img.Visibility = ViewStates.Gone;

                            LinearLayout.LayoutParams layout = new LinearLayout.LayoutParams(width, width);
                            // There is no right margin, so neighbouring icons are spaced only by
                            // each icon's left margin.
                            layout.SetMargins(marginsize, marginsize, 0, marginsize);

                            img_wrapper.AddView(img, layout);
                            // Keyed by value: if two preferences share a value, both images are
                            // added to the wrapper but the map keeps only the later one.
                            preferences_map[pref.Value] = img;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hosts one PeriodWrapperFragment per meal period and exposes the chosen timeslot through
    /// SELECTED_TIMESLOT and the two callbacks.
    /// </summary>
    public class TimeslotsViewerFragment : Fragment
    {
        /// <summary>
        /// init_ts is the initial date and init_ts2 the timeslot to preselect, both in Unix
        /// seconds; 0 means absent.
        /// </summary>
        private long init_ts = 0;
        private long init_ts2 = 0;
        private int restaurant_id = 0;
        private bool show_all_timeslots = false;

        private static readonly string ARG_INIT_DATE = "init_date";
        private static readonly string ARG_INIT_TIME = "init_time";
        private static readonly string ARG_INIT_RESTAURANT_ID = "init_restaurant_id";
        private static readonly string ARG_HIDE_PAST_TIMESLOTS = "hide_past_timeslots";

        private Android.Views.View mView;
        private ViewGroup timeslots_wrapper;
        private ViewGroup loading;

        private static readonly string FID_PREFIX = "fragment_item_";
        /// <summary>
        /// Only increases, so child fragment tags stay unique across repeated loads.
        /// </summary>
        private int fragment_id_cnt = 0;
        /// <summary>
        /// Sorted by creation id, so iteration follows the order in which periods were added.
        /// </summary>
        private System.Collections.Generic.SortedDictionary<int, PeriodWrapperFragment> fragments;

        public delegate void OnItemSelectedHandler(int period_id, RsvnTimeslot timeslot, EventArgs e);
        public OnItemSelectedHandler OnItemSelected;

        public delegate void OnNothingSelectedHandler(TimeslotsViewerFragment fragment);
        public OnNothingSelectedHandler OnNothingSelected;

        public RsvnTimeslot SELECTED_TIMESLOT
        {
            get
            {
                RsvnTimeslot timeslot = null;
                // Returns the checked timeslot of the first period in id order that has one, or
                // null if none is checked.
                foreach (var v in fragments)
                {
                    if (v.Value.SELECTED_ITEM != null)
                    {
                        timeslot = v.Value.SELECTED_ITEM;
                        break;
                    }
                }
                Mvx.Trace("selected time " + (timeslot == null ? "null" : timeslot.DateTime.GetGeneralDateTimeDesc()));

                return timeslot;
            }
        }

        public static TimeslotsViewerFragment NewInstance(int restaurant_id, DateTimeOffset? init_date, bool show_all_timeslots = false, DateTimeOffset? init_time = null)
        {
            var fragment = new TimeslotsViewerFragment();
            Bundle bundle = new Bundle();
            if(init_date != null)
            {
                // Stored as Unix seconds; a null date puts nothing, and then no load starts when
                // the view is created.
                bundle.PutLong(ARG_INIT_DATE, init_date.Value.GetUnixSeconds());
            }
            if (init_time != null)
            {
                bundle.PutLong(ARG_INIT_TIME, init_time.Value.GetUnixSeconds());
            }
            // This key carries the show_all_timeslots flag, which PeriodWrapperFragment uses to
            // treat every timeslot as available.
            bundle.PutBoolean(ARG_HIDE_PAST_TIMESLOTS, show_all_timeslots);
            bundle.PutInt(ARG_INIT_RESTAURANT_ID, restaurant_id);
            fragment.Arguments = bundle;
            return fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (Arguments != null)
            {
                if (Arguments.ContainsKey(ARG_INIT_DATE))
                {
                    init_ts = Arguments.GetLong(ARG_INIT_DATE, 0);
                }
                if (Arguments.ContainsKey(ARG_INIT_TIME))
                {
                    init_ts2 = Arguments.GetLong(ARG_INIT_TIME, 0);
                }
                restaurant_id = Arguments.GetInt(ARG_INIT_RESTAURANT_ID);
                show_all_timeslots = Arguments.GetBoolean(ARG_HIDE_PAST_TIMESLOTS);
            }

            // Created here so clearFragments and the load callbacks always find a dictionary once
            // the fragment exists.
            fragments = new SortedDictionary<int, PeriodWrapperFragment>();
        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            mView = inflater.Inflate(Resource.Layout.fragment_reservation_timeslot_viewer, container, false);
            timeslots_wrapper = mView.FindViewById<ViewGroup>(Resource.Id.periods_wrapper);
            loading = mView.FindViewById<ViewGroup>(Resource.Id.loading);

            // The automatic load runs only when a date was passed; otherwise the caller must call
            // loadByDate.
            if (init_ts > 0)
            {
                loadByDate(null, init_ts.UnixTimeStampToLocalDateTime());
            }
            return mView;
        }

        /// <summary>
        /// Removes all period fragments at once and runs the removal immediately, so that new
        /// fragments added afterwards do not interleave with it. The dictionary entries are cleared
        /// too.
        /// </summary>
        private void clearFragments()
        {
            if (ChildFragmentManager != null && fragments != null)
            {
                var transaction = ChildFragmentManager.BeginTransaction();
                foreach (KeyValuePair<int, PeriodWrapperFragment> entry in fragments.OrderByDescending(v => v.Key))
                {
                    transaction.Remove(entry.Value);
                }
                transaction.Commit();
                ChildFragmentManager.ExecutePendingTransactions();
                fragments.Clear();
                timeslots_wrapper.RemoveAllViews();
            }
        }

        /// <summary>
        /// A null date clears the current periods. Any other date starts an asynchronous load whose
        /// callbacks rebuild the children, so this must run while the views from OnCreateView
        /// exist.
        /// </summary>
        public void loadByDate(IMvxViewModel view_model, DateTimeOffset? dt)
        {
            var timeslots_service = Mvx.Resolve<IRsvnTimeslotService>();
            if (dt == null)
            {
                clearFragments();
            }
            else
            {
                var date = dt.Value;
                TimeslotLoaderActionable actionable = new TimeslotLoaderActionable()
                {
                    onStart = (IMvxViewModel vm) =>
                    {
                        // Old periods are removed before the spinner shows, so results of a
                        // previous date never mix with the new ones.
                        clearFragments();
                        loading.Visibility = ViewStates.Visible;
                        timeslots_wrapper.Visibility = ViewStates.Gone;
                    },
                    onComplete = (IMvxViewModel vm) =>
                    {
                        loading.Visibility = ViewStates.Gone;
                        timeslots_wrapper.Visibility = ViewStates.Visible;
                    },
                    onSuccess = (IMvxViewModel vm, List<MealPeriod> periods) =>
                    {
                        // All new period fragments are added in one transaction, in the order the
                        // service returned them.
                        var transaction = ChildFragmentManager.BeginTransaction();
                        bool has_selected = false;
                        foreach (var period in periods)
                        {
                            // Each period gets the same preselect timestamp; only the period that
                            // contains a timeslot with exactly that Unix time will select it.
                            var fragment = PeriodWrapperFragment.NewInstance(period, OnTimeslotItemSelected, show_all_timeslots: show_all_timeslots, init_ts: init_ts2);
                            var fragment_id = fragment_id_cnt++;
                            var fragment_name = FID_PREFIX + fragment_id.ToString();
                            fragments.Add(fragment_id, fragment);
                            transaction.Add(Resource.Id.periods_wrapper, fragment, fragment_name);
                            if (fragment.SELECTED_ITEM != null)
                            {
                                has_selected = true;
                            }
                        }
                        transaction.Commit();

                        // Listeners are told when no new period fragment reports a checked
                        // timeslot at this point.
                        if (!has_selected)
                        {
                            OnNothingSelected?.Invoke(this);
                        }
                    },
                    onError = (IMvxViewModel vm, HttpResponseMessage msg, JObject json, string str) =>
                    {
                    }
                };
                timeslots_service.loadByDate(view_model, restaurant_id, date, actionable);
            }
        }

        /// <summary>
        /// Fans a click in one period out to all periods. setSelection matches by UnixTs, so
        /// periods without that timeslot end with selected_position -1, and only the clicked period
        /// keeps a selection.
        /// </summary>
        private void OnTimeslotItemSelected(int period_id, RsvnTimeslot timeslot, EventArgs e)
        {
            foreach(var kv in fragments)
            {
                kv.Value.setSelection(timeslot);
            }
            OnItemSelected?.Invoke(period_id, timeslot, e);
        }
    }

    /// <summary>
    /// Shows one meal period: its name and a grid of its timeslots, filtered in OnCreate and
    /// tracked through selected_position.
    /// </summary>
    internal class PeriodWrapperFragment : Fragment
    {
        private int period_id;
        private static readonly string ARG_CURRENT_TIME = "current_time";
        private static readonly string ARG_PERIOD = "period";
        private static readonly string ARG_SHOW_ALL_TIMESLOTS = "show_all_timeslots";
        private static readonly string ARG_INIT_TS = "init_ts";
        private long init_ts = 0;
        private Android.Views.View mView;
        private ViewGroup period_items_wrapper;
        private TextView period_name;
        private NonScrollGridView gridview;
        private DateTimeOffset time;
        private ParcelableMealPeriod period;
        /// <summary>
        /// Index into the filtered timeslots list, not into the period's raw list; -1 means nothing
        /// is selected.
        /// </summary>
        public int selected_position = -1;
        private List<RsvnTimeslot> timeslots;
        private TimeslotAdapter grid_adapter;
        private bool show_all_timeslots = false;

        public delegate void OnTSItemSelectedHandler(int period_id, RsvnTimeslot timeslot, EventArgs e);
        public OnTSItemSelectedHandler OnItemSelected;

        public int PERIOD_ID
        {
            get
            {
                return period_id;
            }
        }

        public int TimeslotsCount
        {
            get
            {
                if (timeslots == null)
                {
                    return 0;
                }
                return timeslots.Count;
            }
        }

        /// <summary>
        /// Reads the grid's checked position, so it is null until OnCreateView has set up the grid.
        /// </summary>
        public RsvnTimeslot SELECTED_ITEM
        {
            get
            {
                RsvnTimeslot timeslot = null;
                if (gridview?.CheckedItemPosition >= 0)
                {
                    timeslot = timeslots[gridview.CheckedItemPosition];
                }
                return timeslot;
            }
        }

        public static PeriodWrapperFragment NewInstance(MealPeriod period, OnTSItemSelectedHandler handler, bool show_all_timeslots = false, long init_ts = 0)
        {
            var fragment = new PeriodWrapperFragment();
            Bundle bundle = new Bundle();
            ParcelableMealPeriod pPeriod = new ParcelableMealPeriod(period);
            bundle.PutParcelable(ARG_PERIOD, pPeriod);
            bundle.PutBoolean(ARG_SHOW_ALL_TIMESLOTS, show_all_timeslots);
            // Only a positive timestamp is stored, so 0 means there is no initial selection.
            if (init_ts > 0)
            {
                bundle.PutLong(ARG_INIT_TS, init_ts);
            }
            fragment.Arguments = bundle;
            if (handler != null)
            {
                // The handler is attached to this instance only and is not saved in the bundle.
                fragment.OnItemSelected += handler;
            }
            return fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Defaults to now; a current_time argument in Unix seconds replaces it when present.
            time = OPTDateTime.Now;
            if (Arguments != null)
            {
                if (Arguments.ContainsKey(ARG_INIT_TS))
                {
                    init_ts = Arguments.GetLong(ARG_INIT_TS);
                }
                if (Arguments.ContainsKey(ARG_PERIOD))
                {
                    period = (ParcelableMealPeriod)Arguments.GetParcelable(ARG_PERIOD);
                }
                if (Arguments.ContainsKey(ARG_CURRENT_TIME))
                {
                    time = Arguments.GetLong(ARG_CURRENT_TIME).UnixTimeStampToDateTimeOffset();
                }

                show_all_timeslots = Arguments.GetBoolean(ARG_SHOW_ALL_TIMESLOTS);
            }

            timeslots = new List<RsvnTimeslot>();

            var now_ts = time.GetUnixSeconds();
            int i = 0;
            // Assumes the period argument was supplied; NewInstance always puts it.
            foreach (var ts in period.ITEM.Timeslots)
            {
                if (show_all_timeslots)
                {
                    // This writes Status 1 into the period's timeslot objects, so every timeslot
                    // passes the filter and is later shown as enabled.
                    ts.Status = 1;
                }
                // A timeslot is kept if it is available or still in the future. Example: now 1000,
                // a slot at 900 with Status 0 is dropped, while a slot at 1200 with Status 0 is
                // kept but shown disabled.
                if (ts.Status == 1 || now_ts < ts.UnixTs)
                {
                    // i counts only kept timeslots, so selected_position indexes the filtered
                    // list.
                    if (ts.UnixTs == init_ts)
                    {
                        selected_position = i;
                    }
                    i++;
                    timeslots.Add(ts);
                }
            }

            period_id = period.ITEM.Id;
        }

        // NOTE This method is in charge to load and attach the layout into the fragment.
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            mView = inflater.Inflate(Resource.Layout.fragment_reservation_timeslot_viewer_period_wrapper, container, false);

            period_items_wrapper = mView.FindViewById<ViewGroup>(Resource.Id.period_items_wrapper);
            period_name = mView.FindViewById<TextView>(Resource.Id.period_name);
            gridview = mView.FindViewById<NonScrollGridView>(Resource.Id.period_items);

            gridview.ItemClick += (sender, e) =>
            {
                int new_selection = -1;
                // Example: selection 2 and a click on enabled item 5 gives 5. A click on a
                // disabled item, or on item 2 again, keeps 2, which re-checks it in case the grid
                // moved the check.
                if (e.View.Enabled && selected_position != e.Position)
                {
                    new_selection = e.Position;
                }
                else
                {
                    new_selection = selected_position;
                }

                if (new_selection >= 0)
                {
                    var new_selected_item = timeslots[new_selection];
                    // The event fires only when the selection really changes, so repeated clicks
                    // do not notify the parent again.
                    if (selected_position != new_selection)
                        OnItemSelected?.Invoke(PERIOD_ID, new_selected_item, e);
                    setSelection(new_selected_item);
                    grid_adapter.NotifyDataSetChanged();
                }

                // This is also set when new_selection stays -1, for example after a disabled item
                // is clicked while nothing was selected.
                selected_position = new_selection;
            };

            setData();
            period_items_wrapper.Visibility = this.TimeslotsCount > 0 ? ViewStates.Visible : ViewStates.Gone;
            return mView;
        }

        /// <summary>
        /// Finds the first timeslot with the same UnixTs. When there is no match, position stays -1
        /// and is still passed to the grid.
        /// </summary>
        internal void setSelection(RsvnTimeslot timeslot)
        {
            int position = -1;
            int cnt = 0;
            foreach (var rs in timeslots)
            {
                if (rs.UnixTs == timeslot.UnixTs)
                {
                    position = cnt;
                    break;
                }
                cnt++;
            }
            // This updates the visible check and selected_position together.
            selected_position = position;
            gridview.SetItemChecked(position, true);
            gridview.SetSelection(position);
        }

        /// <summary>
        /// Must run after the views are found in OnCreateView, since it sets the title and adapter
        /// on them.
        /// </summary>
        private void setData()
        {
            period_name.Text = period.ITEM.Name;
            grid_adapter = new TimeslotAdapter(this.Activity, timeslots);
            gridview.Adapter = grid_adapter;

            // Applies the preselection computed in OnCreate now that the grid exists.
            if (selected_position >= 0)
            {
                var new_selected_item = timeslots[selected_position];
                setSelection(new_selected_item);
                grid_adapter.NotifyDataSetChanged();
            }
        }
    }

    /// <summary>
    /// Grid adapter over the filtered timeslots; it shares the fragment's list rather than copying
    /// it.
    /// </summary>
    internal class TimeslotAdapter : BaseAdapter<RsvnTimeslot>
    {
        Android.App.Activity context;
        List<RsvnTimeslot> items;

        public TimeslotAdapter(Android.App.Activity context, List<RsvnTimeslot> items) : base()
        {
            this.context = context;
            this.items = items;
        }

        public override RsvnTimeslot this[int position]
        {
            get { return items[position]; }
        }

        public override int Count
        {
            get { return items.Count; }
        }

        /// <summary>
        /// Ids are positions, so they are not stable if the list changes.
        /// </summary>
        public override Int64 GetItemId(int position)
        {
            return position;
        }

        void updateStatus(Android.Views.View view, int position)
        {
            RsvnTimeslot ts = items[position];
            // Only Status 1 is selectable; other statuses are dimmed to 60% opacity. The period
            // fragment's click handler checks Enabled to ignore these.
            view.Enabled = ts.Status == 1;
            view.Alpha = view.Enabled ? 1f : 0.6f;
        }

        public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent)
        {
            var datetime_service = Mvx.Resolve<IDateTimeService>();
            var item = items[position];
            var view = convertView;
            if (view == null) // no view to re-use, create new
                view = this.context.LayoutInflater.Inflate(Resource.Layout.fragment_reservation_timeslot_viewer_period_wrapper_timeslot, null);
            // Status is reapplied on every call, so a recycled view never keeps the enabled state
            // of its previous item.
            updateStatus(view, position);
            // The time text comes from IDateTimeService, with "--" passed as the second argument.
            view.FindViewById<TextView>(Resource.Id.timeslot).Text = datetime_service.ToDefaultTimeString( item.DateTime, "--");
            return view;
        }
    }
}
