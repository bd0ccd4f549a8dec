/*
 * Fragment that shows the fragment_toast layout for a ToastFrameVModel. It is created through
 * NewInstance, which points both ViewModel and DataContext at the same model, so bindings and code
 * see one object.
 */
using Android.OS;
using lanlaVo.cs;
using lanlaVo.cs.app.opt.view_models.messaging;
using lanlaVo.Droid.cs.app.opt.core.fragment;

namespace lanlaVo.Droid.cs.views_fragments.messages
{
    public class AndroidToastFrameFragment : BaseFragment
    {
        protected override int LayoutId => Resource.Layout.fragment_toast;

        public ToastFrameVModel ViewModel { get; set; }

        public static AndroidToastFrameFragment NewInstance(ToastFrameVModel view_model)
        {
            AndroidToastFrameFragment fragment = new AndroidToastFrameFragment
            {
                ViewModel = view_model,
                DataContext = view_model
            };
            {
                // Arguments gets an empty bundle, and the view model is carried only by the
                // properties set above.
                Bundle args = new Bundle();
                fragment.Arguments = args;

            }
            return fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }
}
