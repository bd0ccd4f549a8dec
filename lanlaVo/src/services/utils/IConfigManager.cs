/*
 * Abstract base for app configuration. SetAll takes a configuration JSON object, optionally stores
 * the raw text and selected parts as DbFConfig rows, passes sub-sections to resolved services, and
 * caches scalar settings as IDataPair entries in _dictionary. Get serves from that cache and
 * rebuilds it from the stored raw JSON through ProcessStoredJson whenever the cache is empty. The
 * class also keeps a persisted app id and an FCM token (saved locally and optionally posted to the
 * server). It exposes a random pick from the ads list parsed by SetAll.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Platform;
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.helpers;
using lanlaVo.cs.app.opt.helpers.json;
using lanlaVo.cs.app.opt.models.ads;
using lanlaVo.cs.app.opt.ui;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.app.opt.view_models.messaging;
using lanlaVo.cs.db;
using lanlaVo.cs.db.tables;
using lanlaVo.cs.network.cookie;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.services.auth;
using lanlaVo.cs.services.person;
using lanlaVo.cs.services.reservation;
using lanlaVo.cs.services.restaurant;
using lanlaVo.cs.services.user;
using lanlaVo.cs.app.opt.datatype;
using MvvmCross.Core.ViewModels;
using System.Net.Http;
namespace lanlaVo.cs.services.utils
{
    public abstract class IConfigManager
    {
        #region Variables Declaration
        // checking exist setting value key
        private const string JSON_STORE_VALUE = "_config_raw_json";
        private const string APP_UUID = "_app_uuid";
        private const string FCM_TOKEN = "fcm_token";
        public const string SELECTED_RESTAURANT_JSON = "_selected_restaurant_json";
        public const string AVAILABLE_RESTAURANTS = "_available_restaurants";
        public const string CURRENT_USER = "_current_user";
        public const string CORPORATE_CODE = "_corporate_code";
        /// <summary>
        /// The public keys are read outside this class too; NetworkAction.getQueryString checks
        /// ENTERPRISE_SWITCH_ON against "1" through DbHelper.GetConfigValue.
        /// </summary>
        public const string ENTERPRISE_SWITCH_ON = "_enterprise_switch_on";
        public const string LAST_USERNAME = "_last_username";
        public const string DISPLAY_LANGUAGE = "_display_language";
        public const string DISPLAY_CANCELLED_RSVNS = "_display_cxl_rsvns";
        public const string NOTIFICATION_SUBSCRIBED_TOPIC = "_notification_subscribe_topic";
        public const string CUSTOM_URL = "_custom_url";
        /// <summary>
        /// Created once in the constructor and reused, so successive Ad reads draw from one random
        /// sequence.
        /// </summary>
        private System.Random Rand;
        /// <summary>
        /// Keyed by each IDataPair's GetName(); SetAll fills it and Get reads it.
        /// </summary>
        protected Dictionary<string, IDataPair> _dictionary;
        protected List<AbstractOPTAdvertisement> _possible_ads;
        /// <summary>
        /// Returns null when no ads have been loaded; otherwise returns a uniformly chosen ad on
        /// every read.
        /// </summary>
        public AbstractOPTAdvertisement Ad
        {
            get
            {
                if (_possible_ads == null)
                {
                    _possible_ads = new List<AbstractOPTAdvertisement>();
                }
                int _len = _possible_ads.Count;
                AbstractOPTAdvertisement _rand_item = null;
                if (_len > 0)
                {
                    // The upper bound is exclusive: with 3 ads the index is 0, 1 or 2.
                    int _idx = Rand.Next(0, _len);
                    _rand_item = _possible_ads[_idx];
                }
                return _rand_item;
            }
        }
        #endregion

        #region Constructor
        public IConfigManager()
        {
            _dictionary = new Dictionary<string, IDataPair>();
            Rand = new System.Random();
        }
        #endregion
        #region Service Methods
        /// <summary>
        /// This function fetching the unique application instance id.
        /// </summary>
        /// <returns></returns>
        public string GetAppUuid()
        {
            string _str = string.Empty;
            // A stored value is returned as is, so the id stays the same across launches once it
            // has been saved.
            DbFConfig _model = DbFConfig.Get(APP_UUID);
            if (_model != null)
            {
                _str = _model.Value;
            }


            if (string.IsNullOrEmpty(_str))
            {
                // Generated only when nothing usable is stored; the platform name plus "|" is
                // passed as the second argument, and hyphens are stripped afterward.
                _str = Plugin.DeviceInfo.CrossDeviceInfo.Current.GenerateAppId(true, Plugin.DeviceInfo.CrossDeviceInfo.Current.Platform.ToString().ToString() + "|");
                _str = _str.Replace("-", "");
                // Persisting here makes the next call take the stored branch instead of generating
                // again.
                DbHelper.Replace(new DbFConfig(APP_UUID, _str));
            }
            return _str;
        }

        /// <summary>
        /// This function setting all the configuration in one go.
        /// </summary>
        /// <param name="json"></param>
        public void SetAll(JObject json, bool update_db = true)
        {
            // Timezone falls back to 8 when the key is absent.
            double _timezone = JsonHelper.getDouble(json, "timezone", 8d);
            if (update_db)
            {
                // Saving the raw JSON first is what lets ProcessStoredJson replay this call later.
                // That replay uses the default update_db = true, so it rewrites the same rows.
                DbHelper.Replace(new DbFConfig(JSON_STORE_VALUE, json.ToString()));
            }

            JObject _confs = json["confs"] as JObject;

            string _logo_url = null;
            if (json["restaurant"] != null)
            {
                _logo_url = JsonHelper.getString(json["restaurant"] as JObject, "logo");
            }
            int _corporate_id = JsonHelper.getInt(json, "corporate_id", 0);
            // Explicit fallbacks: area code 852, is_primary_tel_mandatory true and
            // noshow_determination_rule 1. The other settings use JsonHelper's own defaults.
            int _default_area_code = JsonHelper.getInt(_confs, "default_area_code", 852);
            int _reservation_guest_limit = JsonHelper.getInt(_confs, "reservation_guest_limit");
            int _reservation_child_limit = JsonHelper.getInt(_confs, "reservation_child_limit");
            int _table_cleanup_period = JsonHelper.getInt(_confs, "table_cleanup_period");
            int _reservation_exceed_seconds_to_late = JsonHelper.getInt(_confs, "reservation_exceed_seconds_to_late");
            int _reservation_exceed_seconds_to_noshow = JsonHelper.getInt(_confs, "reservation_exceed_seconds_to_noshow");
            string _name_display_pattern = JsonHelper.getString(_confs, "name_display_pattern", "");
            bool _is_primary_tel_mandatory = JsonHelper.getBoolean(_confs, "is_primary_tel_mandatory", true);
            int _default_salutation = JsonHelper.getInt(_confs, "default_salutation");
            bool _guest_name_search_enabled = JsonHelper.getBoolean(_confs, "guest_name_search_enabled");
            int _noshow_determination_rule = JsonHelper.getInt(_confs, "noshow_determination_rule", 1);
            bool _display_member_num_field = JsonHelper.getBoolean(_confs, "display_member_num_field");
            string _restaurant_name = string.Empty;
            bool _jit_enabled = JsonHelper.getBoolean(_confs, "jit_enabled");
            bool _jit_activated = JsonHelper.getBoolean(_confs, "jit_activated");
            bool _chat_enabled = JsonHelper.getBoolean(_confs, "chat_enabled");

            // Each section is passed to its service only when present; an absent section leaves
            // that service untouched by this call.
            if (json["salutations"] != null)
            {
                Mvx.Resolve<ISalutationService>().DecodeJsonMap(json["salutations"] as JArray);
            }

            if (json["tables_list"] != null)
            {
                Mvx.Resolve<ITableService>().DecodeJsonMap(json["tables_list"] as JArray);
            }

            if (json["preferences"] != null)
            {
                Mvx.Resolve<IPreferenceService>().DecodeJsonMap(json["preferences"] as JObject);
            }

            if (json["timing_groups"] != null)
            {
                Mvx.Resolve<IPeriodService>().DecodeJsonMap(json["timing_groups"] as JArray);
            }


            if (json["auth_ops"] != null)
            {
                Mvx.Resolve<IAuthService>().DecodeJsonMap(json["auth_ops"] as JArray);
            }
            if (json["restaurant"] != null)
            {
                if (update_db)
                {
                    DbHelper.Replace(new DbFConfig(SELECTED_RESTAURANT_JSON, json["restaurant"].ToString()));
                }
                // Without a "restaurant" section, restaurant_name stays empty and restaurant_url
                // stays null.
                _restaurant_name = JsonHelper.getString(json["restaurant"] as JObject, "name", string.Empty);
            }

            if (json["available_restaurants"] != null)
            {
                if (update_db)
                {
                    DbHelper.Replace(new DbFConfig(AVAILABLE_RESTAURANTS, json["available_restaurants"].ToString()));
                }
            }

            if (json["user_info"] != null)
            {
                if (update_db)
                {
                    DbHelper.Replace(new DbFConfig(CURRENT_USER, json["user_info"].ToString()));
                }
            }

            List<IDataPair> _pairs = new List<IDataPair>();
            _pairs.Add(new OptInt("corporate_id", _corporate_id));
            _pairs.Add(new OpString("restaurant_url", _logo_url));
            _pairs.Add(new OptDouble("timezone", _timezone));
            _pairs.Add(new OptInt("default_area_code", _default_area_code));
            _pairs.Add(new OptInt("reservation_guest_limit", _reservation_guest_limit));
            _pairs.Add(new OptInt("reservation_child_limit", _reservation_child_limit));
            _pairs.Add(new OptInt("table_cleanup_period", _table_cleanup_period));
            _pairs.Add(new OptInt("reservation_exceed_seconds_to_late", _reservation_exceed_seconds_to_late));
            _pairs.Add(new OptInt("reservation_exceed_seconds_to_noshow", _reservation_exceed_seconds_to_noshow));
            _pairs.Add(new OpString("name_display_pattern", _name_display_pattern));
            _pairs.Add(new OptBool("is_primary_tel_mandatory", _is_primary_tel_mandatory));
            _pairs.Add(new OptInt("default_salutation", _default_salutation));
            _pairs.Add(new OptBool("guest_name_search_enabled", _guest_name_search_enabled));
            _pairs.Add(new OptInt("noshow_determination_rule", _noshow_determination_rule));
            _pairs.Add(new OptBool("display_member_num_field", _display_member_num_field));
            _pairs.Add(new OpString("restaurant_name", _restaurant_name));
            _pairs.Add(new OptBool("jit_enabled", _jit_enabled));
            _pairs.Add(new OptBool("jit_activated", _jit_activated));
            _pairs.Add(new OptBool("chat_enabled", _chat_enabled));
            foreach (IDataPair _dp in _pairs)
            {
                if (update_db)
                {
                    // Every value is stored as its string form under the pair's name, so the rows
                    // hold text regardless of the pair's type.
                    DbHelper.Replace(new DbFConfig(_dp.GetName(), Convert.ToString(_dp.GetValue())));
                }
                // Indexer assignment overwrites earlier entries, so a repeated SetAll replaces
                // these values. Keys added by other means are kept.
                _dictionary[_dp.GetName()] = _dp;
            }

            // The ads list is replaced only when "ads" is present; otherwise the previous list,
            // and so Ad's choices, stay as they were.
            if (json["ads"] != null)
            {
                List<AbstractOPTAdvertisement> _temp_list = new List<AbstractOPTAdvertisement>();
                foreach (JToken _jtok in json["ads"] as JArray)
                {
                    AbstractOPTAdvertisement _ad = AbstractOPTAdvertisement.MakeModel(_jtok as JObject);
                    _temp_list.Add(_ad);
                }
                _possible_ads = _temp_list;
            }

            // These globals are refreshed last, after the DB rows and services above have been
            // updated.
            Mvx.Resolve<GlobalCurrentUser>().RefreshData();
            Mvx.Resolve<GlobalSelectedRestaurant>().RefreshData();
            Mvx.Resolve<GlobalAvailableRestaurants>().RefreshData();
        }


        /// <summary>
        /// This function decode the saved JObject and apply it as the current configuration.
        /// </summary>
        public void ProcessStoredJson()
        {
            // Any exception from parsing or from SetAll is swallowed. A missing or bad stored
            // value leaves the cache as it was, possibly still empty.
            DbFConfig _model = DbFConfig.Get(JSON_STORE_VALUE);
            if (_model != null)
            {
                try
                {
                    JObject _json = JObject.Parse(_model.Value);
                    SetAll(_json);
                }
                catch (Exception)
                {
                }
            }

        }

        /// <summary>
        /// This function decode the saved JObject and return as JObject
        /// </summary>
        public JObject RetrieveStoredJson()
        {
            // Unlike ProcessStoredJson, this only parses; it applies nothing and returns null when
            // no row exists or the text does not parse.
            JObject _result = null;
            DbFConfig _model = DbFConfig.Get(JSON_STORE_VALUE);
            if (_model != null)
            {
                try
                {
                    _result = JObject.Parse(_model.Value);
                }
                catch (Exception)
                {
                }
            }
            return _result;
        }

        /// <summary>
        /// This function using to fetch config by key from Dictionary.
        /// If the Dictonary is empty, controller will automatically call ProcessStoredJSON to
        /// recover the previous config from DB.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public IDataPair Get(string key)
        {
            // While the cache stays empty, for example because no JSON was ever stored, every call
            // repeats this restore attempt.
            if (_dictionary == null || _dictionary.Count == 0)
            {
                ProcessStoredJson();
            }
            switch (key)
            {
                // These two keys bypass the cache and return the services themselves, which act as
                // IDataPair.
                case "salutation_map":
                    return Mvx.Resolve<ISalutationService>();
                case "preferences_map":
                    return Mvx.Resolve<IPreferenceService>();
                default:
                    // Unknown keys return null rather than throwing.
                    if (!_dictionary.ContainsKey(key))
                    {
                        return null;
                    }
                    return _dictionary[key];
            }
        }

        public void Clear()
        {
            // Only the table service is cleared; cached settings, ads and stored DbFConfig rows
            // remain.
            Mvx.Resolve<ITableService>().Clear();
        }

        public void SetFcmToken(IMvxViewModel vm, string token, bool update = false)
        {
            // The token is saved locally on every call; it is posted to the server only when
            // update is true.
            DbHelper.Replace(new DbFConfig(FCM_TOKEN, token));
            if (update)
            {
                AbstractCommonActions _action = Mvx.Resolve<AbstractCommonActions>();
                Dictionary<string, object> _param = new Dictionary<string, object>();
                _param.Add("token", token);
                _param.Add("serial", _action.GetDeviceId());

                // The path is relative, so NetworkAction adds its common query parameters. All
                // three callbacks are empty, so the POST's outcome is not acted on here.
                Mvx.Resolve<INetworkAction>().execute(RequestType.POST, vm, "admin/set_token/", _param, new ResponseActionables()
                {
                    onStart = (IMvxViewModel view_model, HttpClient client) =>
                    {
                    },
                    onComplete = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg) =>
                    {
                    },
                    onSuccess = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json, string str) =>
                    {
                    }
                });

            }
        }

        public virtual string GetFcmToken()
        {
            // Returns an empty string, not null, when no token has been stored.
            string _result = string.Empty;
            DbFConfig _config = DbHelper.GetConfig(FCM_TOKEN);
            if (_config != null)
            {
                _result = _config.Value;
            }
            return _result;
        }
        #endregion
    }
}
