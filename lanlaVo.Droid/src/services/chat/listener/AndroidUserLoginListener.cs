/*
 * Pairs a registration response listener with a Java-side LoginListener. The LoginListener is
 * created on the first read of Handler and reused after that. It holds only a weak reference back,
 * so it does not keep its owner alive.
 */
namespace lanlaVo.Droid.cs.services.chat.listener
{
    using System;

    using Android.Content;


    using lanlaVo.cs.services.chat.auth;

    /// <summary>
    /// Helper class is used to handle the callback when registering user
    /// with the Applozic service
    /// android
    /// </summary>
    public class AndroidUserLoginListener : AbRegistrationResponseListener
    {
        private LoginListener _handler = null;

        public LoginListener Handler
        {
            get
            {
                if (_handler == null)
                {
                    // Created once per owner and reused on every later read.
                    _handler = new LoginListener(this);
                }

                return _handler;
            }
        }
    }

    public class LoginListener : Java.Lang.Object
    {
        /// <summary>
        /// Set to null when Dispose runs with disposing true, so code that runs after disposal must
        /// check it.
        /// </summary>
        public WeakReference<AndroidUserLoginListener> Ref;

        public LoginListener(AndroidUserLoginListener reference)
        {
            this.Ref = new WeakReference<AndroidUserLoginListener>(reference);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                Ref = null;
            }
        }
    }
}
