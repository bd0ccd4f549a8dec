/*
 * Keeps an entire JSON configuration as one string under a single key in the platform settings
 * store provided by CrossSettings.
 */
using Newtonsoft.Json.Linq;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using System.Collections.Generic;

namespace lanlaVo.cs.app.utils
{
    public class ConfigurationStore
    {
        private static readonly string default_value = string.Empty;
        private const string key = "general_configurations_store";

        private static ISettings AppSettings
        {
            get
            {
                return CrossSettings.Current;
            }
        }

        public static string JsonValue
        {
            // Returns an empty string when nothing has been saved yet, so callers must handle that
            // before parsing.
            get { return AppSettings.GetValueOrDefault(key, default_value); }
            set { AppSettings.AddOrUpdateValue(key, value); }
        }

        public static string getValue(string name)
        {
            return string.Empty;
        }

        public static void saveConfigurations(JObject json)
        {
            JsonValue = json.ToString();
        }

    }
}
