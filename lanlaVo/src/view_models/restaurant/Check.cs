/*
 * Holds one check-in record for a restaurant table and builds it from a server JSON object.
 * makeModel reads each field through JsonHelper with a default or a fallback key. It turns Unix
 * timestamps into local DateTimeOffset values, casts integer codes to the CheckStatus and
 * CheckSource enums, and parses a nested guest when one is present. Table.makeModel calls it for a
 * table's check_info, so a Check normally arrives attached to a Table.
 */
using MvvmCross.Core.ViewModels;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.opt.helpers.json;
using lanlaVo.cs.enums.restaurant;
using lanlaVo.cs.view_models.person;
using System;
using System.Linq;


namespace lanlaVo.cs.view_models.restaurant
{
    public class Check
    {
        public int Id { get; set; }

        public int RestaurantId { get; set; }

        public DateTimeOffset CheckinTime { get; set; } 

        public string MemberNum { get; set; } = string.Empty;

        /// <summary>
        /// makeModel leaves this at default(DateTimeOffset) when the JSON gives no positive
        /// expected checkout timestamp, so a missing value cannot be told apart by null.
        /// </summary>
        public DateTimeOffset ExpectedCheckoutTime { get; set; }

        public bool IsOptimal { get; set; } = true;

        /// <summary>
        /// Null means the guests have not checked out, because makeModel sets this only for a
        /// positive checkout timestamp.
        /// </summary>
        public DateTimeOffset? CheckoutTime { get; set; }

        public int GuestCount { get; set; } 

        public int ChildCount { get; set; } 

        public int OtherPersonsCount { get; set; } 

        public string TableFlag { get; set; } = string.Empty;

        public int NotesCount { get; set; }

        public CheckStatus Status { get; set; }

        public CheckSource Source { get; set; }

        public string Description { get; set; } = string.Empty;

        public string PartyName { get; set; } = string.Empty;

        public Person Guest { get; set; }

        /// <summary>
        /// makeModel passes null as the default, so a missing total_spent stays null rather than
        /// becoming zero.
        /// </summary>
        public double? TotalSpent { get; set; }


        /// <summary>
        /// Created from JObject
        /// </summary>
        /// <param name="json"></param>
        public static Check makeModel(JObject json)
        {
            Check new_model = new Check();

            int id = JsonHelper.getInt(json, "id");
            int restaurant_id = JsonHelper.getInt(json, "restaurant_id");
            // The check-in time is read from checkin_time, then from checkin_timestamp, then
            // defaults to 0. Unlike the checkout times, even 0 is converted, so CheckinTime is
            // always assigned.
            long checkin_ts = JsonHelper.getLong(json, "checkin_time", JsonHelper.getLong(json, "checkin_timestamp", (long)0));
            string memberNumber = JsonHelper.getString(json, "c_member_num", string.Empty);
            long expectedCheckoutTs = JsonHelper.getLong(json, "expected_checkout_time");
            bool is_optimal = JsonHelper.getBoolean(json, "c_is_optimal_duration", true);
            JsonHelper.getLong(json, "c_expected_duration");
            long checkout_ts = JsonHelper.getLong(json, "checkout_time", JsonHelper.getLong(json, "checkout_timestamp", (long)0));
            int guest_count = JsonHelper.getInt(json, "guest_count");
            int child_count = JsonHelper.getInt(json, "child_count");
            int other_persons_count = JsonHelper.getInt(json, "other_persons_count");
            string table_flags = JsonHelper.getString(json, "table_flag", string.Empty);
            int notes_count = JsonHelper.getInt(json, "notes_count");
            int status = JsonHelper.getInt(json, "status");
            int source = JsonHelper.getInt(json, "source");
            string description = JsonHelper.getString(json, "table_desc", string.Empty);
            string partyname = JsonHelper.getString(json, "party_name", string.Empty);
            double? spent = JsonHelper.getDouble(json, "total_spent", null);

            new_model.Id = id;

            new_model.RestaurantId = restaurant_id;

            new_model.CheckinTime = DateTimeHelper.UnixTimeStampToLocalDateTime(checkin_ts);

            new_model.MemberNum = memberNumber;

            // A zero or negative timestamp counts as missing, and the property keeps its default.
            if (expectedCheckoutTs > 0)
            {
                new_model.ExpectedCheckoutTime = DateTimeHelper.UnixTimeStampToLocalDateTime(expectedCheckoutTs);
            }

            new_model.IsOptimal = is_optimal;

            if (checkout_ts > 0)
            {
                new_model.CheckoutTime = DateTimeHelper.UnixTimeStampToLocalDateTime(checkout_ts);
            }

            new_model.GuestCount = guest_count;

            new_model.ChildCount = child_count;

            new_model.OtherPersonsCount = other_persons_count;

            new_model.TableFlag = table_flags;
       
            new_model.NotesCount = notes_count;

            // These are plain casts: an integer with no matching enum member is stored as that
            // number, not rejected.
            new_model.Status = (CheckStatus)status;

            new_model.Source = (CheckSource)source;

            new_model.Description = description;

            new_model.PartyName = partyname;

            new_model.TotalSpent = spent;

            // guest_info is parsed only when the key exists; otherwise Guest stays null.
            if (json["guest_info"] != null)
            {
                Person guest = Person.makeModel(json["guest_info"] as JObject);

                new_model.Guest = guest;
            }

            return new_model;
        }//makeModel
    }//Check
}
