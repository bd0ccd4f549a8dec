/*
 * Holds one promotion benefit and converts it to and from the server's JSON form. MakeModel reads
 * each key with a default of 0 or empty. It turns Unix-second stamps into local DateTimeOffset
 * values through DateTimeHelper, and it builds the work dates by splitting a dash-separated
 * year-month-day string into midnight values at OPTDateTime.LocalTimeSpan. A zero end_date and an
 * empty end_work_date mean there is no end, and they become null. ToJsonObject writes the same
 * keys back, using 0 and null for a missing end, and the guest count goes out as max_cover.
 */
using System;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.datetime;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.opt.helpers.json;
using lanlaVo.cs.app.opt.utils;


namespace lanlaVo.cs.view_models.promotion
{
    public class Benefit
    {
        int _id;
        int _corporate_id;
        int _guests_available;
        int _current_status;
        DateTimeOffset _begin_date;
        DateTimeOffset _begin_work_date;
        DateTimeOffset? _end_date;
        DateTimeOffset? _end_work_date;
        DateTimeOffset _start_time;
        DateTimeOffset _end_time;
        float _value;
        int _status;

        public int Id { get { return this._id; } set { this._id = value; } }
        public int CorporateId { get { return this._corporate_id; } set { this._corporate_id = value; } }
        /// <summary>
        /// Carries the JSON key max_cover in both directions.
        /// </summary>
        public int GustsAvailable { get { return this._guests_available; } set { this._guests_available = value; } }
        public string CurrentStatusDesc
        {
            // Returns the NA display text only when _current_status is 99; for any other value it
            // returns an empty string.
            get
            {
                string temp = string.Empty;
                if (99 == this._current_status)
                {
                    temp = TextHelper.GetDisplayText(DisplayTextConstants.NA);
                }
                return temp;
            }
        }
        public DateTimeOffset BeginDate { get { return this._begin_date; } set { this._begin_date = value; } }
        public DateTimeOffset BeginWorkDate { get { return this._begin_work_date; } set { this._begin_work_date = value; } }
        /// <summary>
        /// Null means the benefit has no end date; it serializes as 0.
        /// </summary>
        public DateTimeOffset? EndDate { get { return this._end_date; } set { this._end_date = value; } }
        /// <summary>
        /// Null means no end work date; it serializes as a JSON null.
        /// </summary>
        public DateTimeOffset? EndWorkDate { get { return this._end_work_date; } set { this._end_work_date = value; } }
        public DateTimeOffset StartTime { get { return this._start_time; } set { this._start_time = value; } }
        public DateTimeOffset EndTime { get { return this._end_time; } set { this._end_time = value; } }

        public float Value { get { return this._value; } set { this._value = value; } }
        public int Status { get { return this._status; } set { this._status = value; } }

        public JObject ToJsonObject()
        {
            var json = new JObject
            {
                ["id"] = Id,
                ["corporate_id"] = CorporateId,
                ["begin_date"] = DateTimeHelper.GetUnixSeconds(this.BeginDate),
                ["begin_work_date"] = DateTimeHelper.ToString(this.BeginWorkDate, DateTimeHelper.DEFAULT_DB_DATE_FORMAT),
                ["end_date"] = (!EndDate.HasValue) ? 0 : DateTimeHelper.GetUnixSeconds(this.EndDate.Value),
                ["end_work_date"] = (!EndWorkDate.HasValue) ? null : DateTimeHelper.ToString(this.EndWorkDate, DateTimeHelper.DEFAULT_DB_DATE_FORMAT),
                ["start_time"] = DateTimeHelper.GetUnixSeconds(this.StartTime),
                ["end_time"] = DateTimeHelper.GetUnixSeconds(this.EndTime),
                ["value"] = this.Value,
                ["status"] = this.Status,
                ["max_cover"] = GustsAvailable
            };
            return json;
        }

        public static Benefit MakeModel(JObject json)
        {
            int id = JsonHelper.getInt(json, "id", 0);
            int corporate_id = JsonHelper.getInt(json, "corporate_id", 0);
            // A missing begin_date defaults to 0, which UnixTimeStampToLocalDateTime turns into
            // the Unix epoch in local time rather than null.
            long begin_date = JsonHelper.getLong(json, "begin_date", 0);
            string begin_work_date = JsonHelper.getString(json, "begin_work_date", string.Empty);
            long end_date = JsonHelper.getLong(json, "end_date", 0);
            string end_work_date = JsonHelper.getString(json, "end_work_date", string.Empty);
            int start_time = JsonHelper.getInt(json, "start_time", 0);
            int end_time = JsonHelper.getInt(json, "end_time", 0);
            // The value is read as a double and narrowed to float, so digits beyond float
            // precision are dropped.
            float value = (float)JsonHelper.getDouble(json, "value", 0);
            int status = JsonHelper.getInt(json, "status", 0);
            int max_cover = JsonHelper.getInt(json, "max_cover", 0);

            DateTimeOffset _begin_date = DateTimeHelper.UnixTimeStampToLocalDateTime(begin_date);
            // Requires at least three dash-separated integer parts: year, month and day. An empty
            // or differently formatted begin_work_date makes the Split or Convert.ToInt32 calls
            // below throw.
            string[] _process_wdate = begin_work_date.Split('-');
            DateTimeOffset _begin_work_date = new DateTimeOffset(System.Convert.ToInt32(_process_wdate[0]),
                                                                    System.Convert.ToInt32(_process_wdate[1]),
                                                                    System.Convert.ToInt32(_process_wdate[2]),
                                                                    0, 0, 0, OPTDateTime.LocalTimeSpan);
            DateTimeOffset? _end_date = null;
            DateTimeOffset? _end_work_date = null;
            // Only a positive timestamp counts as a real end date; 0 and negative values both
            // leave _end_date null.
            if (end_date > 0)
            {
                _end_date = DateTimeHelper.UnixTimeStampToLocalDateTime(end_date);
            }
            // An empty string here means there is no end work date. A non-empty one must follow
            // the same year-month-day pattern as begin_work_date.
            if (!string.IsNullOrEmpty(end_work_date))
            {
                string[] _process_dwdate = end_work_date.Split('-');
                _end_work_date = new DateTimeOffset(System.Convert.ToInt32(_process_dwdate[0]),
                                                    System.Convert.ToInt32(_process_dwdate[1]),
                                                    System.Convert.ToInt32(_process_dwdate[2]),
                                                        0, 0, 0, OPTDateTime.LocalTimeSpan);
            }
            DateTimeOffset _start_time = DateTimeHelper.UnixTimeStampToLocalDateTime(start_time);
            DateTimeOffset _end_time = DateTimeHelper.UnixTimeStampToLocalDateTime(end_time);

            Benefit model = new Benefit
            {
                Id = id,
                CorporateId = corporate_id,
                BeginDate = _begin_date,
                BeginWorkDate = _begin_work_date,
                EndDate = _end_date,
                EndWorkDate = _end_work_date,
                StartTime = _start_time,
                EndTime = _end_time,
                Value = value,
                Status = status,
                GustsAvailable = max_cover
            };
            return model;
        }
    }
}
