/*
 * Confirmation step of benefit editing that embeds a PwdVerifyFragment for the password check.
 * OnCreateView subscribes the view model's PwdVerifyListener to the password view model's events,
 * then adds the child unless one already exists under its tag. OnDestroy removes that subscription
 * and then drops the view model and data context.
 */
using System;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Platform;
using lanlaVo.cs;
using lanlaVo.cs.app.opt.services;
using lanlaVo.cs.view_models.promotion;
using lanlaVo.Droid.cs.app.opt.core.fragment;
using lanlaVo.Droid.cs.app.opt.layouts.fragments.auth;
using lanlaVo.Droid.cs.app.opt.services;
using static lanlaVo.cs.app.opt.view_models.auth.PwdVerifyFragmentVModel;

namespace lanlaVo.Droid.cs.views_fragments.promotion
{
    public class EditBenefitConfirmFragment : BaseFragment<EditBenefitConfirmVModel>
    {
        private PwdVerifyFragment pwd_verify_fragment = null;
        private static readonly string TAG_PWD_VERIFY_DIALOG = "pwd_verify_dialog";

        protected override int LayoutId => Resource.Layout.fragment_edit_benefit_confirm;

        public EditBenefitConfirmFragment() { }


        /// <summary>
        /// No Arguments bundle is set, so the view model travels only in these properties.
        /// </summary>
        public static EditBenefitConfirmFragment NewInstance(EditBenefitConfirmVModel view_model)
        {
            EditBenefitConfirmFragment fragment = new EditBenefitConfirmFragment
            {
                ViewModel = view_model,
                DataContext = view_model
            };
            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View v = base.OnCreateView(inflater, container, savedInstanceState);

            // The listener is attached before the child is created so no password event is missed;
            // only one subscription is kept across view creations.
            ViewModel.PwdVerifyVModel.EventListener -= ViewModel.PwdVerifyListener;
            ViewModel.PwdVerifyVModel.EventListener += ViewModel.PwdVerifyListener;

            // If the child fragment manager already holds a child under this tag, it is reused, so
            // rebuilding the view does not add a second one.
            pwd_verify_fragment = ChildFragmentManager.FindFragmentByTag(TAG_PWD_VERIFY_DIALOG) as PwdVerifyFragment;
            if (pwd_verify_fragment == null)
            {
                FragmentTransaction ft = ChildFragmentManager.BeginTransaction();
                // The child gets the same PwdVerifyVModel whose events were just subscribed.
                pwd_verify_fragment = PwdVerifyFragment.NewInstacne(ViewModel.PwdVerifyVModel);
                ft.Add(Resource.Id.layout_id, pwd_verify_fragment, TAG_PWD_VERIFY_DIALOG);
                ft.Commit();
            }

            return v;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            // The unsubscribe must run before ViewModel is set to null, because it reads
            // ViewModel. The null checks cover a model or child model that is already gone, and
            // any exception is ignored.
            try
            {
                if (ViewModel != null && ViewModel.PwdVerifyVModel != null)
                {
                    ViewModel.PwdVerifyVModel.EventListener -= ViewModel.PwdVerifyListener;
                }
            }
            catch (Exception e)
            {

            }

            ViewModel = null;
            DataContext = null;
        }
    }
}
