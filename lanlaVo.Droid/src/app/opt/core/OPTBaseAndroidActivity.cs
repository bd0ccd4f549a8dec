/*
 * Plain MvvmCross activity base that adds the shared drawer menu and the caller-info check. The
 * drawer is built once the view model is set, and its id map is kept for click lookup. Every start
 * runs the call check, and the navigation icon finishes the activity.
 */
using System.Collections.Generic;

using Android.OS;

using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Views;

using Com.Mikepenz.Materialdrawer.Model.Interfaces;
using lanlaVo.cs.app.opt.ui.menu;
using Android.Widget;
using Android.Views;

namespace lanlaVo.Droid.cs.app.opt.core
{
    public abstract class OPTBaseAndroidActivity<TViewModel> : MvvmCross.Droid.Views.MvxActivity<TViewModel>,
        Com.Mikepenz.Materialdrawer.Drawer.IOnDrawerItemClickListener,
        Com.Mikepenz.Materialdrawer.Drawer.IOnDrawerNavigationListener
        where TViewModel : class, IMvxViewModel
    {
        protected Dictionary<long, OPTMenuItem> items_map;
        
        protected Toolbar toolbar = null;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }

        protected override void OnStart()
        {
            base.OnStart();

            OPTActivityHelper.DetermineCallsAction(this);
        }
        
        /// <summary>
        /// Only the map and toolbar are kept; the drawer object is not stored, which is why clicks
        /// pass null for it.
        /// </summary>
        protected override void OnViewModelSet()
        {
            var objects = OPTActivityHelper.BuildMenu(this);
            this.items_map = (Dictionary<long, OPTMenuItem>)objects[0];
            if (objects[1] != null)
            {
                this.toolbar = (Toolbar)objects[1];
            }
        }

        public bool OnItemClick(View p0, int p1, IDrawerItem p2)
        {
            var processed = OPTActivityHelper.ProcessClickedItem(null, items_map, ViewModel, 
                p0, p1, p2);

            return processed;
        }

        /// <summary>
        /// Returns true after Finish to mark the navigation click as handled.
        /// </summary>
        public bool OnNavigationClickListener(View p0)
        {
            Mvx.Trace("navigation click");
            
            this.Finish();

            return true;
        }
    }
}
