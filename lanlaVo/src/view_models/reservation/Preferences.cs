/*
 * Turns one preference JSON object into a Preference and collects preferences into a
 * PreferenceGroup, which exposes its name and option dictionary through the IDataPair methods.
 * MakeModel reads each field through JsonHelper with a fallback value and then copies the results
 * onto a new instance. A group's options come from the constructor, AddOption or SetValue, and
 * GetValue hands back that same dictionary.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.datatype;

namespace lanlaVo.cs.view_models.reservation
{
    //“preferences”:[{“group_id”:”4”,”name”:”NO_SMOKING”,”value”:”NO_SMOKING”,”color”:”0”,”order”:1,”file_path”:””}] 
    public class Preference
    {
        public static class Variables
        {
            const string GROUP_ID = "group_id";
            const string NAME = "name";
            const string VALUE = "value";
            const string COLOR = "color";
            const string ORDER = "order";
            const string FILE_PATH = "file_path";
            const string IS_RESTAURANT_PREF = "is_restaurant_pref";
        }
        public int GroupId
        {
            get; set;
        }
        public string Name
        {
            get; set;
        } = "";
        public string Value
        {
            get; set;
        } = "";
        public string Color
        {
            get; set;
        } = string.Empty;
        public int Order
        {
            get; set;
        }
        public string FilePath
        {
            get; set;
        } = string.Empty;
        public bool IsRestaurantPref
        {
            // True by default, matching the fallback MakeModel uses when the flag is absent, so
            // both paths agree for an unset flag.
            get; set;
        } = true;
        public Preference()
        {
        }
        /// <summary>
        /// Missing keys take the fallbacks passed to JsonHelper. For example, an object holding
        /// only "name" gives that name, an empty Value, Color and FilePath, Order 0, GroupId 0 and
        /// IsRestaurantPref true.
        /// </summary>
        public static Preference MakeModel(JObject data)
        {
            Preference rt = new Preference();
            string name = lanlaVo.cs.app.opt.helpers.json.JsonHelper.getString(data, "name", string.Empty);
            string val = lanlaVo.cs.app.opt.helpers.json.JsonHelper.getString(data, "value", string.Empty);
            string color = lanlaVo.cs.app.opt.helpers.json.JsonHelper.getString(data, "color", string.Empty);
            int order = lanlaVo.cs.app.opt.helpers.json.JsonHelper.getInt(data, "order", 0);
            string file = lanlaVo.cs.app.opt.helpers.json.JsonHelper.getString(data, "file_path", string.Empty);
            // The flag is read from "is_restaurant_preference", not from the IS_RESTAURANT_PREF
            // key, and it defaults to true when absent. GroupId is read from the GROUP_ID key.
            bool irp = lanlaVo.cs.app.opt.helpers.json.JsonHelper.getBoolean(data, "is_restaurant_preference", true);
            int groupId = lanlaVo.cs.app.opt.helpers.json.JsonHelper.getInt(data, "group_id", 0);
            // Every field is read before any is assigned, so the assignment order does not matter.
            rt.GroupId = groupId;
            rt.Name = name;
            rt.Value = val;
            rt.Color = color;
            rt.Order = order;
            rt.FilePath = file;
            rt.IsRestaurantPref = irp;
            return rt;
        }
    }

    /// <summary>
    /// Options are keyed by Preference.Value. The getter creates an empty dictionary whenever the
    /// stored one is null.
    /// </summary>
    public class PreferenceGroup : IDataPair
    {
        public int Id
        {
            get; set;
        }
        public string Name
        {
            get; set;
        }
        public Dictionary<string, Preference> Options
        {
            get {
                if(_options == null) {
                    _options = new Dictionary<string, Preference>();
                }
                return _options;
            }
            set {
                _options = value;
            }
        }
        private Dictionary<string, Preference> _options;
        /// <summary>
        /// A null dictionary is accepted, because the Options getter replaces it with an empty one
        /// on first read.
        /// </summary>
        public PreferenceGroup(int id, string name, Dictionary<string, Preference> value)
        {
            this.Id = id;
            this.Name = name;
            // The caller's dictionary is stored itself, so later AddOption calls also change that
            // caller's instance.
            this.Options = value;
        }
        public void AddOption(Preference p)
        {
            // Dictionary.Add throws when a second option has the same Value.
            Options.Add(p.Value, p);
        }
        public string GetName()
        {
            return Name;
        }
        /// <summary>
        /// Returns the live dictionary, not a copy, so changes made through it affect this group.
        /// </summary>
        public object GetValue()
        {
            return Options;
        }
        /// <summary>
        /// SetValue(null) is allowed and leaves the group empty, because the getter recreates the
        /// dictionary.
        /// </summary>
        public void SetValue(object value)
        {
            // The cast throws InvalidCastException for any non-null value that is not a
            // Dictionary<string, Preference>.
            Options = (Dictionary<string, Preference>)value;
        }
    }
}
