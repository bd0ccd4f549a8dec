/*
 * Dialog without a title that wraps a BenefitItemActionsFragment built from its
 * BenefitItemActionsVModel. The model comes from the one-argument constructor. OnCreateView casts
 * the model back, creates the child and gives it ClosePage, so the child can dismiss this dialog.
 * OnDetach and Dispose drop the child reference, and Dispose also clears the child's callback.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using MvvmCross.Core.ViewModels;
using lanlaVo.cs.view_models.promotion;
using lanlaVo.Droid.cs.app.opt.ui.dialog;

namespace lanlaVo.Droid.cs.views_fragments.promotion
{
    public class BenefitItemActionsDialogFragment : DialogFragmentWithoutTitle
    {
        public BenefitItemActionsDialogFragment()
        {
        }

        /// <summary>
        /// Only this constructor sets ViewModel. With the parameterless constructor, OnCreateView
        /// passes the child whatever ViewModel already holds.
        /// </summary>
        public BenefitItemActionsDialogFragment(BenefitItemActionsVModel model)
        {
            ViewModel = model;
        }

        private BenefitItemActionsFragment fragment = null;

        public override void OnAttach(Android.App.Activity activity)
        {
            base.OnAttach(activity);

        }
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View v = base.OnCreateView(inflater, container, savedInstanceState);


            FragmentTransaction ft = ChildFragmentManager.BeginTransaction();
            fragment = BenefitItemActionsFragment.NewInstance((BenefitItemActionsVModel)ViewModel);
            // The child calls this callback to close the page, which dismisses the dialog.
            fragment.RequestClosePage = ClosePage;
            ft.Add(Resource.Id.content, fragment, TAG_CONTENT_FRAGMENT);
            ft.Commit();


            return v;
        }
        public override void OnDestroy()
        {
            base.OnDestroy();


        }
        public override void OnDetach()
        {
            base.OnDetach();
            this.fragment = null;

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

            if (Dialog != null)
            {
                // A transparent window background leaves only the content layout's own drawing
                // visible. This step is skipped if no Dialog exists.
                Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            }
        }
        public override void OnStop()
        {
            base.OnStop();

        }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                // With the callback cleared, the child no longer holds or calls this dialog's
                // ClosePage if it outlives the dialog.
                if (fragment != null)
                {
                    fragment.RequestClosePage = null;
                    fragment = null;
                }
            }
        }


        private void ClosePage()
        {
            Dismiss();
        }
    }
}
