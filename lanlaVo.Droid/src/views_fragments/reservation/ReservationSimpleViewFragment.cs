/*
 * Shows one reservation through a ReservationSimpleVModel bound to the layout that LayoutId gives
 * the base class. All view creation and lifecycle work is left to BaseFragment, and the overrides
 * here only call the base. Instances come from NewInstance, which builds the model from the
 * navigation service and the given reservation, sets it as ViewModel and DataContext, and attaches
 * an empty argument bundle.
 */
using Android.Support.V4.App;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Content.Res;
using lanlaVo.cs.app.opt.helpers.utils;
using lanlaVo.cs.app.opt.ui.list;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.network;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.utils;
using lanlaVo.cs.view_holders;
using lanlaVo.cs.view_models.reservation;
using lanlaVo.Droid.cs.app.opt.core.fragment;
using lanlaVo.Droid.cs.app.opt.ui;
using Java.IO;
using Java.Lang;
using Java.Nio.Channels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Newtonsoft.Json.Linq;


namespace lanlaVo.Droid.cs.views_fragments.reservation
{
    public class ReservationSimpleViewFragment : BaseFragment<ReservationSimpleVModel>
    {
        /// <summary>
        /// Layout resource that the overridden property hands to BaseFragment.
        /// </summary>
        protected override int LayoutId => 2131427432;

        /// <summary>
        /// The private constructor leaves NewInstance as the way to create this fragment from other
        /// classes.
        /// </summary>
        private ReservationSimpleViewFragment() { }

        public static ReservationSimpleViewFragment NewInstance(Reservation rsvn)
        {
            ReservationSimpleViewFragment obj = new ReservationSimpleViewFragment();

            // The bundle stays empty: the reservation lives only in the view model, not in the
            // arguments.
            Bundle args = new Bundle();

            obj.Arguments = args;

            ReservationSimpleVModel view_model = new ReservationSimpleVModel(Mvx.Resolve<MvvmCross.Core.Navigation.IMvxNavigationService>(), rsvn);

            obj.ViewModel = view_model;
            obj.DataContext = view_model;

            return obj;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
                Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            return view;

        }

        public override void OnStart()
        {
            base.OnStart();

        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
        }
    }
}
