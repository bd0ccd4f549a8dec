/*
 * Shows reservations in a tabbed pager with three fixed date-range pages (today, tomorrow, three
 * days) and one search page that is appended at the end when the user searches by keyword or taps
 * a day in the drop-down calendar. OnViewModelSet registers the view model callbacks, builds the
 * period filter buttons, the calendar and the add button, and creates the adapter.
 * OnCreateOptionsMenu later sets up the search box and binds it to the view model. SearchByQuery
 * and InitSearchPage create the search page view model once and afterwards replace the last entry
 * of fragments_info, so that list always ends with the search tab once it exists. Print and Excel
 * export work out a start and end date from the selected tab, and the view model calls back with
 * the downloaded file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Com.Github.Sundeepk.Compactcalendarview;
using Com.Github.Sundeepk.Compactcalendarview.Comparators.Displayevents;
using Com.Github.Sundeepk.Compactcalendarview.Domain;
using Java.Lang;
using Java.Util;
using MaterialDrawer;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Support.V7.AppCompat.Widget;
using MvvmCross.Platform;
using MvvmCross.Platform.WeakSubscription;
using lanlaVo.cs.app.opt.datetime;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.services.utils.print;
using lanlaVo.cs.view_holders.reservation;
using lanlaVo.cs.view_models.reservation;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.Droid.cs.app.opt.core;
using lanlaVo.Droid.cs.views_fragments.reservation;
using Plugin.DownloadManager;
using Plugin.DownloadManager.Abstractions;
using MvvmCross.Platform.Droid.Platform;

namespace lanlaVo.Droid.cs.views.reservation
{
    /// <summary>
    /// The activity is portrait only and handles orientation and screen-size changes itself, so it
    /// is not recreated on rotation; SingleTop reuses the instance already at the top of the task.
    /// </summary>
    [Activity(Label = "ReservationListActivity", ScreenOrientation = ScreenOrientation.Portrait, 
        ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, LaunchMode = Android.Content.PM.LaunchMode.SingleTop)]
    public class ReservationListActivity : OPTBaseAndroidFragmentActivity<ReservationListVModel>,
        MenuItemCompat.IOnActionExpandListener
    {
        private ViewPager view_pager;
        private TabLayout tab_layout;
        private ViewGroup calendar_wrapper;
        private View calendar_overlay;

        private CompactCalendarView calendar;

        private RadioButton radio_all_periods;
        private RadioGroup filters_wrapper;
        private IMenuItem menu_show_cancelled;

        private PagerAdapter Adapter;
        private CalendarListener calendar_listener;
        /// <summary>
        /// toggleCalendar reads this flag to choose between ShowCalendar and HideCalendar, and
        /// those two methods keep it up to date.
        /// </summary>
        private bool calendar_shown = false;

        /// <summary>
        /// This is null until the first search; after that it is reused, and its Query and Date
        /// feed QuerySearched and SelectedDate.
        /// </summary>
        private ReservationListPageVModel search_page;
        /// <summary>
        /// When this is non-null, the last element of fragments_info is the search tab; the search
        /// key handler and SearchByQuery rely on this.
        /// </summary>
        private MvxViewPagerFragmentInfo search_page_tab;

        private FloatingActionButton action_add;

        /// <summary>
        /// The subscription is created in OnStart and disposed in OnStop, so property changes are
        /// handled only while the activity is started.
        /// </summary>
        private MvxNotifyPropertyChangedEventSubscription subscription_token = null;

        List<MvxViewPagerFragmentInfo> fragments_info;

        /// <summary>
        /// This request code is used when opening the exported spreadsheet; OnActivityResult only
        /// forwards the result to the base class.
        /// </summary>
        private const int export_request_code = 1010;
        EditText input_keywords;

        private string QuerySearched
        {
            get
            {
                if (search_page == null)
                    return string.Empty;
                return search_page.Query;
            }
        }

        private string KeywordText
        {
            get
            {
                if (input_keywords == null)
                    return string.Empty;
                // The text is trimmed, so "  abc " searches for "abc"; the value is empty until
                // OnCreateOptionsMenu has assigned input_keywords.
                return input_keywords.Text.Trim();
            }
        }

        private DateTimeOffset? SelectedDate
        {
            get { return search_page?.Date; }
        }

        protected override void OnViewModelSet()
        {
            // The content view is set first so that the FindViewById lookups below can find their
            // widgets.
            SetContentView(Resource.Layout.activity_rsvn_list);
            base.OnViewModelSet();

            // The view model calls these back when an export download finishes and when the
            // selected period changes.
            ViewModel.ProcessExportedFile = ProcessExportedFile;
            ViewModel.ProcessExportedExcelFile = ProcessExportedExcelFile;
            ViewModel.RefreshFilter = RefreshFilter;

            view_pager = FindViewById<ViewPager>(Resource.Id.view_pager);
            tab_layout = FindViewById<TabLayout>(Resource.Id.main_tab);

            calendar = FindViewById<CompactCalendarView>(Resource.Id.calendar);
            calendar_wrapper = FindViewById<ViewGroup>(Resource.Id.calendar_wrapper);
            calendar_overlay = FindViewById(Resource.Id.calendar_overlay);

            action_add = FindViewById<FloatingActionButton>(Resource.Id.action_add);

            filters_wrapper = FindViewById<RadioGroup>(Resource.Id.filters_container);
            radio_all_periods = FindViewById<RadioButton>(Resource.Id.radio_all_periods);

            // ApplyDimension with the Px unit returns its input unchanged, so this is simply the
            // medium horizontal padding in pixels, cast to int.
            int filter_margin = (int)TypedValue.ApplyDimension(ComplexUnitType.Px,
                Resources.GetDimensionPixelSize(Resource.Dimension.padding_horizontal_medium), Resources.DisplayMetrics);

            // Set up period filter buttons
            foreach (Period p in ViewModel.Periods)
            {
                // Each period gets one button with width 0 and weight 1, so the buttons share the
                // row equally. The foreach variable p is fresh on each iteration, so every click
                // handler passes its own period.
                RadioButton b = new RadioButton(this);
                b.Checked = false;
                b.Text = p.Name;
                b.Click += (sender, evt) =>
                {
                    ViewModel.SelectPeriod(p);
                };
                b.Background = Resources.GetDrawable(Resource.Drawable.filter_tag_bg_selector);
                b.SetTextColor(Resources.GetColor(Resource.Color.primaryOrange));
                b.SetMaxLines(1);
                var param = new RadioGroup.LayoutParams(0, ViewGroup.LayoutParams.WrapContent);
                param.LeftMargin = filter_margin;
                param.Weight = 1;
                filters_wrapper.AddView(b, param);
            }

            // Prepare calendar

            calendar_listener = new CalendarListener(this);

            calendar.SetUseThreeLetterAbbreviation(true);
            calendar.SetListener(calendar_listener);

            // After this call the tabs take their titles from the adapter's page titles.
            tab_layout.SetupWithViewPager(view_pager);

            // Tapping the dimmed overlay outside the calendar closes the calendar.
            calendar_overlay.Click += (sender, args) =>
            {
                HideCalendar();
            };

            action_add.Click += (sender, args) =>
            {
                // The handler acts only when the pager has a current page whose view model is a
                // reservation page; other tabs do nothing.
                int current = view_pager.CurrentItem;
                if (current >= 0)
                {
                    MvxViewPagerFragmentInfo tab = Adapter.FragmentsInfo.ElementAt(current);
                    ReservationListPageVModel page_vwmdl = null;

                    if (tab.ViewModel is ReservationListPageVModel)
                    {
                        DateTimeOffset date = OPTDateTime.Now;
                        page_vwmdl = (ReservationListPageVModel)tab.ViewModel;
                        if (page_vwmdl.Date.HasValue)
                        {
                            date = page_vwmdl.Date.Value;
                        }
                        else
                        {
                            // With no explicit Date, today's page (DayStart 0, DayLength 1) uses
                            // now and other ranges use now plus DayLength days. For example,
                            // tomorrow (1, 1) gives now + 1 day and three days (0, 3) gives now +
                            // 3 days.
                            if (page_vwmdl.DayStart == 0 && page_vwmdl.DayLength == 1)
                            {
                                date = OPTDateTime.Now;
                            }
                            else if (page_vwmdl.DayStart >= 0 && page_vwmdl.DayLength > 0)
                            {
                                date = OPTDateTime.Now.AddDays(page_vwmdl.DayLength);
                            }
                        }

                        // The date goes through Unix seconds and back to local time before it is
                        // formatted in the database date format.
                        DateTimeOffset date_only = DateTimeHelper.UnixTimeStampToLocalDateTime(DateTimeHelper.GetUnixSeconds(date));

                        string init_rsvn_date = DateTimeHelper.ToString(date_only, DateTimeHelper.DEFAULT_DB_DATE_FORMAT);
                        // The form for a new reservation receives the start date in the bundle
                        // under the key "init_rsvn_date".
                        var bundle = Mvx.Resolve<IMvxBundle>();
                        bundle.Data["init_rsvn_date"] = DateTimeHelper.ToString(date_only,
                            DateTimeHelper.DEFAULT_DB_DATE_FORMAT);

                        ViewModel.ShowMakeRsvnVModel(bundle);
                    }
                }
            };

            // Bind All period Button
            radio_all_periods.Click += (sender, evt) =>
            {
                ViewModel.SelectPeriod(null);
            };

            // The three fixed pages take indices 0 to 2, and a search page, once created, is
            // appended at index 3.
            fragments_info = new List<MvxViewPagerFragmentInfo>();
            // Initial Fragments
            ReservationListPageVModel today = new ReservationListPageVModel(ViewModel.NavigationService, 0, 1, ViewModel, false);
            ReservationListPageVModel tomorrow = new ReservationListPageVModel(ViewModel.NavigationService, 1, 1, ViewModel, false);
            ReservationListPageVModel three_days = new ReservationListPageVModel(ViewModel.NavigationService, 0, 3, ViewModel, false);
            Type page_vm_type = typeof(ReservationPageListFragment);
            fragments_info.Add(new MvxViewPagerFragmentInfo(TextHelper.GetDisplayText("label_date_today"), page_vm_type, today, null));
            fragments_info.Add(new MvxViewPagerFragmentInfo(TextHelper.GetDisplayText("label_date_tmr"), page_vm_type, tomorrow, null));
            fragments_info.Add(new MvxViewPagerFragmentInfo(TextHelper.GetDisplayText("label_date_3days"), page_vm_type, three_days, null));

            // InitSearchPage later edits fragments_info and then calls NotifyDataSetChanged on
            // this adapter.
            Adapter = new PagerAdapter(this, SupportFragmentManager, fragments_info);

            view_pager.Adapter = Adapter;

            ShowOriginalTitle();
            Adapter.NotifyDataSetChanged();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Listen to property changed event
            subscription_token = ViewModel.WeakSubscribe(OnPropertyChanged);
        }

        protected override void OnStop()
        {
            base.OnStop();

            // Clearing the field after disposal lets the next OnStart subscribe again from
            // scratch.
            if (subscription_token != null)
            {
                subscription_token.Dispose();
                subscription_token = null;
            }
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
        }

        private void toggleCalendar()
        {
            if (calendar != null)
            {
                if (calendar_shown)
                {
                    HideCalendar();
                }
                else
                {
                    ShowCalendar();
                }
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.menu_rsvn_list_options, menu);

            IMenuItem print_item = menu.FindItem(Resource.Id.menu_print);
            print_item.SetTitle(TextHelper.GetDisplayText("action_print"));

            IMenuItem export_item = menu.FindItem(Resource.Id.menu_export);
            export_item.SetTitle(TextHelper.GetDisplayText("action_export"));

            menu_show_cancelled = menu.FindItem(Resource.Id.menu_display_cancelled);
            menu_show_cancelled.SetTitle(TextHelper.GetDisplayText("display_cancelled_rsvn"));
            // The icon is set here because OnPropertyChanged may have run before this menu item
            // existed.
            UpdateCancelDisplayView();

            IMenuItem search_item = menu.FindItem(Resource.Id.global_search);
            // Registering the activity as listener makes OnMenuItemActionExpand and
            // OnMenuItemActionCollapse run when the search view opens and closes.
            MenuItemCompat.SetOnActionExpandListener(search_item, this);

            SearchManager manager = (SearchManager)GetSystemService(Context.SearchService);
            Android.Support.V7.Widget.SearchView searchView = (Android.Support.V7.Widget.SearchView)search_item.ActionView;
            SearchableInfo info = manager.GetSearchableInfo(ComponentName);
            searchView.SetSearchableInfo(info);

            EditText query_holder = searchView.FindViewById<EditText>(Resource.Id.search_src_text);

            if (query_holder != null)
            {
                // The private int field mCursorDrawableRes of TextView is looked up by name and
                // signature "I" through JNI, and 0 is written into it on the search text field.
                IntPtr text_view_class = JNIEnv.FindClass(typeof(TextView));
                IntPtr cursor_field = JNIEnv.GetFieldID(text_view_class, "mCursorDrawableRes", "I");
                JNIEnv.SetField(query_holder.Handle, cursor_field, 0);
                query_holder.SetSelectAllOnFocus(true);
            }

            Android.Graphics.Color color_hint = Resources.GetColor(Resource.Color.industrialGrey);

            input_keywords = searchView.FindViewById<EditText>(Resource.Id.search_src_text);
            input_keywords.SetSingleLine(true);
            input_keywords.SetSelectAllOnFocus(true);
            input_keywords.SetMaxLines(1);
            input_keywords.ImeOptions = ImeAction.Search;
            input_keywords.SetTextColor(color_hint);

            // The search text is bound to the view model's Keyword property, so clearing it in
            // OnMenuItemActionCollapse also goes through this binding.
            var set = this.CreateBindingSet<ReservationListActivity, ReservationListVModel>();
            set.Bind(input_keywords).For(v => v.Text).To(vm => vm.Keyword);
            set.Apply();

            input_keywords.EditorAction += (sender, args) =>
            {
                if (args.ActionId == ImeAction.Search)
                {
                    // Search by keyword runs from any tab while there is no search tab yet;
                    // otherwise only when the search tab at Count - 1 is selected.
                    int today_n_tmrw = search_page_tab == null ? Adapter.Count : Adapter.Count - 1;
                    // With the three fixed tabs plus a search tab, Count is 4 and today_n_tmrw is
                    // 3, so the Search key acts only on tab 3. Before a search tab exists, the
                    // first condition already lets the search run.
                    int current = tab_layout.SelectedTabPosition;
                    if (search_page_tab == null || current == today_n_tmrw)
                    {
                        SearchByQuery(SelectedDate, KeywordText);
                    }
                }
            };

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // Returning false reports the event as not consumed. The icon is refreshed by
                // OnPropertyChanged, which updates it on every view model property change.
                case Resource.Id.menu_display_cancelled:
                    {
                        ViewModel.ToggleCancelDisplay();
                        return false;
                    }

                case Resource.Id.menu_print:
                    {
                        Print();
                        return true;
                    }

                case Resource.Id.menu_export:
                    {
                        ExportToExcel();
                        return true;
                    }

                case Resource.Id.action_calendar:
                    {
                        toggleCalendar();
                        return true;
                    }
            }
            // Menu items not handled above fall through to the base activity.
            return base.OnOptionsItemSelected(item);
        }

        private void Print()
        {
            Export("pdf");
        }

        private void ExportToExcel()
        {
            Export("excel");
        }

        private void Export(string type)
        {
            // The tab is chosen by the tab layout's selected position, which indexes
            // fragments_info directly.
            MvxViewPagerFragmentInfo tab = fragments_info.ElementAt(tab_layout.SelectedTabPosition);

            if (tab != null)
            {
                DateTimeOffset start, end;
                // The default range is a single day, now.
                start = end = DateTimeHelper.UnixTimeStampToDateTimeOffset(DateTimeHelper.GetUnixSeconds(OPTDateTime.Now));
                ReservationListPageVModel page_vwmdl = (ReservationListPageVModel)tab.ViewModel;
                if (page_vwmdl != null)
                {
                    if (page_vwmdl.Date.HasValue)
                    {
                        // A page with a Date exports that single day shifted by DayStart days.
                        start = end = DateTimeHelper.UnixTimeStampToDateTimeOffset(DateTimeHelper.GetUnixSeconds(page_vwmdl.Date.Value) +
                            DateTimeHelper.DAY_SECONDS * page_vwmdl.DayStart);
                    }
                    else
                    {
                        // Without a Date the range starts at now + DayStart days and ends
                        // DayLength − 1 days later. Three days (0, 3) gives today to today + 2,
                        // and tomorrow (1, 1) gives now + 1 day for both ends.
                        long timestamp = DateTimeHelper.GetUnixSeconds(start) + DateTimeHelper.DAY_SECONDS * page_vwmdl.DayStart;
                        start = DateTimeHelper.UnixTimeStampToDateTimeOffset(timestamp);
                        end = DateTimeHelper.UnixTimeStampToDateTimeOffset(
                            timestamp + DateTimeHelper.DAY_SECONDS * (page_vwmdl.DayLength - 1));
                    }
                }

                // The type "pdf" goes to ExportPdf and any other type to ExportExcel. Both receive
                // the same dates, the selected period and this empty status list.
                List<string> statuses = new List<string>();
                if (type.Equals("pdf"))
                {
                    ViewModel.ExportPdf(
                        DateTimeHelper.ToString(start, DateTimeHelper.DEFAULT_DB_DATE_FORMAT),
                        DateTimeHelper.ToString(end, DateTimeHelper.DEFAULT_DB_DATE_FORMAT),
                        ViewModel.SelectedPeriod, statuses);
                }
                else
                {
                    ViewModel.ExportExcel(
                        DateTimeHelper.ToString(start, DateTimeHelper.DEFAULT_DB_DATE_FORMAT),
                        DateTimeHelper.ToString(end, DateTimeHelper.DEFAULT_DB_DATE_FORMAT),
                        ViewModel.SelectedPeriod, statuses);
                }
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            System.Console.WriteLine(e.PropertyName);
            // Every property change, whatever its name, refreshes the icon for showing cancelled
            // reservations.
            UpdateCancelDisplayView();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Dropping the listener here matches the weak reference the listener holds back to
            // this activity.
            calendar_listener = null;
        }

        private void RefreshFilter(Period period)
        {
            MvxViewPagerFragmentInfo tab = fragments_info.ElementAt(tab_layout.SelectedTabPosition);
            if (tab != null)
            {
                // The view model calls this when the period changes. It only asks the adapter to
                // refresh its pages, and does so only when the selected tab can be found.
                Adapter.NotifyDataSetChanged();
            }
        }

        // Search handlers

        /// <summary>
        /// dt has to be the exact date
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="keywords"></param>
        private void SearchByQuery(DateTimeOffset? dt, string keywords = "")
        {
            // This must be read before InitSearchPage runs, because that call always sets
            // search_page_tab. On the first search the page is built with dt and keywords; on
            // later searches the existing page receives the new Query and Date.
            bool replace = search_page_tab != null;
            InitSearchPage(dt, keywords);

            if (replace)
            {
                search_page.Query = keywords;
                search_page.Date = dt;
            }

            // The last tab is always the search tab, so the pager moves to it with animation.
            view_pager.SetCurrentItem(Adapter.Count - 1, true);
        }

        // Print / Export
        private void ProcessExportedFile(object sender, IDownloadFile file)
        {
            AbstractPrintService print = Mvx.Resolve<AbstractPrintService>();

            // The downloaded PDF is passed to the resolved print service together with the view
            // model's PdfFilename.
            print.Print(ViewModel.PdfFilename, file, true);
        }

        private void ProcessExportedExcelFile(object sender, IDownloadFile file)
        {
            // The file is shared through a FileProvider whose authority is the package name plus
            // ".provider", which must match a provider declared in the manifest. The flags grant
            // the receiving app read and write access to the URI and open it as a separate
            // document task.
            Activity activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
            var path_name = CrossDownloadManager.Current.PathNameForDownloadedFile(file);
            Java.IO.File mFile = new Java.IO.File(path_name);
            Android.Net.Uri fileUri = FileProvider.GetUriForFile(activity, Android.App.Application.Context.PackageName + ".provider", mFile);
            Intent intent = new Intent(Intent.ActionEdit).SetDataAndType(
                fileUri, "application/vnd.ms-excel")
                .AddFlags(ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission)
                .AddFlags(ActivityFlags.NoHistory)
                .AddFlags(ActivityFlags.NewTask | ActivityFlags.NewDocument);

            this.StartActivityForResult(intent, export_request_code);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
        }

        private void InitSearchPage(DateTimeOffset? dt, string keywords = "")
        {
            // The first search creates the page view model. Later searches remove the old search
            // tab (the last entry) before a new one is added, so there is never more than one.
            if (search_page == null)
            {
                search_page = new ReservationListPageVModel(ViewModel.NavigationService,
                    dt, keywords, ViewModel, false);
            }
            else
            {
                fragments_info.RemoveAt(fragments_info.Count - 1);
            }
            Type page_vm_type = typeof(ReservationPageListFragment);

            // The && binds tighter than ||, so a date title is used when dt has a timestamp of at
            // least 1 second, or when the keywords are empty; otherwise the keywords become the
            // title. For example, dt null with "smith" gives "smith", and a real date with "smith"
            // gives the date.
            string tab_title = dt.HasValue && DateTimeHelper.GetUnixSeconds(dt.Value) >= 1 || string.IsNullOrEmpty(keywords) ?
            DateTimeHelper.ToString(dt, DateTimeHelper.DEFAULT_DATE_FORMAT) : keywords;

            // A new info object is made on each call, but it always points to the same search_page
            // view model.
            search_page_tab = new MvxViewPagerFragmentInfo(tab_title, page_vm_type, search_page, null);

            fragments_info.Add(search_page_tab);

            Adapter.NotifyDataSetChanged();
        }

        internal void HandleDateSelect(Java.Util.Date date)
        {
            // open search by date

            if (date != null)
            {
                DateTimeOffset date_instance = DateTimeHelper.UnixTimeStampToLocalDateTime(date.Time);

                // A tapped day starts a date search that keeps the current keyword text, and then
                // the calendar closes.
                SearchByQuery(date_instance, KeywordText);
                HideCalendar();
            }
        }

        private void HideCalendar()
        {
            calendar.HideCalendar();
            calendar_shown = false;
            calendar_overlay.Visibility = ViewStates.Gone;

            ShowOriginalTitle();
        }

        private void ShowCalendar()
        {
            calendar.ShowCalendar();
            calendar_shown = true;
            calendar_overlay.Visibility = ViewStates.Visible;

            // The toolbar title switches to the month the calendar is currently showing.
            HandleMonthScroll(calendar.FirstDayOfCurrentMonth);
        }

        private void ShowMonthTitle(DateTimeOffset date)
        {
            // The toolbar comes from the base activity and may be absent, in which case the title
            // is left alone.
            if (toolbar != null)
            {
                string title = "";

                title = DateTimeHelper.GetMonthYearDesc(date);
                SupportActionBar.Title = title;
            }
        }

        private void ShowOriginalTitle()
        {
            if (toolbar != null)
            {
                SupportActionBar.Title = TextHelper.GetDisplayText("title_list_reservation");
            }
        }

        // CalendarListener handlers

        internal void HandleMonthScroll(Java.Util.Date date)
        {
            // Java's Date.Year counts from 1900 and Date.Month starts at 0, so Year 100 and Month
            // 0 become year 2000, month 1, on day 1 at the local offset.
            ShowMonthTitle(new DateTimeOffset(date.Year + 1900, date.Month + 1, 1, 0, 0, 0, OPTDateTime.LocalTimeSpan));
        }

        public bool OnMenuItemActionCollapse(IMenuItem item)
        {
            // Collapsing the search view restores the drawer indicator in place of the up arrow.
            if (drawer != null && SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(false);
                drawer.ActionBarDrawerToggle.DrawerIndicatorEnabled = true;
            }

            // The query is read before the text field is cleared below.
            string search_text = search_page?.Query;

            input_keywords.Text = "";

            if (!string.IsNullOrEmpty(search_text) && !search_text.Equals(""))
            {
                // KeywordText is already empty at this point, so an earlier keyword search is
                // re-run as a date-only search, using SelectedDate when it is positive and now
                // otherwise.
                SearchByQuery(SelectedDate.HasValue && DateTimeHelper.GetUnixSeconds(SelectedDate.Value) >= 1 ? SelectedDate : OPTDateTime.Now, KeywordText);
            }

            return true;
        }

        public bool OnMenuItemActionExpand(IMenuItem item)
        {
            if (drawer != null && SupportActionBar != null)
            {
                // While the search view is open, the drawer toggle is hidden and the up arrow is
                // shown.
                drawer.ActionBarDrawerToggle.DrawerIndicatorEnabled = false;
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            }
            return true;
        }

        private void UpdateCancelDisplayView()
        {
            if (menu_show_cancelled != null)
            {
                // The icon reflects whether cancelled reservations are currently displayed.
                menu_show_cancelled.SetIcon(Resources.GetDrawable(ViewModel.DisplayCalcelledRsvns ?
                   Resource.Drawable.menu_show_delete_item : Resource.Drawable.menu_hide_delete_item));
            }
        }
    }

    /// <summary>
    /// This class extends Java.Lang.Object so it can implement the Java listener interface. It
    /// holds the activity only weakly, so a destroyed activity can be collected, and events that
    /// arrive after that are ignored.
    /// </summary>
    internal class CalendarListener : Java.Lang.Object, CompactCalendarView.ICompactCalendarViewListener
    {
        private WeakReference<ReservationListActivity> Ref;

        public CalendarListener(ReservationListActivity act)
        {
            Ref = new WeakReference<ReservationListActivity>(act);
        }

        public void OnDayClick(Date date)
        {
            ReservationListActivity instance;
            // TryGetTarget leaves instance null once the activity has been collected.
            Ref.TryGetTarget(out instance);
            if (instance != null)
            {
                instance.HandleDateSelect(date);
            }
        }

        public void OnMonthScroll(Date date)
        {
            ReservationListActivity instance;

            Ref.TryGetTarget(out instance);
            if (instance != null)
            {
                instance.HandleMonthScroll(date);
            }
        }
    }
}
