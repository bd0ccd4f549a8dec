namespace lanlaVo.Droid.cs.services.events
{
    using Android.App;
    using Android.Util;

    using Firebase.Iid;

    using MvvmCross.Droid.Views;
    using MvvmCross.Platform;
    using MvvmCross.Platform.Droid.Platform;

    using lanlaVo.cs;
    using lanlaVo.cs.services.chat;
    using lanlaVo.cs.services.utils;

    ///<summary>  
    ///  Class : Firebase Id Service. 
    ///</summary>  
    /// <remarks>
    /// Used to broadcast firebase notifications changes
    /// </remarks>
    [Service]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" } )]
    class FirebaseIdService : FirebaseInstanceIdService
    {
        // Log tag used to filter this service's entries.
        const string TAG = "tom_lite_applozic_firebase_service";

        #region Public overriden methods

        /// <summary>
        /// Called if InstanceID token is updated. 
        /// </summary>
        /// <remarks>
        /// This may occur if the security of
        /// the previous token had been compromised. Note that this is called when the InstanceID token
        /// is initially generated so this is where you would retrieve the token.
        /// </remarks>
        public override void OnTokenRefresh()
        {
            // Get updated InstanceID token.
            var refreshedToken = FirebaseInstanceId.Instance.Token;

            // update fir key in settings if logged in already
            if (!string.IsNullOrEmpty(OPTConstants.NKey))
            {
                // A non-empty stored key means a token was already saved, so the new one is
                // written to the configuration of the top activity's view model.
                var conf_man = Mvx.Resolve<IConfigManager>();
                // The current top activity, when there is one and it is one of the app's Mvx views.
                var activity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity as IMvxAndroidView;

                conf_man.SetFcmToken(activity?.ViewModel, refreshedToken, true);
            }

            // The key is stored after the check, so the first token ever received skips the
            // configuration update.
            OPTConstants.NKey = refreshedToken;
            Log.Debug(TAG, "Refreshed token: " + refreshedToken);

            // Chat processing failures are caught so a token refresh never crashes the service.
            try
            {
                var al_con = Mvx.Resolve<AbstractChatService>();
                al_con.ProcessChatPushNotification();
            }
            catch(System.Exception e)
            {
                try
                {
                    Android.Content.Context ctx = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
                    string fcm_token = FirebaseInstanceId.Instance.Token;
                }
                catch (System.Exception e2)
                {
                }
            }
        }
        #endregion
    }
}
