/*
 * Fragment that shows the actions for one benefit and opens the approval screen. NewInstance sets
 * the view model. OnCreateView inflates a bound layout and points the model's ApproveAction at
 * DoApproval, and OnDestroy clears it again. A host such as BenefitItemActionsDialogFragment sets
 * RequestClosePage so it can close before the approval activity opens.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Shared.Attributes;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Platform;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using lanlaVo.cs;
using lanlaVo.cs.view_models.promotion;
using lanlaVo.Droid.cs.views.promotion;

namespace lanlaVo.Droid.cs.views_fragments.promotion
{
    public class BenefitItemActionsFragment : MvxFragment<BenefitItemActionsVModel>
    {
        private View mView = null;
        public System.Action RequestClosePage = null;

        public BenefitItemActionsFragment() { }


        public static BenefitItemActionsFragment NewInstance(BenefitItemActionsVModel view_model)
        {
            BenefitItemActionsFragment fragment = new BenefitItemActionsFragment();
            {
                Bundle args = new Bundle();
                fragment.Arguments = args;

                fragment.ViewModel = view_model;
                fragment.DataContext = view_model;
            }
            return fragment;
        }


        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View v = base.OnCreateView(inflater, container, savedInstanceState);
            // The view returned is this bound inflation, not the base view v. attachToRoot is
            // false, so the fragment manager adds it to the container.
            mView = this.BindingInflate(Resource.Layout.update_message, container, false);

            ViewModel.ApproveAction = DoApproval;
            return mView;
        }

        private static readonly string INTENT_ID_APPROVAL = "approval_action";
        private void DoApproval(Benefit benefit)
        {
            Intent intent = new Intent(Context, typeof(BenefitApprovalActivity));
            Bundle bundle = new Bundle();
            // The benefit reaches BenefitApprovalActivity as a JSON string under ARG_INI_DATA.
            JObject obj = benefit.ToJsonObject();
            intent.PutExtra(BenefitApprovalActivity.ARG_INI_DATA, obj.ToString());

            // The host is asked to close before the activity starts; the intent is already built
            // with Context by then. If no callback is set, this step is skipped.
            RequestClosePage?.Invoke();

            StartActivity(intent);
        }

        public override void OnStart()
        {
            base.OnStart();
        }



        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();


            ViewModel.ApproveAction = null;
        }
    }
}
