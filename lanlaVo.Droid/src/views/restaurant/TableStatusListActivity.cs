/*
 * Shows a table-status screen whose list comes from a fragment and whose four action views run
 * view-model commands for the selected table. Alongside it sit Android helpers: a spinner adapter
 * with a touch listener that reports a chosen selection type, integer and name formatters for
 * chart values, and a chart selection listener with empty handlers. The activity builds one
 * TableStatusVModel, shares it between its own view model and the hosted TableStatusFragment, and
 * registers ShowTableActions so the view model can ask it to update the checkin and checkout
 * buttons. The refresh menu item reloads that fragment.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;


using Newtonsoft.Json;

using Cheesebaron.MvxPlugins.Connectivity;
using MikePhil.Charting.Charts;
using MikePhil.Charting.Components;
using MikePhil.Charting.Data;
using MikePhil.Charting.Formatter;
using MikePhil.Charting.Highlight;
using MikePhil.Charting.Interfaces.Datasets;
using MikePhil.Charting.Listener;
using MikePhil.Charting.Util;
using MvvmCross.Droid.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

using lanlaVo.Droid.cs.app.opt.core;
using lanlaVo.Droid.cs.views_fragments.restaurant;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.view_models.restaurant;

namespace lanlaVo.Droid.cs.views.restaurant
{
    /// <summary>
    /// Renders a spinner: the closed spinner shows only the item's white icon, and each dropdown
    /// row shows its blue icon and name. A touch-down on a dropdown row passes that item's Type to
    /// OnOptionClick.
    /// </summary>
    internal class TypeListAdapter : ArrayAdapter<SelectTypeListItem>
    {
        /// <summary>
        /// Set by the owner; while it is null, row touches are ignored because of the
        /// null-conditional call.
        /// </summary>
        internal Action<DashboardPeriodSelectVModel.SelectionType> OnOptionClick;

        /// <summary>
        /// Resource.Id.text_title is the TextView that the base ArrayAdapter fills with each item's
        /// text.
        /// </summary>
        public TypeListAdapter(Context context, int layout_id, IList<SelectTypeListItem> objects)
            : base(context, layout_id, Resource.Id.text_title, objects)
        {
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = null;

            SelectTypeListItem list_item = base.GetItem(position);

            // A new layout is inflated on every call and convertView is ignored, so no views are
            // recycled.
            view = LayoutInflater.From(Context).Inflate(Resource.Layout.simple_spinner_top_item, null);

            var icon_image = view.FindViewById<ImageView>(Resource.Id.image_top_icon);
            // GetIdentifier returns 0 when no drawable has that name, and the layout's own image
            // then stays.
            var list_icon = Context.Resources.GetIdentifier(list_item.IconNameWhite, "drawable", Context.PackageName);
            if (list_icon > 0)
            {
                icon_image.SetImageDrawable(Context.Resources.GetDrawable(list_icon));
            }

            return view;
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            View view = null;
            SelectTypeListItem list_item = base.GetItem(position);

            view = LayoutInflater.From(Context).Inflate(Resource.Layout.simple_spinner_item, null);

            var icon_image = view.FindViewById<ImageView>(Resource.Id.image_icon);
            var title_text = view.FindViewById<TextView>(Resource.Id.text_title);

            var list_icon = Context.Resources.GetIdentifier(list_item.IconNameBlue, "drawable", Context.PackageName);
            if (list_icon > 0)
            {
                icon_image.SetImageDrawable(Context.Resources.GetDrawable(list_icon));
            }

            title_text.Text = list_item.Name;

            // Each row gets its own listener, which captures the row item's Type when the row is
            // built.
            view.SetOnTouchListener(new TouchListener(list_item.Type,
                (type, v, e) => {
                    // Only the Down action triggers the callback, so one touch gesture gives one
                    // call even though move and up events also arrive.
                    if (e.ActionMasked == MotionEventActions.Down)
                    {
                        OnOptionClick?.Invoke(type);
                    }
                }));

            return view;
        }
    }
    /// <summary>
    /// Extends Java.Lang.Object so Android can hold it as a native touch listener, and passes every
    /// event on together with the stored type.
    /// </summary>
    public class TouchListener : Java.Lang.Object, View.IOnTouchListener
    {
        private Action<DashboardPeriodSelectVModel.SelectionType, View, MotionEvent> Handler;
        /// <summary>
        /// The NothingSelected default is always replaced by the constructor argument.
        /// </summary>
        private DashboardPeriodSelectVModel.SelectionType Type { get; set; } = DashboardPeriodSelectVModel.SelectionType.NothingSelected;

        public TouchListener(DashboardPeriodSelectVModel.SelectionType _type, Action<DashboardPeriodSelectVModel.SelectionType, View, MotionEvent> handle)
        {
            this.Type = _type;
            this.Handler = handle;
        }
        
        public bool OnTouch(View v, MotionEvent e)
        {
            Handler?.Invoke(Type, v, e);

            // Returning false leaves the event unconsumed, so the row's own click handling, such
            // as the spinner choosing the item, still runs.
            return false;
        }
    }

    /// <summary>
    /// Rounds to the nearest integer through Math.Round(double), which rounds halves to even: 2.5
    /// gives "2" and 3.5 gives "4".
    /// </summary>
    class IntegerValueFormatter : Java.Lang.Object, IValueFormatter
    {
        public string GetFormattedValue(float value, Entry entry, int dataSetIndex, ViewPortHandler viewPortHandler)
        {
            int ret = (int)System.Math.Round(value);
            return System.Convert.ToString(ret);
        }
    }

    /// <summary>
    /// Uses the same rounding as IntegerValueFormatter, but for axis labels.
    /// </summary>
    class IntegerAxisValueFormatter : Java.Lang.Object, IAxisValueFormatter
    {
        public string GetFormattedValue(float value, AxisBase axis)
        {
            int ret = (int)System.Math.Round(value);
            return System.Convert.ToString(ret);
        }
    }

    /// <summary>
    /// Turns an x-axis position into the Name of the RsvnDistributionData entry at that index. The
    /// weak reference keeps the chart from holding the view model alive, and an empty label is
    /// shown once it is gone.
    /// </summary>
    class RsvnDistRecordValueFormatter : Java.Lang.Object, IAxisValueFormatter
    {
        private WeakReference<DashboardVModel> ViewModel;
        public RsvnDistRecordValueFormatter(DashboardVModel view_model)
        {
            ViewModel = new WeakReference<DashboardVModel>(view_model);
        }

        public string GetFormattedValue(float value, AxisBase axis)
        {
            DashboardVModel view_model;
            ViewModel.TryGetTarget(out view_model);
            if (view_model == null)
            {
                return "";
            }

            // The cast truncates, so 1.9 reads index 1. The axis range must stay within the
            // collection's count, because ElementAt throws on an index past the end.
            TimeSlotDataPiece data = view_model.RsvnDistributionData.ElementAt((int)value);
            return data.Name;
        }
    }

    /// <summary>
    /// Works like RsvnDistRecordValueFormatter but reads RsvnDistributionData2.
    /// </summary>
    class RsvnDistRecordValueFormatter2 : Java.Lang.Object, IAxisValueFormatter
    {
        private WeakReference<DashboardVModel> ViewModel;
        public RsvnDistRecordValueFormatter2(DashboardVModel view_model)
        {
            ViewModel = new WeakReference<DashboardVModel>(view_model);
        }

        public string GetFormattedValue(float value, AxisBase axis)
        {
            DashboardVModel view_model;
            ViewModel.TryGetTarget(out view_model);
            if (view_model == null)
            {
                return "";
            }

            TimeSlotDataPiece data = view_model.RsvnDistributionData2.ElementAt((int)value);
            return data.Name;
        }
    }

    class CheckinRatioChartListener : Java.Lang.Object, IOnChartValueSelectedListenerSupport
    {
        public void OnNothingSelected()
        {
        }

        public void OnValueSelected(Entry e, Highlight h)
        {
        }
    }

    /// <summary>
    /// Portrait only, and SingleTop reuses an instance already on top. Orientation and screen-size
    /// changes are handled here, so they do not recreate the activity.
    /// </summary>
    [Activity(Label = "TableStatusList", ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = Android.Content.PM.LaunchMode.SingleTop, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class TableStatusListActivity : OPTBaseAndroidFragmentActivity<TableStatusListVModel>
    {
        /// <summary>
        /// Tag under which the status fragment is added to content_frame.
        /// </summary>
        private static readonly string TAG_STATUS_LIST = "status_list";

        private TableStatusVModel inner_view;
        private TableStatusFragment inner_fragment;

        private View action_rsvn_list;
        private View action_checkin;
        private View action_checkout;
        private View action_add_rsvn;

        /// <summary>
        /// SetContentView must run before the FindViewById calls below, because they look up views
        /// in this layout.
        /// </summary>
        protected override void OnViewModelSet()
        {
            SetContentView(Resource.Layout.activity_table_status_list);
            base.OnViewModelSet();

            action_rsvn_list = FindViewById<View>(Resource.Id.action_rsvn_list);
            // Each action runs only when its matching Can* flag is true and gets SelectedTable.
            // The rsvn-list and checkin commands are skipped when null.
            action_rsvn_list.Click += (sender, args) => {
                if (ViewModel.CanShowRsvnList) {
                    ViewModel.RsvnListAction?.Execute(ViewModel.SelectedTable);
                }
            };
              action_checkin = FindViewById<View>(Resource.Id.action_checkin);
            action_checkin.Click += (sender, e) =>
            {
                if (ViewModel.CanCheckin)
                {
                    ViewModel.CheckinAction?.Execute(ViewModel.SelectedTable);
                }
            };
            action_checkout = FindViewById<View>(Resource.Id.action_checkout);
            action_checkout.Click += (sender, args) =>
            {
                // CheckoutAction and MakeRsvnAction are called without a null check, so they must
                // be set before these views are tapped.
                if (ViewModel.CanCheckout)
                {
                    ViewModel.CheckoutAction.Execute(ViewModel.SelectedTable);
                }
            };
            action_add_rsvn = FindViewById<View>(Resource.Id.action_add_rsvn);
            action_add_rsvn.Click += (sender, args) =>
            {
                if (ViewModel.CanMakeRsvn)
                {
                    ViewModel.MakeRsvnAction.Execute(ViewModel.SelectedTable);
                }
            };

            var transaction = SupportFragmentManager.BeginTransaction();
            // The same instance goes to ViewModel.TableStatusVM and to the fragment, so both work
            // on one shared state.
            inner_view = new TableStatusVModel(Mvx.Resolve<IMvxNavigationService>());
            ViewModel.TableStatusVM = inner_view;
            // Lets the view model trigger a refresh of the button appearance. The view model
            // passed in is not used.
            ViewModel.ShowTableActions = (view_model) => ShowTableActions(view_model);

            inner_fragment = TableStatusFragment.NewInstance(inner_view);
            transaction.Add(Resource.Id.content_frame, inner_fragment, TAG_STATUS_LIST);

            // Commit only schedules the add, so the fragment attaches later. inner_fragment is
            // already set, so the refresh item can reach it.
            transaction.Commit();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Title text is looked up by key through TextHelper.
            Title = TextHelper.GetDisplayText("title_table_status");
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Returning true makes the menu_periods items show.
            this.MenuInflater.Inflate(Resource.Menu.menu_periods, menu);

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch(item.ItemId)
            {
            // Refresh reloads the fragment's data and returns true to mark the item handled.
            case Resource.Id.menu_item_period_refresh:
                // On refreshing
                inner_fragment.Load();
                return true;

            default:
                return base.OnOptionsItemSelected(item);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Sets full opacity when an action is allowed and half opacity when it is not. The views
        /// stay clickable, and the Can* checks in the click handlers block the action. The
        /// rsvn-list and add-rsvn views are not dimmed here.
        /// </summary>
        private void ShowTableActions(IMvxViewModel view_model)
        {
            action_checkin.Alpha = ViewModel.CanCheckin ? 1.0f : 0.5f;
            action_checkout.Alpha = ViewModel.CanCheckout ? 1.0f : 0.5f;
        }
    }
}
