// Stands in for Android.Telephony (Mono.Android): the phone's call state, changed by the host, heard by the app's listeners.
using System.Collections.Generic;
using System.Linq;

namespace Android.Telephony
{
	public enum CallState { Idle = 0, Ringing = 1, Offhook = 2 }
	public enum PhoneStateListenerFlags { None = 0, CallState = 32 }

	public class PhoneStateListener : Java.Lang.Object
	{
		public virtual void OnCallStateChanged(CallState state, string incomingNumber) { }
	}

	public class TelephonyManager : Java.Lang.Object
	{
		internal static readonly TelephonyManager Instance = new TelephonyManager();
		readonly List<PhoneStateListener> listeners = new List<PhoneStateListener>();
		string number = "";

		public CallState CallState { get; private set; }

		/// <summary>A listener added for call states hears the current state at once, then every change.</summary>
		public void Listen(PhoneStateListener listener, PhoneStateListenerFlags events)
		{
			listeners.Remove(listener);
			if (events != PhoneStateListenerFlags.CallState) return;
			listeners.Add(listener);
			listener.OnCallStateChanged(CallState, number);
		}

		/// <summary>The state changes, the broadcast goes out, then the listeners that were already there hear it.</summary>
		internal void Change(CallState state, string incomingNumber, System.Action broadcast)
		{
			CallState = state;
			number = incomingNumber ?? "";
			var before = listeners.ToList();
			broadcast();
			foreach (var l in before) l.OnCallStateChanged(state, number);
		}
	}
}
