/*
 * Android side of the call-state handler. IsPhoneIdle asks the system TelephonyManager whether no
 * call is active. The setters store the last number and state in base-class properties, which
 * OPTPhoneStateListener reads and writes.
 */
namespace lanlaVo.Droid.cs.services.events.phone
{
    using Android.App;
    using Android.Content;
    using Android.Telephony;

    using lanlaVo.cs.services.events.phone;

    public class AndroidCallStateEvtHandler : AbstractCallStateEvtHandler
    {
        public AndroidCallStateEvtHandler()
        {
        }

        public override bool IsPhoneIdle()
        {
            TelephonyManager manager = (TelephonyManager)Android.App.Application.Context.GetSystemService(Context.TelephonyService);
            // True only for Idle; Ringing and Offhook both count as not idle.
            return manager.CallState == CallState.Idle;
        }

        public override void SetLastCall(string str)
        {
            this.LastCallNumber = str;
        }

        public override void SetLastCallState(OPTCallState state)
        {
            this.LastState = state;
        }
    }
}
