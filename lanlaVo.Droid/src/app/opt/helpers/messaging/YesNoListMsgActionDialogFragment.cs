/*
 * Yes/no dialog variant with its own layout, shown from code on the current top activity. Show
 * first stores the list view model and the callback. It then presents the dialog under the shared
 * yes/no dialog tag through that activity's support fragment manager. The top activity must
 * therefore be a support FragmentActivity.
 */
using System;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

using lanlaVo.cs.app.opt.view.messaging;
using lanlaVo.cs.app.opt.view_models.messaging;

namespace lanlaVo.Droid.cs.app.opt.helpers.messaging
{
    public class YesNoListMsgActionDialogFragment : YesNoActionDialogFragment, IFactoryYesNoListMsgItemViewModel
    {        
        protected override int LayoutId => Resource.Layout.AndroidYesNoListMsgActionDialogFragment;
        
        public void Show(YesNoListMsgDialogVModel view_model, System.Action<string, YesNoDialogVModel, YesNoChoice> callback_handler)
        {
            ViewModel = view_model;
            CallBackHandler = callback_handler;

            var top_activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            Show((top_activity.Activity as Android.Support.V4.App.FragmentActivity).SupportFragmentManager, YesNoActionDialogFragment.TAG_DIALOG);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);


            return view;
        }

    }
}
