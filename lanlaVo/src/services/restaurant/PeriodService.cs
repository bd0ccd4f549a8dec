/*
 * Holds periods decoded from a JSON array into Period objects and finds the period that a
 * timestamp falls in. Periods is created empty on first read, so callers never get null, even
 * after SetValue(null). GetValue and SetValue expose the same list for storage, and DecodeJsonMap
 * replaces its contents in place.
 */
using lanlaVo.cs.view_models.restaurant;
using System.Collections.Generic;
using lanlaVo.cs.db.tables;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using lanlaVo.cs.app.opt.helpers;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.datatype;
using lanlaVo.cs.app.opt.helpers.json;

namespace lanlaVo.cs.services.restaurant
{
    public class PeriodService : IPeriodService, IDataPair
    {
        private List<Period> _periods { get; set; }

        /// <summary>
        /// used in config_manager, parse from json
        /// </summary>
        /// <value>The periods.</value>
        public List<Period> Periods
        {
            get
            {
                if (_periods == null)
                {
                    _periods = new List<Period>();
                }
                return _periods;
            }
            set
            {
                _periods = value;
            }
        }

        /// <summary>
        /// Gets all periods
        /// </summary>
        /// <returns>The all periods.</returns>
        public List<Period> GetAllPeriods()
        {
            return Periods;
        }

        /// <summary>
        /// Gets the period within.
        /// </summary>
        /// <returns>The period within.</returns>
        /// <param name="timestamp">Timestamp.</param>
        public Period GetPeriodWithin(long timestamp)
        {
            // If no period contains the timestamp, the last period in list order is returned, and
            // an empty list gives null. For periods A then B where neither matches, the result is
            // B.
            Period default_period = null;
            foreach (var period in Periods)
            {
                if (period.WithinPeriod(timestamp))
                {
                    return period;
                }
                default_period = period;
            }
            return default_period;
        }

        /// <summary>
        /// Gets the name of IPair
        /// </summary>
        /// <returns>The name.</returns>
        public string GetName()
        {
            // Returns an empty name, unlike the salutation and table services, which return a
            // fixed key.
            return string.Empty;
        }

        /// <summary>
        /// Gets the value of IPair
        /// </summary>
        /// <returns>The value.</returns>
        public object GetValue()
        {
            return Periods;
        }

        /// <summary>
        /// Sets the value of IPair
        /// </summary>
        /// <param name="value">Value.</param>
        public void SetValue(object value)
        {
            this.Periods = (List<Period>)value;
        }

        public void DecodeJsonMap(JArray json)
        {
			// Clears in place, so a caller still holding the list from GetAllPeriods sees the new
			// contents.
			Periods.Clear();

			for (int i = 0, l = json.Count; i < l; i++)
			{
                var value = json[i] as JObject;

				// Each read passes a fallback of 0 or an empty string. The period's name comes
				// from the abbreviation field.
				var id = JsonHelper.getInt(value, "id", 0);
				var name = JsonHelper.getString(value, "abbreviation", string.Empty);
				var time_from_string = JsonHelper.getString(value, "time_from_string", string.Empty);
				// time_from and time_to are read as ints, while GetPeriodWithin takes a long
				// timestamp.
				var time_from = JsonHelper.getInt(value, "time_from", 0);
				var time_to_string = JsonHelper.getString(value, "time_to_string", string.Empty);
				var time_to = JsonHelper.getInt(value, "time_to", 0);
				var total_cover = JsonHelper.getInt(value, "total_covers", 0);

				var period = new Period()
                {
					Id = id,
					Name = name,
					TimeFromDesc = time_from_string,
					TimeFromTs = time_from,
					TimeToDesc = time_to_string,
					TimeToTs = time_to,
					TotalCover = total_cover
                };

				Periods.Add(period);
            }
        }
    }
}
