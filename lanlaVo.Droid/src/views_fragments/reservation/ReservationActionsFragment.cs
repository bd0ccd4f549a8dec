/*
 * Fragment that shows the actions for a reservation and supplies the dialogs behind them. The view
 * is inflated with MvvmCross binding from fragment_rsvnactions, and the "today" button text is
 * underlined. Once a view model is set, it receives three delegates that open a yes/no dialog for
 * confirming, cancelling or checking out a reservation. Each dialog gets a title and a message
 * built from the guest's name, plus the reservation time for confirm and cancel. Each is shown in
 * the child fragment manager under its own tag, and the view model's callback is passed through to
 * it. A fourth delegate maps a dialog name back to its tag.
 */
using System;
using System.Linq.Expressions;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Util;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Core.Navigation;
using MvvmCross.Platform;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform.Droid.Platform;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.opt.helpers.person;
using lanlaVo.cs.app.opt.helpers.utils;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.app.opt.view_models.messaging;
using lanlaVo.cs.view_models.reservation;
using YesNoActionDialogFragment = lanlaVo.Droid.cs.app.opt.helpers.messaging.YesNoActionDialogFragment;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;
using FragmentManager = Android.Support.V4.App.FragmentManager;
using CheckoutYesNoActionDialogFragment = lanlaVo.Droid.cs.views_fragments.restaurant.CheckoutYesNoActionDialogFragment;
using CheckoutYesNoDialogVModel = lanlaVo.cs.view_models.restaurant.CheckoutYesNoDialogVModel;
namespace lanlaVo.Droid.cs.views_fragments.reservation
{
	public class ReservationActionsFragment : MvxFragment<ReservationActionsVModel>
	{
		/// <summary>
		/// Set only by the overload of NewInstance that takes a reservation.
		/// </summary>
		private Reservation Reservation = null;

		/// <summary>
		/// The bound view that OnCreateView inflates and returns.
		/// </summary>
		private View mView = null;

		/// <summary>
		/// Tags for the confirm, cancel and checkout dialogs in the child fragment manager.
		/// </summary>
		private static readonly string TAG_CONFIRM_DIALOG = "confirm_dialog";

		private static readonly string TAG_CANCEL_DIALOG = "cancel_dialog";

		private static readonly string TAG_CHECKOUT_DIALOG = "checkout_dialog";

		public ReservationActionsFragment()
		{
		}


		/// <summary>
		/// Setting both ViewModel and DataContext makes the layout's bindings resolve against this
		/// model.
		/// </summary>
		public static ReservationActionsFragment NewInstance(ReservationActionsVModel view_model)
		{
			var fragment = new ReservationActionsFragment();
			Bundle arguments = new Bundle();
			fragment.Arguments = arguments;
			fragment.ViewModel = view_model;
			fragment.DataContext = view_model;

			return fragment;
		}

		/// <summary>
		/// This overload stores the reservation and attaches no view model, so OnViewModelSet
		/// wiring does not happen here.
		/// </summary>
		public static ReservationActionsFragment NewInstance(Reservation reservation)
		{
			var fragment = new ReservationActionsFragment();
			Bundle arguments = new Bundle();
			fragment.Arguments = arguments;
			fragment.Reservation = reservation;

			return fragment;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// The base view is not returned; the fragment uses the view inflated below with
			// BindingInflate so that bindings attach.
			var view = base.OnCreateView(inflater, container, savedInstanceState);

			// With attachToRoot set to false, the container only supplies layout parameters, and
			// the fragment manager adds the view itself.
			mView = this.BindingInflate(Resource.Layout.fragment_rsvnactions, container, false);
			var todayBtn = mView.FindViewById<TextView>(Resource.Id.actions_today_btn);
			// OR-ing the flag keeps the paint flags already set and adds the underline.
			todayBtn.PaintFlags |= Android.Graphics.PaintFlags.UnderlineText;

			return mView;
		}

		public override void OnStart()
		{
			base.OnStart();
		}

		public override void OnViewModelSet()
		{
			base.OnViewModelSet();

			// The view model calls these with the reservation and the handler to run when the user
			// answers the dialog.
			ViewModel.ConfirmRsvnAction = RequestConfirmRsvn;
			ViewModel.CancelRsvnAction = RequestCancelRsvn;
			ViewModel.CheckoutRsvnAction = RequestCheckoutRsvn;
			ViewModel.Callback = YesNoCallbackHandler;

		}

		private void RequestCheckoutRsvn(Reservation rsvn, Action<string, YesNoDialogVModel, YesNoChoice> ActionCallBackHandler)
		{
			// No construction parameters are passed, and the fields are filled in right after.
			var view_model = (CheckoutYesNoDialogVModel)NavigationHelper.MakeViewModel(typeof(CheckoutYesNoDialogVModel), null);

			// The Name values "confirm" and "cancel" are the strings YesNoCallbackHandler switches
			// on.
			view_model.Name = "checkout";
			view_model.Title = TextHelper.GetDisplayText(nameof(Resource.String.title_checkout));
			// The two empty strings and the name built from salutation, last name and first name
			// are passed to GetDisplayText. string.Format receives only that result.
			view_model.Message = string.Format(TextHelper.GetDisplayText(nameof(Resource.String.desc_checkout_rsvn), "", "", PersonHelper.constructName(rsvn.Salutation, rsvn.Lastname, rsvn.Firstname)));

			// Unlike the confirm and cancel dialogs, the checkout dialog gets no icon drawable.
			var dialog = new CheckoutYesNoActionDialogFragment(view_model, null, ActionCallBackHandler);
			dialog.Show(ChildFragmentManager, TAG_CHECKOUT_DIALOG);

		}

		private void RequestCancelRsvn(Reservation rsvn, Action<string, YesNoDialogVModel, YesNoChoice> ActionCallBackHandler)
		{
			var view_model = new YesNoDialogVModel(Mvx.Resolve<IMvxNavigationService>());

			view_model.Name = "cancel";
			view_model.Title = TextHelper.GetDisplayText(nameof(Resource.String.title_cancel_reservation));
			// The cancel message adds the reservation time, formatted by DateTimeHelper, after the
			// guest's name.
			view_model.Message = string.Format(TextHelper.GetDisplayText(nameof(Resource.String.desc_check_cancel_reservation), "", "", 
							PersonHelper.constructName(rsvn.Salutation, rsvn.Lastname, rsvn.Firstname), DateTimeHelper.GetGeneralDateTimeDesc(rsvn.ReservationTime)));

			// The icon shown is the pressed cancel drawable.
			var dialog = new YesNoActionDialogFragment(view_model, Resources.GetDrawable(Resource.Drawable.rsvn_cancel_pressed), ActionCallBackHandler);
			dialog.Show(ChildFragmentManager, TAG_CANCEL_DIALOG);
		}

		private void RequestConfirmRsvn(Reservation rsvn, Action<string, YesNoDialogVModel, YesNoChoice> ActionCallBackHandler)
		{
			var view_model = new YesNoDialogVModel(Mvx.Resolve<IMvxNavigationService>());

			view_model.Name = "confirm";
			view_model.Title = TextHelper.GetDisplayText(nameof(Resource.String.title_confirm_reservation));
			view_model.Message =  string.Format(TextHelper.GetDisplayText(nameof(Resource.String.desc_check_confirm_reservation), "", "", 
																		PersonHelper.constructName(rsvn.Salutation, rsvn.Lastname, rsvn.Firstname),
																		DateTimeHelper.GetGeneralDateTimeDesc(rsvn.ReservationTime)));

			// The icon shown is the pressed confirm drawable.
			var dialog = new YesNoActionDialogFragment(view_model, Resources.GetDrawable(Resource.Drawable.rsvn_confirm_pressed), ActionCallBackHandler);
			dialog.Show(ChildFragmentManager, TAG_CONFIRM_DIALOG);

		}

		/// <summary>
		/// Maps a dialog name to its fragment tag. Any name other than "confirm" or "cancel",
		/// including "checkout", leaves the tag empty.
		/// </summary>
		private void YesNoCallbackHandler(string type, YesNoChoice choice)
		{
			string tag = "";
			switch (type)
			{
				case "confirm":
					tag = TAG_CONFIRM_DIALOG;
					break;
				case "cancel":
					tag = TAG_CANCEL_DIALOG;
					break;
				default:
					break;
			}
		}
	}
}
