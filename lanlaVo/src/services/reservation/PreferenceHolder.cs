/*
 * Base for services that hold reservation preferences in groups. The map is keyed by group name,
 * and each group maps option values to Preference objects. DecodeJsonMap fills the map from a JSON
 * object whose entries carry an info block (id, name) and an options array, and GetPreference and
 * GetAllPreferences read it back. GetValue and SetValue expose the same map for storage, and
 * subclasses supply image loading through GetImage and the lazily resolved image cache.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Plugins.DownloadCache;
using lanlaVo.cs.app.opt.datatype;
using lanlaVo.cs.db.tables;
using lanlaVo.cs.view_models.reservation;
using MvvmCross.Platform;
using Newtonsoft.Json.Linq;

namespace lanlaVo.cs.services.reservation
{
    /// <summary>
    /// Pairs an item of the holder's type with a URL string.
    /// </summary>
    public class WaitingEvent<T>
    {
        public T Item;
        public string Url;
    }

	public abstract class PreferenceHolder<T> : IPreferenceService, IDataPair where T : class
	{
		protected EventHandler<WaitingEvent<T>> WaitingListener;

		private Dictionary<string, PreferenceGroup> _map;
		public Dictionary<string, PreferenceGroup> MAP
		{
			get
			{
				// Created on first read, so MAP is never null to callers, even before decoding or
				// after SetValue(null).
				if (_map == null)
				{
					_map = new Dictionary<string, PreferenceGroup>();
				}
				return _map;
			}
			set
			{
				_map = value;
			}
		}

		public string NAME { get; set; } = string.Empty;

		protected Dictionary<string, T> _cache = new Dictionary<string, T>();

		private IMvxImageCache<T> _imageCache;

		public abstract void GetImage(string url, Action<Object> success);

		public PreferenceHolder()
        {
        }

		public string GetName()
		{
            return this.NAME;
		}

        /// <summary>
        /// Gets the item by its value
        /// because all of our string values are different in those pairs, we can just find the first we need
        /// </summary>
        /// <returns>The item by value.</returns>
        /// <param name="value">Value.</param>
        public Preference GetPreference(string value)
        {
            // Returns the first group holding the value; if two groups share an option value, the
            // group enumerated first wins.
            foreach (var group in MAP.Values)
            {
                if (group.Options.ContainsKey(value))
                {
                    return group.Options[value];
                }
            }
            return null;
        }

        public object GetValue()
        {
            return MAP;
        }

        public void SetValue(object value)
        {
            // Writes the field directly; the cast throws InvalidCastException if the object is not
            // this dictionary type.
            _map = (Dictionary<string, PreferenceGroup>)value;
        }

        public List<Preference> GetAllPreferences()
        {
            List<Preference> ret = new List<Preference>();
            foreach (var group in MAP.Values)
            {
                foreach (var preference in group.Options.Values)
                {
                    ret.Add(preference);
                }
            }
            return ret;
        }

        protected IMvxImageCache<T> ImageCache
        {
            get
            {
                if (_imageCache == null)
                {
                    _imageCache = Mvx.Resolve<IMvxImageCache<T>>();
                }
                return _imageCache;
            }
        }

        public void DecodeJsonMap(JObject json)
        {
            if (json != null)
            {
                foreach (var ele in json)
                {
                    string key = ele.Key;
                    // Each entry must be an object with an info object and an options array; any
                    // other shape makes these casts or the id conversion throw.
                    JObject val = (JObject)ele.Value;

                    JObject info = (JObject)val["info"];
                    JArray options = (JArray)val["options"];
                    int parent_id = (int)info["id"];
                    string parent_name = Convert.ToString(info["name"]);

                    var header_options = new Dictionary<string, Preference>();
                    foreach (var option in options)
                    {
                        var t = Preference.MakeModel((JObject)option);
                        if (t != null)
                        {
                            // Options are keyed by Value, so a later option with the same Value
                            // overwrites the earlier one; options that MakeModel returns as null
                            // are dropped.
                            header_options[t.Value] = t;
                        }
                    }

                    var group = new PreferenceGroup(parent_id, parent_name, header_options);
                    // The map is not cleared first, so decoding merges: a group with the same name
                    // is replaced and the other groups stay.
                    MAP[parent_name] = group;
                }
            }
        }
    }
}
