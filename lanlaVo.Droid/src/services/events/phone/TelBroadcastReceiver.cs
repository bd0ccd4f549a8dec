/*
 * Receives phone-state broadcasts. On the first broadcast in the process it registers one
 * OPTPhoneStateListener for call-state changes with the TelephonyManager.
 */
namespace lanlaVo.Droid.cs.services.events.phone
{
    using Android.App;
    using Android.Content;
    using Android.Telephony;

    [BroadcastReceiver(Enabled = true)]
    [IntentFilter(new[] { "android.intent.action.PHONE_STATE" })]
    public class TelBroadcastReceiver : BroadcastReceiver
    {
        public TelBroadcastReceiver() { }

        // Static, so it outlives each receiver instance, and later broadcasts skip a second
        // registration.
        static OPTPhoneStateListener listener = null;

        public override void OnReceive(Context context, Intent intent)
        {
            if (listener == null)
            {
                TelephonyManager manager = (TelephonyManager)Android.App.Application.Context.GetSystemService(Context.TelephonyService);

                listener = new OPTPhoneStateListener();
                manager.Listen(listener, PhoneStateListenerFlags.CallState);
            }
        }
    }
}
