/*
 * Base for a platform notification service. It handles topic subscription and turns the key-value
 * data of a notification into navigation. ProcessTopic adds a fixed prefix to topic names.
 * SubscribeTopic compares the requested topic with the one stored in the database config.
 * HandleNotificationResult opens the reservation screen for a tentative new reservation.
 * Subclasses supply UnsubscribeTopic and ProcessData.
 */
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using lanlaVo.cs.app.opt.helpers.utils;
using lanlaVo.cs.view_models.reservation;
using lanlaVo.cs.db;
using lanlaVo.cs.db.tables;

namespace lanlaVo.cs.app.opt.services
{
    public abstract class INotificationService
    {
        #region properties
        private static readonly string TOPIC_PREFIX = "welvevio-";
        #endregion

        #region private methods
        protected string ProcessTopic(string topic_name) {
            // For example, "abc" becomes "welvevio-abc".
            return TOPIC_PREFIX + topic_name;
        }
        #endregion

        #region public 

        public virtual void SubscribeTopic(string topic_name) { 
            // - check if already subscribe
            DbFConfig cur_subscribe_topic = DbHelper.GetConfig("_notification_subscribe_topic");
            // Unsubscribes only when a topic is stored and differs from the requested one; with no
            // stored config, or the same topic, this base method does nothing.
            if(cur_subscribe_topic != null && cur_subscribe_topic.Value != topic_name) {
                // - unsubscribe if set to different topic name
                UnsubscribeTopic(cur_subscribe_topic.Value);
            }
        }
        
        public abstract void UnsubscribeTopic(string topic_name);

        public abstract Dictionary<string,string> ProcessData(object data);

        public bool HandleNotificationResult(Dictionary<string,string> data) {
            // - handle new reservations notificatons
            bool has_new_reservation = false;
            string tom_action = string.Empty;
            // If no tom_action key is present, tom_action stays empty and no navigation happens;
            // the key match is exact and case sensitive.
            foreach (KeyValuePair<string, string> kv in data)
            {
                string key = kv.Key;
                string val = kv.Value;

                if (key.Equals("tom_action"))
                {
                    tom_action = val;
                }
            }

            if (tom_action.Equals("new_rsvn_tentative"))
            {
                string reservation_id = "0";
                // A missing reservation_id sends "0" as init_rsvn, and the value reaches
                // MakeReservationVModel through the bundle.
                if (data.ContainsKey("reservation_id"))
                {
                    reservation_id = data["reservation_id"];
                }

                Dictionary<string, string> viewModelDetails = new Dictionary<string, string>();
                var bundle = new MvxBundle(viewModelDetails);
                bundle.Data["init_rsvn"] = System.Convert.ToString(reservation_id);
                NavigationHelper.ShowViewModel(typeof(MakeReservationVModel), bundle, null);
                has_new_reservation = true;
            }

            return has_new_reservation;
        }
        #endregion
    }
}
