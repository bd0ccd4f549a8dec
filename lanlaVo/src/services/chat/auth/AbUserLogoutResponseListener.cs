/*
 * Reports chat logout results through a success event and a failure event. The Trigger methods are
 * virtual, so subclasses can override them; with no subscribers they do nothing.
 */
using System;

namespace lanlaVo.cs.services.chat.auth
{
	public class AbUserLogoutResponseListener
	{
		public delegate void OnLogoutSucess(object obj);
		public event OnLogoutSucess OnLogoutSucessHandler;

        public delegate void OnLogoutFailed(Exception e);
        public event OnLogoutFailed OnLogoutFailedHandler;

        protected virtual void TriggerSuccess(object obj)
        {
            OnLogoutSucessHandler?.Invoke(obj);
        }

        protected virtual void TriggerFailure(Exception e)
        {
            OnLogoutFailedHandler?.Invoke(e);
        }
    }
}
