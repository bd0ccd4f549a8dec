/*
 * Base for chat registration services. Register only records the user, and subclasses extend it.
 * The Listener property resolves the registration listener from the Mvx container on first access
 * and caches it for later calls.
 */
using lanlaVo.cs.services.chat.user;
using MvvmCross.Platform;

namespace lanlaVo.cs.services.chat.auth
{
	public abstract class AbstractChatRegisterService
	{
        private AbstractOPTALUser _user;
        protected AbstractOPTALUser User { get { return _user; } set { _user = value; } }

        private AbRegistrationResponseListener _listener;

        public AbstractChatRegisterService()
		{

		}

        public virtual void Register(AbstractOPTALUser user)
        {
            // Overrides should call this base method so that User is set before they use it.
            User = user;
        }

        public AbRegistrationResponseListener Listener
        {
            get
            {
                // Resolution happens once per service instance; later reads return the cached
                // listener.
                if (_listener == null)
                {
                    _listener = Mvx.Resolve<AbRegistrationResponseListener>();
                }
                return _listener;
            }
        }
	}
}
