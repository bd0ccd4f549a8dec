/*
 * Android subclass of AbstractChatRegisterService. Its Register override hands the given user to
 * the base registration.
 */
namespace lanlaVo.Droid.cs.services.chat.auth
{
    using Android.Content;

    using MvvmCross.Platform.Droid.Platform;

    using lanlaVo.cs.services.chat.auth;
    using lanlaVo.cs.services.chat.user;

    using MvvmCross.Platform;

    using lanlaVo.cs.services.chat;
    using lanlaVo.Droid.cs.services.chat.listener;


    /// <summary>
    /// Android override of ChatRegisterService.
    /// </summary>
    public class ChatRegisterService : AbstractChatRegisterService
    {
        /// <summary>
        /// All of the registration work on the user happens in base.Register.
        /// </summary>
        public override void Register(AbstractOPTALUser user)
        {
            base.Register(user);

            Java.Lang.Void[] voids = null;
        }
    }
}
