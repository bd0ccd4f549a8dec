/*
 * AppCompat activity base that wires in the shared drawer, the caller-info check, an optional
 * extra bottom fragment and an exit confirmation. When the view model is set, it builds the drawer
 * unless a subclass turns BuildMenu off. It also hands the view model a callback that removes the
 * extra fragment. AppendFrameToBottom adds that fragment under a fixed tag, and it is removed by
 * tag on pause or on request. Starting and stopping close the drawer, and pressing back on the
 * only activity of the task asks for confirmation before leaving.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.Widget;
using Android.Util;
using Android.Views;

using Com.Mikepenz.Materialdrawer;
using Com.Mikepenz.Materialdrawer.Model;
using Com.Mikepenz.Materialdrawer.Model.Interfaces;

using MvvmCross.Core.Navigation;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platform;

using lanlaVo.Droid.cs.app.opt.core.fragment;
using lanlaVo.Droid.cs.app.opt.helpers.messaging;
using lanlaVo.cs.app.opt.ui.menu;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.app.opt.view_models.messaging;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace lanlaVo.Droid.cs.app.opt.core
{
    [Activity(Theme = "@style/DefaultTheme")]
    public class OPTBaseAndroidFragmentActivity<TViewModel> :
        MvvmCross.Droid.Support.V7.AppCompat.MvxAppCompatActivity<TViewModel>,
        IFrameAppendable,
        Com.Mikepenz.Materialdrawer.Drawer.IOnDrawerItemClickListener,
        Com.Mikepenz.Materialdrawer.Drawer.IOnDrawerNavigationListener
        where TViewModel : class, IMvxViewModel
    {
        protected Drawer drawer = null;
        protected Dictionary<long, OPTMenuItem> items_map;
        protected Toolbar toolbar = null;

        /// <summary>
        /// A single fixed tag, so RemoveAdditionalFrame removes the one fragment that
        /// FindFragmentByTag returns for it.
        /// </summary>
        private static readonly string TAG_ADDITIONAL_FRAME = "bottom_extra_frame";

        /// <summary>
        /// Subclasses override this with false to skip the drawer; items_map, toolbar and drawer
        /// then stay null.
        /// </summary>
        protected virtual bool BuildMenu { get; } = true;

        protected override void OnViewModelSet()
        {
            if (BuildMenu)
            {
                var objects = OPTActivityHelper.BuildMenu(this);
                this.items_map = (Dictionary<long, OPTMenuItem>)objects[0];
                // drawer is assigned only when a toolbar was found; otherwise it stays null and
                // CloseDrawer does nothing.
                if (objects[1] != null)
                {
                    this.toolbar = (Toolbar)objects[1];
                    this.drawer = (Drawer)objects[2];
                }
            }

            // Lets the view model remove the bottom frame without knowing about fragments. The
            // cast goes through object because ViewModel is typed by the type parameter.
            if (this.ViewModel is lanlaVo.cs.app.opt.view_models.BaseViewModel)
            {
                ((lanlaVo.cs.app.opt.view_models.BaseViewModel)(object)this.ViewModel).RemoveToastFrameAction = new Action(RemoveAdditionalFrame);
            }
        }

        /// <summary>
        /// Does nothing when no drawer was built or it is already closed; any exception raised here
        /// is ignored.
        /// </summary>
        public void CloseDrawer()
        {
            try
            {
                if (drawer != null)
                {
                    if (drawer.IsDrawerOpen)
                    {
                        drawer.CloseDrawer();
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        public bool OnItemClick(View p0, Int32 p1, IDrawerItem p2)
        {
            var processed = OPTActivityHelper.ProcessClickedItem(this.drawer, items_map, ViewModel,
                p0, p1, p2);

            return processed;
        }

        public bool OnNavigationClickListener(View p0)
        {
            Mvx.Trace("navigation click");
            this.Finish();

            return true;
        }

        /// <summary>
        /// Closing the drawer on start means that returning to this activity shows the drawer shut,
        /// even if it was open when another screen was opened.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            OPTActivityHelper.DetermineCallsAction(this);
            this.CloseDrawer();
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // SetStatusBarColor exists from API 21 on, so older devices keep the theme's status
            // bar.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                this.Window.AddFlags(Android.Views.WindowManagerFlags.DrawsSystemBarBackgrounds);
                this.Window.SetStatusBarColor(Resources.GetColor(Resource.Color.colorPrimaryTranslucent));
            }
            
            // The activity title is treated as a text key and replaced with its display text.
            if (!String.IsNullOrEmpty(Title))
                Title = TextHelper.GetDisplayText(Title);
        }

        /// <summary>
        /// Removes the extra bottom fragment whenever the activity pauses, so it does not stay up
        /// while the activity is in the background.
        /// </summary>
        protected override void OnPause()
        {
            this.RemoveAdditionalFrame();
            
            base.OnPause();
        }

        protected override void OnStop()
        {
            this.CloseDrawer();
            
            base.OnStop();
        }

        protected void RemoveAdditionalFrame()
        {
            Android.Support.V4.App.Fragment current_frame = SupportFragmentManager.FindFragmentByTag(OPTBaseAndroidFragmentActivity<TViewModel>.TAG_ADDITIONAL_FRAME);
            if (current_frame != null)
            {
                SupportFragmentManager.BeginTransaction().Remove(current_frame).Commit();
            }
        }

        /// <summary>
        /// Adds the fragment under the fixed tag, but only when the root content view (after
        /// unwrapping a drawer layout) is a CoordinatorLayout; otherwise nothing is added. It goes
        /// into extra_frame_layout if the layout has one; if not, it is added with no container.
        /// </summary>
        public void AppendFrameToBottom(BaseFragment fragment)
        {
            // The first child of the content frame is the activity's root view. When that root is
            // a DrawerLayout, the real content is its first child.
            View main_view = (View)this.FindViewById<ViewGroup>(Android.Resource.Id.Content).GetChildAt(0);

            if (main_view is DrawerLayout)
            {
                DrawerLayout drawerLayout = (DrawerLayout)main_view;
                main_view = drawerLayout.GetChildAt(0);
            }

            if (main_view is CoordinatorLayout)
            {
                Android.Support.V4.App.FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();
                if (this.FindViewById<View>(Resource.Id.extra_frame_layout) != null)
                {
                    transaction.Add(Resource.Id.extra_frame_layout, fragment, OPTBaseAndroidFragmentActivity<TViewModel>.TAG_ADDITIONAL_FRAME);
                }
                else
                {
                    transaction.Add(fragment, OPTBaseAndroidFragmentActivity<TViewModel>.TAG_ADDITIONAL_FRAME);
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Back on the task's only activity asks for confirmation; anywhere else it goes back at
        /// once.
        /// </summary>
        public override void OnBackPressed()
        {
            bool is_root = false;

            try
            {
                // Checks the first of up to 10 running tasks: this activity is root when that task
                // holds one activity and its top activity class is this one. Any failure leaves
                // is_root false, and back then proceeds normally.
                Android.App.ActivityManager am = (Android.App.ActivityManager)GetSystemService(Context.ActivityService);
                var tasks = am.GetRunningTasks(10);
                is_root = (tasks[0].NumActivities == 1) && (tasks[0].TopActivity.ClassName.Equals(this.Class.Name));
            } catch(Exception e) { }
            
            if (is_root)
            {
                YesNoDialogVModel yn_model = new YesNoDialogVModel(Mvx.Resolve<IMvxNavigationService>())
                {
                    Name = "exit_app_confirm",
                    Title = TextHelper.GetDisplayText("title_exit_app"),
                    Message = TextHelper.GetDisplayText("desc_exit_app")
                };

                YesNoActionDialogFragment yn_fragment = new YesNoActionDialogFragment(
                    yn_model,
                    Resources.GetDrawable(Resource.Drawable.default_brand),
                    (type, view_model, choice) =>
                    {
                        // The choice is handled on the UI thread. Yes runs the default back
                        // handling; No only closes the dialog.
                        this.RunOnUiThread(() =>
                        {
                            if (choice == YesNoChoice.Yes)
                            {
                                base.OnBackPressed();
                            }
                            else
                            {
                                view_model.RequestClose();
                            }
                        });
                    }
                );

                yn_fragment.Show(SupportFragmentManager, "exit_app_dialog");
            }
            else
            {
                base.OnBackPressed();
            }
        }
    }
}
