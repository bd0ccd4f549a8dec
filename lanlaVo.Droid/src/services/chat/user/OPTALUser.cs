namespace lanlaVo.Droid.cs.services.chat.user
{
    using Android.Content;

    using Java.Lang;

    using lanlaVo.cs.services.chat.user;

    /// <summary>
    ///     Defines a user which can be passed to the Applozic Framework
    ///     https://docs.applozic.com/docs/android-kotlin-quick-backend-setup#section-setup-android-app-settings
    /// </summary>
    public class OPTALUser
    {
        /// <summary>
        /// User object meant for the chat framework; it carries no fields yet.
        /// </summary>
        public OPTALUser()
        {
          

        }

    }
}
