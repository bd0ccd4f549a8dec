/*
 * Dialog that lets the user pick a table for a reservation by embedding a table status grid as a
 * child fragment. Callers hand it a MakeReservationTableListVModel through ShowViewModel, which
 * stores the model and shows the dialog on the current top activity's support fragment manager.
 * When the view is created, item selections from the model's TableStatusVM are re-raised on the
 * model's TableSelectedEvts. RequestClose dismisses the dialog.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using MvvmCross.Platform;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform.Droid.Platform;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.services;
using lanlaVo.cs.services.reservation;
using lanlaVo.cs.view_models.reservation;
using lanlaVo.cs.view_models.restaurant;
using lanlaVo.Droid.cs.app.opt.ui.dialog;
using lanlaVo.Droid.cs.views_fragments.restaurant;
using FragmentManager = Android.Support.V4.App.FragmentManager;
using FragmentActivity = Android.Support.V4.App.FragmentActivity;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;
namespace lanlaVo.Droid.cs.views_fragments.reservation
{
	internal class MakeReservationTablesDialogFragment : DialogFragmentWithTitle<MakeReservationTableListVModel>, IFactoryMakeRsvnAssignTables, IFactoryVMWrapperService
	{
		/// <summary>
		/// Child grid fragment created in OnCreateView and placed in the content_wrapper container
		/// of the base layout.
		/// </summary>
		private TableStatusFragment<MakeReservationTableVModel> fragment = null;

		private static readonly string TAG_TABLE_LIST_DIALOG = "make_rsvn_table_list_dialog";

		public MakeReservationTablesDialogFragment()
		{

		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = base.OnCreateView(inflater, container, savedInstanceState);

			// Title text is looked up by the resource's name rather than its id.
			title.Text = TextHelper.GetDisplayText(nameof(Resource.String.title_select_table));

			var child_fragment_manager = ChildFragmentManager.BeginTransaction();

			// Listeners of TableSelectedEvts see each pick made in the embedded grid, with this
			// dialog as the sender instead of the grid's view model.
			ViewModel.TableStatusVM.ItemSelectedEvts += delegate (object sender, TableStatusItemSelectedEvt evt)
			{
				ViewModel.TableSelectedEvts?.Invoke((object)this, evt);
			};
			fragment = TableStatusFragment<MakeReservationTableVModel>.NewInstance(ViewModel.TableStatusVM);
			// Uses the shared content tag from DialogFragmentWithoutTitle, so the child can be
			// found under the same tag in both dialog kinds.
			child_fragment_manager.Add(Resource.Id.content_wrapper, fragment, DialogFragmentWithoutTitle.TAG_CONTENT_FRAGMENT);
			child_fragment_manager.Commit();

			return view;
		}

		public override void OnStart()
		{
			base.OnStart();
			// safe-guard
			if (Dialog != null)
			{
				// The transparent window background leaves only the layout's own background
				// visible around the content.
				Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.Transparent));
			}
		}

		/// <summary>
		/// Call FragmentManager to show this dialog
		/// </summary>
		/// <param name="view_model"></param>
		public void ShowViewModel(MvvmCross.Core.ViewModels.IMvxViewModel view_model)
		{
			// The model must be set before Show, because OnCreateView reads
			// ViewModel.TableStatusVM.
			this.ViewModel = (MakeReservationTableListVModel)view_model;
			this.DataContext = this.ViewModel;

			var currentActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
			// If the top activity is not a FragmentActivity, nothing is shown and the call returns
			// silently.
			if ((currentActivity.Activity as FragmentActivity) != null)
			{
				this.Show((currentActivity.Activity as FragmentActivity).SupportFragmentManager, TAG_TABLE_LIST_DIALOG);
			}

		}

		public void RequestClose()
		{
			this.Dismiss();
		}

	}
}
