/*
 * Keeps the Android Context passed to its constructor and offers a SendRegistrationToServer entry
 * point that takes a token string.
 */
namespace lanlaVo.Droid.cs.services.chat
{
    using Android.Content;

    using lanlaVo.cs.services.chat;

    public class ALChatManager
    {
        private Context context;

        public ALChatManager(Context context)
        {
            this.context = context;
        }

        public void SendRegistrationToServer(string token)
        {
            
        }
    }
}
