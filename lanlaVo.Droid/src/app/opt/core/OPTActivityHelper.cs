/*
 * Shared logic behind the app's base activities: it shows a caller-info dialog for an ongoing
 * phone call, builds the side drawer menu, and routes drawer clicks to menu actions. BuildMenu
 * returns an object array holding the id-to-item map, the support toolbar and the built drawer.
 * ProcessClickedItem later looks clicked identifiers up in that same map, so both depend on one
 * numbering. Only one caller dialog exists at a time, held in a static field shared by all
 * activities. DetermineCallsAction replaces that dialog and ClearCallActionsDialog forgets it.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

using lanlaVo.cs.app.opt.helpers;
using lanlaVo.cs.app.opt.ui.menu;
using lanlaVo.cs.app.opt.view_models;
using lanlaVo.cs.view_models.person;
using lanlaVo.cs.db;
using lanlaVo.Droid.cs.views;
using lanlaVo.Droid.cs.views.auth;
using lanlaVo.Droid.cs.views.restaurant;
using lanlaVo.Droid.cs.views_fragments.person;
using Com.Mikepenz.Materialdrawer;
using Com.Mikepenz.Materialdrawer.Model;
using Com.Mikepenz.Materialdrawer.Model.Interfaces;
using static Com.Mikepenz.Materialdrawer.Drawer;
using System.Collections.Generic;
using MvvmCross.Droid.Support.V7.AppCompat;
using System.Linq;
using MvvmCross.Core.Navigation;
using MvvmCross.Platform;
using System;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Core.ViewModels;
using lanlaVo.cs.services.events.phone;
using lanlaVo.Droid.cs.views.reservation;
using lanlaVo.cs.services.user;
using lanlaVo.cs.services.utils;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace lanlaVo.Droid.cs.app.opt.core
{
    static class OPTActivityHelper
    {
        /// <summary>
        /// Runs on each activity start. The caller dialog appears only when the activity is not
        /// excluded, a call number is known, the call state is not idle and that call has not been
        /// handled yet.
        /// </summary>
        internal static void DetermineCallsAction(Activity act)
        {
            AbstractCallStateEvtHandler caller_evt_handler = Mvx.Resolve<AbstractCallStateEvtHandler>();

            // Activities, compared by full type name, on which the caller dialog is never raised.
            var black_ist = new List<string>() {
                typeof(MakeReservationActivity).FullName,
                typeof(LoginActivity).FullName,
                typeof(SignUpActivity).FullName,
                typeof(PreloadActivity).FullName
            };

            if (!black_ist.Contains(act.GetType().FullName) &&
                caller_evt_handler != null &&
                !string.IsNullOrEmpty(caller_evt_handler.LastCallNumber) &&
                caller_evt_handler.LastState != OPTCallState.Idle &&
                !caller_evt_handler.CallHandled)
            {
                var tel = caller_evt_handler.LastCallNumber;
                // Marked handled before the dialog is shown, so the next activity start for the
                // same call does not show it again.
                caller_evt_handler.CallHandled = true;

                // Only one caller dialog is kept: an earlier one that is still referenced is asked
                // to close before the new one replaces it.
                if (_call_actions_dialog != null)
                {
                    _call_actions_dialog.RequestClose();
                }

                _call_actions_dialog = new CallerInfoDialogFragment();
                _call_actions_dialog.ShowViewModel(new CallerInfoWrapperVModel(Mvx.Resolve<IMvxNavigationService>())
                {
                    Tel = tel
                });
            }

            return;
        }

        /// <summary>
        /// Static, so it is shared by every activity that calls into this helper.
        /// </summary>
        private static CallerInfoDialogFragment _call_actions_dialog = null;

        /// <summary>
        /// Drops the reference without closing anything, so the next DetermineCallsAction will not
        /// request a close on it.
        /// </summary>
        public static void ClearCallActionsDialog()
        {
            _call_actions_dialog = null;
        }

        /// <summary>
        /// Builds the Material drawer, attaches it to the activity and returns { items_map,
        /// toolbar, drawer }. Callers cast the entries by position, so the order of this array must
        /// not change.
        /// </summary>
        internal static Object[] BuildMenu(Activity act)
        {
            Dictionary<long, OPTMenuItem> items_map = new Dictionary<long, OPTMenuItem>();

            var toolbar = act.FindViewById<Toolbar>(Resource.Id.toolbar);
            // Stays -1 when the current view model's name matches no menu item id, so no drawer
            // item is preselected.
            long def_sel_id = -1;
            string action_name = "";

            // Only AppCompat activities get the toolbar set as their support action bar and have
            // their view model's name used for preselection.
            if (act is MvxAppCompatActivity)
            {
                (act as MvxAppCompatActivity).SetSupportActionBar(toolbar);

                if ((act as MvxAppCompatActivity).ViewModel is BaseViewModel provider)
                {
                    action_name = provider.GetName();
                }
            }

            DrawerBuilder drawer_builder = new DrawerBuilder();
            LayoutInflater layout_inflater = (LayoutInflater)act.GetSystemService(Context.LayoutInflaterService);

            // The header is inflated with no parent and becomes the sticky drawer header. Any of
            // its text views may be missing, hence the null checks below.
            View header = layout_inflater.Inflate(Resource.Layout.AndroidDrawerHeader, null);
            TextView menu_title = header.FindViewById<TextView>(Resource.Id.menu_title);
            TextView menu_caption = header.FindViewById<TextView>(Resource.Id.menu_caption);
            TextView menu_caption_version = header.FindViewById<TextView>(Resource.Id.menu_caption_version);

            var common_actions = Mvx.Resolve<AbstractCommonActions>();
            if (common_actions != null && menu_caption_version != null)
            {
                menu_caption_version.Text = common_actions.GetVersionName();
            }

            OPTMenuItemList app_menu_list = OPTMenuList.GetMenuList();

            // Identifier counter shared by items and top-level entries: it rises once per item and
            // once more after each entry, so ids jump between categories. Example: categories of 2
            // and 1 items give ids 0, 1 and 3, and the counter ends at 5.
            int counter = 0;

            List<IDrawerItem> drawer_items = new List<IDrawerItem>();

            foreach (OPTAbstractMenuItem menu_item in app_menu_list)
            {
                // A divider goes before every top-level entry except the first.
                if (counter > 0)
                    drawer_items.Add(new DividerDrawerItem());

                if (menu_item is OPTMenuCategory)
                {
                    OPTMenuCategory category = (OPTMenuCategory)menu_item;

                    foreach (OPTMenuItem item in category.Items)
                    {
                        PrimaryDrawerItem drawer_item = new PrimaryDrawerItem();

                        // Matches the menu id against the view model's GetName; the matched item's
                        // identifier becomes the preselected one.
                        if (!string.IsNullOrEmpty(action_name) && item.Id.Equals(action_name))
                        {
                            def_sel_id = (long)counter;
                        }

                        drawer_item.WithIdentifier(counter).WithName(item.Name);
                        int icon_resource_id = 0;

                        // Menu ids without a case here get no icon, because icon_resource_id stays
                        // 0.
                        switch (item.Id)
                        {
                            case "dashboard":
                                icon_resource_id = Resource.Drawable.ic_menu_dashboard;
                                break;
                            case "table_status":
                                icon_resource_id = Resource.Drawable.ic_menu_table_status;
                                break;
                            case "reservation_enquiry":
                                icon_resource_id = Resource.Drawable.ic_menu_reservation_enquiry;
                                break;
                            case "reservation_list":
                                icon_resource_id = Resource.Drawable.ic_menu_reservation_arrival;
                                break;
                            case "reservation_create":
                                icon_resource_id = Resource.Drawable.ic_menu_reservation_create;
                                break;
                            case "jit_dining":
                                icon_resource_id = Resource.Drawable.ic_menu_jit_dining;
                                break;
                            case "chat":
                                icon_resource_id = Resource.Drawable.ic_menu_chat;
                                break;
                            case "action_logout":
                                icon_resource_id = Resource.Drawable.ic_menu_logout;
                                break;

                            case "action_settings":
                                icon_resource_id = Resource.Drawable.ic_menu_restaurant;
                                break;
                        }

                        if(icon_resource_id > 0)
                        {
                            drawer_item.WithIcon(icon_resource_id);
                        }

                        // The item is mapped even when the chat entry is left out of the drawer
                        // below, so identifiers stay the same whether chat is enabled or not.
                        items_map.Add(counter, item);
                        // The chat entry is shown only when the chat_enabled config value equals
                        // "true", compared case-insensitively.
                        if (item.Id != "chat" || DbHelper.GetConfigValue("chat_enabled").ToLower().Equals("true"))
                        {
                            drawer_items.Add(drawer_item);
                        }

                        counter++;
                    }
                }

                // Also runs for entries that are not categories, so they still count toward the
                // divider check and the id gaps.
                counter++;
            }

            drawer_builder.WithDrawerItems(drawer_items);            

            var global_user = Mvx.Resolve<GlobalCurrentUser>();
            if (menu_caption != null)
            {
                menu_caption.Text = global_user.Name;
            }

            var config_manager = Mvx.Resolve<IConfigManager>();
            // If restaurant_name is missing, the title keeps whatever text the header layout gives
            // it.
            if (menu_title != null && config_manager.Get("restaurant_name") != null)
            {
                menu_title.Text = config_manager.Get("restaurant_name").GetValue().ToString();
            }

            drawer_builder.WithStickyHeader(header);
            drawer_builder.WithToolbar(toolbar);
            drawer_builder.WithActivity(act);
            drawer_builder.WithActionBarDrawerToggle(true);
            drawer_builder.WithActionBarDrawerToggleAnimated(true);
            // Receives def_sel_id, which is -1 when no item matched.
            drawer_builder.WithSelectedItem(def_sel_id);
            drawer_builder.WithDrawerLayout(Resource.Layout.AndroidDrawerView);

            // The activity becomes the click and navigation listener when it implements these
            // interfaces. That is how OnItemClick and OnNavigationClickListener on the base
            // activities get called.
            if (act is IOnDrawerItemClickListener)
            {
                drawer_builder.WithOnDrawerItemClickListener((act as IOnDrawerItemClickListener));
            }

            if (act is IOnDrawerNavigationListener)
            {
                drawer_builder.WithOnDrawerNavigationListener((act as IOnDrawerNavigationListener));
            }

            var drawer = drawer_builder.Build();

            return new object[] { items_map, toolbar, drawer };
        }

        /// <summary>
        /// Looks the clicked identifier up in the map from BuildMenu and hands the menu id to
        /// ProcessMenuAction. Returns true only when the item is known and differs from the current
        /// screen; an unknown identifier or a click on the current screen returns false.
        /// </summary>
        internal static bool ProcessClickedItem(
            Drawer drawer,
            Dictionary<long, OPTMenuItem> items_map,
            IMvxViewModel ViewModel,
            View p0, int p1, IDrawerItem p2)
        {
            if (items_map.ContainsKey(p2.Identifier))
            {
                OPTMenuItem menuItem = items_map[p2.Identifier];
                Mvx.Trace(menuItem.Id + " clicked");

                string action_name = string.Empty;

                if (ViewModel is BaseViewModel provider)
                {
                    action_name = provider.GetName();
                }

                // Clicking the entry for the screen already shown triggers no action.
                if (!menuItem.Id.Equals(action_name))
                {
                    IMvxAndroidCurrentTopActivity top_activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
                    Mvx.Resolve<AbstractCommonActions>().ProcessMenuAction(ViewModel, menuItem.Id);

                    if (top_activity != null)
                    {
                        Activity act = top_activity.Activity;

                        // For every action except reservation_create and action_settings, the
                        // listed activities are finished once the action has been processed.
                        if (!(new string[] { "reservation_create", "action_settings" }).Contains(menuItem.Id))
                        {
                            if ((act is LoginActivity || 
                                act is MakeReservationActivity || 
                                act is CheckinActivity || 
                                act is CheckoutActivity) || 
                                act is TableStatusListActivity)
                            {
                                act.Finish();
                            }
                        }
                    }

                    return true;
                }
            }

            return false;
        }
    }
}
