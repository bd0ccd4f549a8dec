/*
 * Publishes the outcome of a chat registration through a success event and a failure event.
 * Subclasses report results by calling the protected Trigger methods. If nobody has subscribed,
 * the null-conditional invoke makes the call do nothing.
 */
using lanlaVo.cs.services.chat.msg;
using System;

namespace lanlaVo.cs.services.chat.auth
{
	public class AbRegistrationResponseListener
	{
        public delegate void OnRegistrationSucess(MsgRegistrationResponse response, object obj);
        public event OnRegistrationSucess OnRegistrationSucessHandler;

        public delegate void OnRegistrationFailed(MsgRegistrationResponse response, Exception e);
        public event OnRegistrationFailed OnRegistrationFailedHandler;

        protected void TriggerSuccess(MsgRegistrationResponse response, object obj)
        {
            OnRegistrationSucessHandler?.Invoke(response, obj);
        }

        protected void TriggerFailure(MsgRegistrationResponse response, Exception e)
        {
            // The response is passed along with the exception, so subscribers may receive a
            // partial reply.
            OnRegistrationFailedHandler?.Invoke(response, e);
        }
    }
}
