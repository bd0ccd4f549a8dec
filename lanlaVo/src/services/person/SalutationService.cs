using System;
using lanlaVo.cs.view_models.person;
using System.Collections.Generic;
using lanlaVo.cs.db.tables;
using System.Linq;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using lanlaVo.cs.app.opt.helpers;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.datatype;
using lanlaVo.cs.services.utils;

namespace lanlaVo.cs.services.person
{
    public class SalutationService : ISalutationService, IDataPair
    {
        private Dictionary<int, Salutation> _salutations;

        public SalutationService()
        {
            _salutations = new Dictionary<int, Salutation>();
        }

        /// <summary>
        /// Gets all salutations
        /// </summary>
        /// <returns>The all salutations.</returns>
        public List<Salutation> GetAllSalutations()
        {
            // An empty map makes the config manager replay its stored JSON before reading. If the
            // map is still empty afterwards, an empty list is returned.
            if (_salutations.Count == 0)
            {
                //this is for preloaded already, but app data is removed somehow by user
                //the information of configurations are set at config manager
                IConfigManager config_mgr = Mvx.Resolve<IConfigManager>();
                config_mgr.ProcessStoredJson();
            }
            // The order follows dictionary enumeration. The decode position is kept inside each
            // Salutation.
            return _salutations.Values.ToList<Salutation>();
        }

        /// <summary>
        /// Gets the map
        /// </summary>
        /// <returns>The map.</returns>
        public Dictionary<string, string> GetMap()
        {
            var map = new Dictionary<string, string>();
            foreach (var salutation in _salutations.Values)
            {
                map.Add(Convert.ToString(salutation.ID), salutation.NAME);
            }
            return map;
        }

        /// <summary>
        /// Gets the name by identifier
        /// </summary>
        /// <returns>The name by identifier.</returns>
        /// <param name="id">Identifier.</param>
        public string GetNameById(int id)
        {
            string name = null;
            Salutation salutation;
            // An unknown id returns null rather than throwing.
            if (_salutations.TryGetValue(id, out salutation) && salutation != null)
            {
                name = salutation.NAME;
            }
            return name;
        }

        /// <summary>
        /// Gets the salutation by identifier.
        /// </summary>
        /// <returns>The salutation by identifier.</returns>
        /// <param name="id">Identifier.</param>
        public Salutation GetSalutationById(int id)
        {
            // An unknown id throws KeyNotFoundException.
            return _salutations[id];
        }

        public void DecodeJsonMap(JArray json)
        {
            _salutations.Clear();
            int i = 0;
            foreach (var ele in json)
            {
                if (ele is JObject)
                {
                    var json_item = ele as JObject;
                    // A missing "value" throws, and so does a non-numeric one. A duplicate value
                    // makes Add throw. Either way the map keeps only the entries decoded before
                    // it.
                    int key = int.Parse((string)json_item["value"]);
                    // i counts only object elements. Example: [obj, "x", obj] gives the positions
                    // 0 and 1.
                    _salutations.Add(key, new Salutation(key, (string)json_item["name"], i++));
                }
            }
        }

        public object GetValue()
        {
            return _salutations;
        }

        public void SetValue(object value)
        {
            _salutations = (Dictionary<int, Salutation>)value;
        }

        public string GetName()
        {
            // This is the name exposed through IDataPair.
            return "salutation_map";
        }
    }
}
