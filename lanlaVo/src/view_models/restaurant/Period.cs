/*
 * Describes a named service period with start and end offsets compared against the time of day, a
 * display text for each end, and a cover limit. WithinPeriod tests a timestamp against the range,
 * including periods that run past midnight. ToJsonObject writes the period out with 24-hour time
 * strings.
 */
using MvvmCross.Core.ViewModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.opt.helpers.json;

namespace lanlaVo.cs.view_models.restaurant
{
    public class Period
    {
        int _id { get; set; } = 0;
        public int Id { get { return _id; } set { _id = value; } }

        string _name { get; set; } = string.Empty;

        public string Name { get { return _name; } set { _name = value; } }

        string _time_from_desc { get; set; } = string.Empty;

        public string TimeFromDesc { get { return _time_from_desc; } set { _time_from_desc = value; } }

        int _time_from_ts { get; set; } = 0;

        public int TimeFromTs { get { return _time_from_ts; } set { _time_from_ts = value; } }

        string _time_to_desc { get; set; } = string.Empty;

        public string TimeToDesc { get { return _time_to_desc; } set { _time_to_desc = value; } }

        int _time_to_ts { get; set; } = 0;

        public int TimeToTs { get { return _time_to_ts; } set { _time_to_ts = value; } }

        int _total_cover { get; set; } = 100;

        public int TotalCover { get { return _total_cover; } set { _total_cover = value; } }
        
        /// <summary>
        /// Checks if the given timestamp with the time period. 
        /// </summary>
        /// <returns><c>true</c>, if it's withi the period, <c>false</c> otherwise.</returns>
        /// <param name="timestamp">Timestamp.</param>
        public bool WithinPeriod(long timestamp)
        {
            bool within_period = false;
            // Only the time of day counts: the timestamp is reduced to its remainder after
            // dividing by DAY_SECONDS, so the date is ignored.
            int timestamp_secs = (int)(timestamp % DateTimeHelper.DAY_SECONDS);

            if (TimeFromTs <= timestamp_secs && TimeToTs >= timestamp_secs)
            {
                within_period = true;
            }
            else if (TimeToTs >= DateTimeHelper.DAY_SECONDS)
            {
                // A period whose end lies at or beyond DAY_SECONDS wraps past midnight, and its
                // tail runs from 0 to the end's remainder. With TimeFromTs 68400 and TimeToTs
                // DAY_SECONDS + 3600, a time of day of 1800 fails the first test but lies in
                // 0..3600, so it counts.
                int start_period_seconds = 0;
                int end_period_seconds = TimeToTs % DateTimeHelper.DAY_SECONDS;

                if (start_period_seconds <= timestamp_secs && timestamp_secs <= end_period_seconds)
                {
                    within_period = true;
                }
            }
            return within_period;
        }//WithinPeriod

        public JObject ToJsonObject()
        {
            JObject json_object = new JObject();

            json_object["id"] = Id;
            json_object["name"] = Name;
            // Both ends are formatted by treating the stored seconds as Unix timestamps converted
            // to local time.
            json_object["start_time"] = DateTimeHelper.ToString(DateTimeHelper.UnixTimeStampToLocalDateTime(TimeFromTs), DateTimeHelper.DEFAULT_TIME_24_FORMAT);
            json_object["end_time"] = DateTimeHelper.ToString(DateTimeHelper.UnixTimeStampToLocalDateTime(TimeToTs), DateTimeHelper.DEFAULT_TIME_24_FORMAT);
            json_object["max_cover"] = TotalCover;

            return json_object;
        }//ToJsonObject
    }//Period
}
