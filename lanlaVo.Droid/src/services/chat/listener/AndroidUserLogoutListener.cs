/*
 * Links a logout response listener to a Java-side LogoutListener, which Handler creates once and
 * then reuses. LogoutListener's OnSuccess and OnFailure forward through a weak reference to the
 * owner's OnSuccess and OnFailure. Those in turn call the base class's TriggerSuccess and
 * TriggerFailure. If the owner has already been collected, the call is dropped.
 */
namespace lanlaVo.Droid.cs.services.chat.listener
{
    using System;

    using Android.Content;

    using lanlaVo.cs.services.chat;
    using lanlaVo.cs.services.chat.auth;

    public class AndroidUserLogoutListener : AbUserLogoutResponseListener
    {

        private LogoutListener _handler = null;

        public LogoutListener Handler
        {
            get
            {
                if (_handler == null)
                {
                    // One LogoutListener per owner, created on the first read of Handler.
                    _handler = new LogoutListener(this);
                }

                return _handler;
            }
        }

        public void OnSuccess(Context context)
        {
            this.TriggerSuccess(context);
        }

        public void OnFailure(Java.Lang.Exception e)
        {
            this.TriggerFailure(e);
        }
    }

    public class LogoutListener : Java.Lang.Object
    {
        public WeakReference<AndroidUserLogoutListener> Ref;

        public LogoutListener(AndroidUserLogoutListener reference)
        {
            this.Ref = new WeakReference<AndroidUserLogoutListener>(reference);
        }

        public void OnFailure(Java.Lang.Exception p1)
        {
            AndroidUserLogoutListener tmp = null;

            // If the owner has been garbage collected, tmp stays null and the failure is silently
            // dropped.
            Ref.TryGetTarget(out tmp);

            tmp?.OnFailure(p1);
        }

        public void OnSuccess(Context p1)
        {
            AndroidUserLogoutListener tmp = null;

            // The same weak lookup as in OnFailure: a collected owner means the success is not
            // delivered.
            Ref.TryGetTarget(out tmp);

            tmp?.OnSuccess(p1);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                // Clearing Ref on disposal releases the weak handle to the owner.
                Ref = null;
            }
        }
    }
}
