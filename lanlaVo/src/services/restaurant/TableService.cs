/*
 * Keeps tables in a dictionary keyed by their string Id. DecodeJsonMap fills it from a JSON array,
 * and GetValue and SetValue expose it under the name tables_list. Lookups by id and by name and
 * the id-to-name map all read this dictionary, and GetAllTables returns a copy of its values.
 */
using System;
using lanlaVo.cs.view_models.restaurant;
using System.Collections.Generic;
using lanlaVo.cs.db.tables;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using lanlaVo.cs.app.opt.helpers;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.datatype;

namespace lanlaVo.cs.services.restaurant
{
    public class TableService : ITableService, IDataPair
    {
        private Dictionary<string, Table> _tables;

        public TableService()
        {
			_tables = new Dictionary<string, Table>();
        }

		/// <summary>
		/// Gets the all tables
		/// </summary>
		/// <returns>The all tables.</returns>
		public List<Table> GetAllTables()
		{
            // Returns a new list on each call, so callers can change it without touching the
            // dictionary.
            return new List<Table>(_tables.Values);
		}

		/// <summary>
		/// Gets the map
		/// </summary>
		/// <returns>The map.</returns>
		public Dictionary<string, string> GetMap()
        {
            var map = new Dictionary<string, string>();
            foreach (var table in _tables.Values)
            {
				map.Add(Convert.ToString(table.Id), table.Name);
            }
            return map;
        }

        /// <summary>
        /// Gets the name by identifier
        /// </summary>
        /// <returns>The name by identifier.</returns>
        /// <param name="id">Identifier.</param>
        public string GetNameById(string id)
        {
            string name = null;
            Table table;
            // A missing id gives null here, whereas GetTableById's indexer throws
            // KeyNotFoundException.
            if (_tables.TryGetValue(id, out table) && table != null)
            {
                name = table.Name;
            }
            return name;
        }

		/// <summary>
		/// Gets the table by an id.
		/// </summary>
		/// <returns>The table by identifier.</returns>
		/// <param name="id">Identifier.</param>
		public Table GetTableById(string id)
		{
            return _tables[id];
		}

		/// <summary>
		/// Clear map
		/// </summary>
		public void Clear()
        {
			// Empties the same dictionary instance that GetValue handed out.
			_tables.Clear();
		}

		public void DecodeJsonMap(JArray json)
		{
			Clear();

			foreach (var table in json)
			{
                if (table is JObject)
                {
                    var m = Table.makeModel(table as JObject);
                    // Add throws ArgumentException on a duplicate Id and keeps the tables decoded
                    // so far; elements that are not objects are skipped.
                    _tables.Add(m.Id, m);
                }
			}
		}

		public object GetValue()
		{
            return _tables;
		}

		public void SetValue(object value)
		{
            _tables = (Dictionary<string, Table>)value;
		}

		public string GetName()
		{
            return "tables_list";
		}

		public Table GetTableByName(string name)
		{
            foreach (var kv in _tables)
            {
                var t = kv.Value;
				// Case-sensitive exact match; the first match in dictionary order wins, and null
				// means none matched.
				if (t.Name.Equals(name))
				{
                    return t;
				}
            }
			return null;
		}
    }
}
