/*
 * Untitled dialog that hosts a ReservationActionsFragment sharing the dialog's
 * ReservationActionsVModel. The model is given in the constructor. When the view is created, the
 * model's RequestClose is pointed at Dismiss, and the actions fragment is added into the
 * content_wrapper container. On detach the fragment reference is dropped, and in OnStart the
 * dialog window's background is made transparent.
 */
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform;
using lanlaVo.cs.view_models.reservation;
using lanlaVo.Droid.cs.app.opt.ui.dialog;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;

namespace lanlaVo.Droid.cs.views_fragments.reservation
{
	public class ReservationActionsDialogFragment : DialogFragmentWithoutTitle
	{
		private ReservationActionsFragment fragment = null;

		/// <summary>
		/// The model is kept only in memory, and nothing writes it to the saved state bundle.
		/// </summary>
		public ReservationActionsDialogFragment(ReservationActionsVModel model)
		{
			this.ViewModel = model;
		}

		public override void OnAttach(Activity activity)
		{
			base.OnAttach(activity);
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
		{
			// The base class inflates the layout that holds the content_wrapper container used
			// below.
			var view =  base.OnCreateView(inflater, container, savedInstanceState);

			((ReservationActionsVModel)ViewModel).RequestClose = () =>
			{
				// Invoked whenever the view model asks to close, for example after an action
				// completes.
				this.Dismiss();
			};

			var child_fragment_manager = this.ChildFragmentManager.BeginTransaction();
			// The child receives the same model instance, so its actions and this dialog's close
			// hook act on one object.
			fragment = ReservationActionsFragment.NewInstance((ReservationActionsVModel)ViewModel);
			child_fragment_manager.Add(Resource.Id.content_wrapper, fragment, TAG_CONTENT_FRAGMENT);
			child_fragment_manager.Commit();
			return view;
		}

		public override void OnDestroy()
		{
			base.OnDestroy();

		}

		public override void OnDetach()
		{
			base.OnDetach();
			// Cleared so that a later OnCreateView builds and adds a new child instead of reusing
			// a detached one.
			fragment = null;
		}

		public override void OnPause()
		{
			base.OnPause();
		}

		public override void OnResume()
		{
			base.OnResume();
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
		}

		public override void OnStart()
		{
			base.OnStart();
			// safe-guard
			if (Dialog != null)
			{
				// The transparent background shows only the child layout's own drawing.
				Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.Transparent));
			}
		}

		public override void OnStop()
		{
			base.OnStop();
		}


	}
}
