/*
 * Android implementation of AbstractChatService. Each override calls the base method first and
 * then works with the activity that MvvmCross tracks as being on top. LaunchChatList either
 * refreshes a ChatFrontPageActivity that is already showing or starts a new one. Logout builds a
 * logout listener. Its success and failure handlers both hand the result to the registered
 * AbUserLogoutResponseListener and then run the caller's completion action.
 * ProcessChatPushNotification reads the Firebase instance token, and GetApplozicDeviceKey returns
 * null.
 */
namespace lanlaVo.Droid.cs.services.chat
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;

    using Android.App;
    using Android.Content;
    using Android.Content.PM;
    using Android.Graphics;

    using MvvmCross.Core.Navigation;
    using MvvmCross.Core.Views;
    using MvvmCross.Core.ViewModels;
    using MvvmCross.Platform;
    using MvvmCross.Platform.Droid;
    using MvvmCross.Platform.Droid.Platform;

    using lanlaVo.cs;
    using lanlaVo.cs.services.chat;
    using lanlaVo.cs.services.chat.auth;
    using lanlaVo.cs.services.reservation;
    using lanlaVo.cs.services.utils;
    using lanlaVo.Droid.cs.services.chat.listener;
    using lanlaVo.Droid.cs.views.chat;

    using Firebase.Iid;

    using MvvmCross.Droid.Platform;

    public class AndroidChatService : AbstractChatService
    {
        /// <summary>
        /// Returns the activity that the resolved MvvmCross top-activity tracker reports as
        /// currently in front.
        /// </summary>
        private Activity GetTopActivity()
        {
            return ((IMvxAndroidCurrentTopActivity)Mvx.Resolve<IMvxAndroidCurrentTopActivity>()).Activity;
        }

        public override void LaunchChatList(MvvmCross.Core.ViewModels.MvxViewModel vm, object sender)
        {
            base.LaunchChatList(vm, sender);

            var activity = GetTopActivity();
            // Because the top activity is used as a fallback, a call with no sender while
            // ChatFrontPageActivity is on top refreshes that page instead of opening a second one.
            sender = sender ?? activity;     // set default if there is none

            // call from chat view
            if (sender is ChatFrontPageActivity)
            {
                var view = (ChatFrontPageActivity)sender;
                // go and refresh the data
                view.ShowConversationScreenForSelectedRestaurant();
            }
            // completely new page
            else
            {
                // Any other sender leads to a new ChatFrontPageActivity, started from the top
                // activity rather than from the sender.
                Intent intent = new Intent(activity, typeof(ChatFrontPageActivity));

                activity.StartActivity(intent);
            }
        }

        public override void LaunchNormalChatWithUser(string user_id, MvxBundle configs)
        {
            base.LaunchNormalChatWithUser(user_id, configs);
            var activity = GetTopActivity();
        }

        public override void Logout(System.Action CompletionHandler)
        {
            base.Logout(CompletionHandler);

            Activity act = GetTopActivity();
            Java.Lang.Void[] voids = null;

            AndroidUserLogoutListener listener = new AndroidUserLogoutListener();

            listener.OnLogoutSucessHandler += (object sender) => {
                // The result goes to the registered AbUserLogoutResponseListener, not to the local
                // listener. The cast throws if a different listener type is registered.
                AndroidUserLogoutListener result = (AndroidUserLogoutListener)Mvx.Resolve<AbUserLogoutResponseListener>();
                result.OnSuccess(act);
                // The completion action runs after the result is reported, on both success and
                // failure. A null action is allowed.
                CompletionHandler?.Invoke();
            };

            listener.OnLogoutFailedHandler += (Exception e) => {
                AndroidUserLogoutListener result = (AndroidUserLogoutListener)Mvx.Resolve<AbUserLogoutResponseListener>();
                // Failure is reported with a null Java exception, and the .NET exception e is not
                // passed on.
                result.OnFailure(null);
                CompletionHandler?.Invoke();
            };

            Task.Run(() => {
            });

        }

        public override void ProcessChatPushNotification()
        {
            base.ProcessChatPushNotification();

            Android.Content.Context ctx = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

            // get fcm token
            string fcm = FirebaseInstanceId.Instance.Token;
        }

        /// <summary>
        /// Returns null whatever the top activity is.
        /// </summary>
        public override string GetApplozicDeviceKey()
        {
            Android.Content.Context ctx = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

            return null;
        }
            
    }
}
