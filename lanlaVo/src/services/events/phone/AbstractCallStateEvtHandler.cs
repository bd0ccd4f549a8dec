/*
 * Base for phone call-state handlers. It stores the last call number, the last call state and a
 * handled flag. Subclasses record calls through protected setters, and only CallHandled can be set
 * from outside.
 */
namespace lanlaVo.cs.services.events.phone
{
    public abstract class AbstractCallStateEvtHandler
    {
        /// <summary>
        /// Starts empty rather than null, so LastCallNumber can be read before any call has been
        /// recorded.
        /// </summary>
        private string _last_call = string.Empty;

        public string LastCallNumber
        {
            get
            {
				return _last_call;
            }
            protected set
            {
                _last_call = value;
            }
        }

		private OPTCallState _last_state;
        public OPTCallState LastState
        {
            get
            {
                return _last_state;
            }
            protected set
            {
                _last_state = value;
            }
        }

		private bool _call_handled;
        public bool CallHandled
        {
			get
			{
				return _call_handled;
			}
			set
			{
				_call_handled = value;
			}
        }

        public AbstractCallStateEvtHandler()
        {
        }

		public abstract bool IsPhoneIdle();
        public abstract void SetLastCall(string str);
        public abstract void SetLastCallState(OPTCallState state);
    }
}
