/*
 * Turns an Android Bundle of notification extras into a string dictionary and manages Firebase
 * Cloud Messaging topic subscriptions, recording the last subscribed topic in the local config
 * table.
 */
using System.Collections.Generic;
using Android.OS;
using lanlaVo.cs.app.opt.services;
using lanlaVo.cs.db;
using lanlaVo.cs.db.tables;
using Firebase.Messaging;

namespace lanlaVo.Droid.cs.app.opt.services
{
    /// <summary>
    /// Notification service based on Firebase Cloud Messaging topics.
    /// </summary>
    class AndroidNotificationService : INotificationService
    {
        public override Dictionary<string, string> ProcessData(object data)
        {
            var result = new Dictionary<string, string>();

            // Anything other than a Bundle yields an empty dictionary.
            if (data is Android.OS.Bundle)
            {
                foreach (string key in ((Bundle) data).KeySet())
                {
                    // Bundle.GetString returns the default for null values and for values that are
                    // not strings, so those keys map to an empty string.
                    string val = ((Bundle) data).GetString(key, string.Empty);

                    if (val != null)
                    {
                        result[key] = val;
                    }
                }
            }

            return result;
        }

        public override void SubscribeTopic(string topic_name)
        {
            // The processed name is both stored and subscribed, so the config holds exactly what
            // Firebase received.
            topic_name = ProcessTopic(topic_name);

            string previous_subscribe_topic = string.Empty;
            previous_subscribe_topic = DbHelper.GetConfigValue("_notification_subscribe_topic");

            if (previous_subscribe_topic == null) previous_subscribe_topic = string.Empty;

            // Whatever the nofitiaction hub used
            base.SubscribeTopic(topic_name);

            DbHelper.Replace(new DbFConfig("_notification_subscribe_topic", topic_name));
            FirebaseMessaging.Instance.SubscribeToTopic(topic_name);
        }

        public override void UnsubscribeTopic(string topic_name)
        {
            FirebaseMessaging.Instance.UnsubscribeFromTopic(topic_name);
        }
    }
}
