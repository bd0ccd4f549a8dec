using Android.App;
using Android.Content.PM;
using MvvmCross.Platform;
using lanlaVo.cs.services.chat;
using lanlaVo.cs.services.restaurant;
using lanlaVo.cs.view_models.chat;
using lanlaVo.Droid.cs.app.opt.core;

namespace lanlaVo.Droid.cs.views.chat
{
    /// <summary>
    /// The chat page of the selected restaurant; the conversation itself belongs to the chat
    /// service, which fills the fragment container.
    /// </summary>
    [Activity(Label = "menu_item_chat", ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTop)]
    public class ChatFrontPageActivity : OPTBaseLayoutActivity<ChatFrontPageVModel>
    {
        protected override int LayoutId => Resource.Layout.activity_rsvn;

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            ShowConversationScreenForSelectedRestaurant();
        }

        public void ShowConversationScreenForSelectedRestaurant()
        {
            var chat = Mvx.Resolve<AbstractChatService>();
            chat.LaunchNormalChatWithUser(chat.GetUserIdOnRestaurant(Mvx.Resolve<GlobalSelectedRestaurant>()), null);
        }
    }
}
