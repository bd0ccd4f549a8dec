/*
 * Models a dining table with its status, capacity, shape, turnover times, reservations and current
 * check, parsed from server JSON by makeModel. Several fields accept two key names, one tried
 * first and the other as a fallback. Nested reservations and check_info are parsed through
 * Reservation.makeReservationModel and Check.makeModel.
 */
using MvvmCross.Core.ViewModels;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.app.opt.helpers.json;
using lanlaVo.cs.enums.restaurant;
using lanlaVo.cs.view_models.reservation;
using System.Collections.Generic;

namespace lanlaVo.cs.view_models.restaurant
{
    public class Table
    {
        // Unique TableID 
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Denote the usage of this table
        /// </summary>
        public TableStatus Status { get; set; }

        public string Name { get; set; } = string.Empty;

        public bool IsActual { get; set; } = true;

        /// <summary>
        /// Describes how many people can be seated at this table
        /// </summary>
        public int Capacity { get; set; }

        /// <summary>
        /// Describes how many people can be seated at this table under extreme situation
        /// </summary>
        public int MaxCapacity { get; set; }

        /// <summary>
        /// Describes the shape of the table
        /// </summary> 
        public TableShape Shape { get; set; } = TableShape.Rectangle;

        public List<Reservation> Reservations { get; set; }

        public double Priority { get; set; }

        /// <summary>
        /// These turnover figures are filled from optimal_turnover_sec and available_turnover_sec.
        /// </summary>
        public int OptimalTurnoverSec { get; set; }

        public int AvailableTurnoverSec { get; set; }

        public Check Check { get; set; }

		public Table()
		{
            // The list is created here so Reservations starts non-null for a new table, even when
            // the JSON has no reservations.
            Reservations = new List<Reservation>();
		}

        public static Table makeModel(JObject json)
        {
            Table new_tb = new Table();

            // The fallback order differs by field: the id prefers table_id over id, the name
            // prefers name over table_name, and the capacities prefer capacity and max_capacity
            // over their table_-prefixed forms.
            string table_id = JsonHelper.getString(json, "table_id", JsonHelper.getString(json, "id", string.Empty));

            string table_name = JsonHelper.getString(json, "name", JsonHelper.getString(json, "table_name", string.Empty));

            int status = JsonHelper.getInt(json, "status");

            bool is_actual = JsonHelper.getBoolean(json, "is_actual", true);

            int table_capacity = JsonHelper.getInt(json, "capacity", JsonHelper.getInt(json, "table_capacity"));

            int table_max_capacity = JsonHelper.getInt(json, "max_capacity", JsonHelper.getInt(json, "table_max_capacity"));

            int type = JsonHelper.getInt(json, "type");

            double priority = JsonHelper.getDouble(json, "priority", 0d);

            int optimal_duration = JsonHelper.getInt(json, "optimal_turnover_sec");

            int actual_duration = JsonHelper.getInt(json, "available_turnover_sec");


            new_tb.Id = table_id;

            new_tb.Name = table_name;

            new_tb.Status = (TableStatus)status;

            new_tb.IsActual = is_actual;

            new_tb.Capacity = table_capacity;

            new_tb.MaxCapacity = table_max_capacity;

            // The integer type code is cast to TableShape, replacing the Rectangle default even
            // when the key is absent.
            new_tb.Shape = (TableShape)type;

            new_tb.Priority = priority;

            new_tb.OptimalTurnoverSec = optimal_duration;

            new_tb.AvailableTurnoverSec = actual_duration;

            new_tb.Reservations.Clear();

            if (json["reservations"] is JArray)
            {
                // Only an array token is read; any other token type, including a JSON null,
                // leaves the list empty.
                foreach (JToken jtoken in json["reservations"] as JArray)
                {
                    // An element that is not a JSON object is passed as null, and any null result
                    // from the parser is skipped.
                    Reservation new_rsvn = Reservation.makeReservationModel(jtoken as JObject);
                    if (new_rsvn != null)
                    {
                        new_tb.Reservations.Add(new_rsvn);
                    }
                }
            }

            // check_info is parsed only when present; otherwise Check stays null. A present value
            // that is not an object reaches Check.makeModel as null.
            if (json["check_info"] != null)
            {
                Check new_check = Check.makeModel(json["check_info"] as JObject);
                new_tb.Check = new_check;
            }

            return new_tb;
        }//makeModel

        /// <summary>
        /// The name is the text form of the table, used wherever the table is converted to a
        /// string.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }//Table
}
