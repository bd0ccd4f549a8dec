namespace lanlaVo.Droid.cs.services.events
{
    using Android.App;
    using Android.Util;

    using Firebase.Messaging;

    using MvvmCross.Platform;

    using lanlaVo.cs;
    using lanlaVo.cs.services.chat;
    using lanlaVo.cs.services.utils;

    ///<summary>  
    ///     Class : Firebase Messaging Service. 
    ///</summary>  
    /// <remarks>
    /// Used for receiving notifications changes
    /// </remarks>
    [Service]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class TomLiteFirebaseMessagingService : FirebaseMessagingService
    {
        #region Public properties

        ///<summary>  
        ///   property : TAG 
        ///</summary>  
        /// <value>
        ///     Used to set log info is taken from which class
        /// </value>  
        const string TAG = "tom_lite_applozic_firebase_msg_service";
        #endregion

        #region Public overridden methods

        /// <summary>
        /// callback when message is recieved.
        /// </summary>
        /// <param name="message">message data</param>
        public override void OnMessageReceived(RemoteMessage message)
        {
            // Every data entry is logged before dispatch.
            System.Console.WriteLine("handle message receive");

            var dict = message.Data;
            if(dict != null)
            {
                // Iterates the raw payload for logging only; nothing below depends on this loop.
                foreach(var e in dict)
                {
                    System.Console.WriteLine("notification: " + e.Key + " - " + e.Value);
                }

                // check for our notification flag
                if (dict.ContainsKey("tom_lite_type"))
                {
                    string flag = dict["tom_lite_type"];
                    // Only messages flagged as app notifications go on; other payloads are only
                    // logged.
                    if(flag.Equals("tom_lite_notification"))
                    {
                        // event
                        string action = dict["tom_lite_action"];

                        // Unknown actions fall through with no effect.
                        switch (action)
                        {
                            case "new_rsvn_tentative":
                                {
                                    // Convert.ToInt32 throws on a non-numeric reservation id; no
                                    // handler here catches that.
                                    int rsvn_id = System.Convert.ToInt32(dict["reservation_id"]);

                                    System.Console.WriteLine("new tentative reservation action with rsvn id " + rsvn_id);
                                }
                                break;
                        }
                    }
                }
            }

            Log.Debug(TAG, "From: " + message.From);

            // Check whether message contains a data payload.
            if (message.Data.Count > 0)
            {
            }
            else
            {
                System.Console.WriteLine("Data", message.Data.ToString());
            }

            
        }

        #endregion

    }
}
