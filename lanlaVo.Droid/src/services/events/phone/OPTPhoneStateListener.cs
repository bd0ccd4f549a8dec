/*
 * Turns Android call-state callbacks into updates on the shared AbstractCallStateEvtHandler. Each
 * callback first makes sure MvvmCross setup has run, then resolves the handler. Idle clears the
 * stored number, Ringing stores the incoming number, and Offhook stores the number when one is
 * given and resets CallHandled. The new state is stored last, so the Offhook case can still read
 * the previous state. Any exception during the callback is caught and ignored.
 */
namespace lanlaVo.Droid.cs.services.events.phone
{
    using System;

    using Android.App;
    using Android.Telephony;

    using MvvmCross.Platform;

    using lanlaVo.cs.services.events.phone;

    internal class OPTPhoneStateListener : PhoneStateListener
    {
        public override void OnCallStateChanged(CallState state, string incomingNumber)
        {
            try
            {
                if (Android.App.Application.Context != null)
                {
                    // Initializing MvvmCross here gives Mvx.Resolve below a container to work
                    // with, even though this callback does not pass through any activity.
                    MvvmCross.Droid.Platform.MvxAndroidSetupSingleton singleton = MvvmCross.Droid.Platform.MvxAndroidSetupSingleton.EnsureSingletonAvailable(Android.App.Application.Context);
                    singleton.EnsureInitialized();
                }

                var evt_handler = Mvx.Resolve<AbstractCallStateEvtHandler>();
                if (evt_handler != null)
                {
                    // check the calling state
                    OPTCallState opt_state = OPTCallState.Idle;

                    switch (state)
                    {
                        case CallState.Idle:
                            {
                                // Idle clears the number, and the state stored below becomes Idle.
                                evt_handler.SetLastCall(string.Empty);
                            }
                            break;
                        case CallState.Offhook:
                            {
                                // check for incomming call
                                bool isincomingCall = true;
                                // Offhook directly after Ringing means an incoming call was
                                // answered. Any other earlier state, such as Idle, makes
                                // isincomingCall false.
                                if (evt_handler.LastState != OPTCallState.Ringing)
                                {
                                    isincomingCall = false;
                                }

                                // When no number is supplied, the number stored while Ringing is
                                // kept.
                                if (incomingNumber != null)
                                {
                                    evt_handler.SetLastCall(incomingNumber);
                                }

                                opt_state = OPTCallState.Offhook;
                                // Each Offhook sets CallHandled back to false.
                                evt_handler.CallHandled = false;
                            }
                            break;
                        case CallState.Ringing:
                            {
                                string str = incomingNumber;
                                // Stored as given, even if it is null or empty.
                                evt_handler.SetLastCall(incomingNumber);
                                opt_state = OPTCallState.Ringing;
                            }
                            break;
                    }

                    // set the calling state
                    evt_handler.SetLastCallState(opt_state);

                }
            }
            catch (System.Exception e)
            {
            }
        }
    }
}
