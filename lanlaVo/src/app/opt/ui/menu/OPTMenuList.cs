/*
 * Builds the app menu as a list of three categories, each filled with items whose labels come from
 * the MvvmCross text provider. OPTMenuItemList is a plain list of the abstract menu type, so it
 * can hold both categories and items.
 */
using System.Collections.Generic;
using MvvmCross.Platform;
using MvvmCross.Localization;

namespace lanlaVo.cs.app.opt.ui.menu
{
    public static class OPTMenuList
    {
        /// <summary>
        /// Returns a new list on every call, so the labels are looked up again each time.
        /// </summary>
        public static OPTMenuItemList GetMenuList() {
            IMvxTextProvider textProvider = Mvx.Resolve<IMvxTextProvider>();
            OPTMenuItemList list = new OPTMenuItemList();
            
            // - reservation
            OPTMenuCategory category1 = new OPTMenuCategory("Test");
            // Every item has order 0 and is added with Add, which does not sort, so items keep the
            // order written here. The label key is passed as the third GetText argument, with
            // empty namespace and type.
            category1.Add(new OPTMenuItem("dashboard",textProvider.GetText("","","menu_item_dashboard"),0));
            category1.Add(new OPTMenuItem("reservation_list",textProvider.GetText("","","menu_item_reservation_list"), 0));
            category1.Add(new OPTMenuItem("reservation_enquiry", textProvider.GetText("", "", "menu_item_reservation_enquiry"), 0));
            category1.Add(new OPTMenuItem("reservation_create", textProvider.GetText("", "", "menu_item_create_reservation"), 0));
            category1.Add(new OPTMenuItem("table_status", textProvider.GetText("", "", "menu_item_table_status"), 0));
            list.Add(category1);

            // - more category
            OPTMenuCategory category2 = new OPTMenuCategory("Test2");
            category2.Add(new OPTMenuItem("chat", textProvider.GetText("", "", "menu_item_chat"), 0));
            category2.Add(new OPTMenuItem("jit_dining", textProvider.GetText("", "", "menu_item_promotions"), 0));
            list.Add(category2);

            // - settings
            OPTMenuCategory category3 = new OPTMenuCategory("Test3");
            category3.Add(new OPTMenuItem("action_logout", textProvider.GetText("", "", "menu_item_logout"), 0));
            category3.Add(new OPTMenuItem("action_settings", textProvider.GetText("", "", "menu_item_settings"), 0));
            list.Add(category3);
            return list;
        }
    }
    public class OPTMenuItemList : List<OPTAbstractMenuItem>
    {
        public OPTMenuItemList() {
        }
    }
}
