using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;

using MvvmCross.Localization;
using MvvmCross.Platform;

namespace lanlaVo.cs.app.utils.localization
{
    /// <summary>
    /// Text provider backed by ResX resource managers, keyed by each resource class's type name,
    /// with a per-name cache that is cleared on every language change.
    /// </summary>
    public class OPTResxTextProvider : IMvxTextProvider
    {
        // NOTE - this is a simple class that ignores:
        // - typeKey - so may make for some clashes
        // - namespaceKey - so may make for some clashes
        // In addition, this relies on the ResX ResourceManager for all text - which can
        // have errors with resource lookup.

        private Dictionary<string, string> _cache_values;
        public void ClearCache() { this._cache_values.Clear(); }

        private readonly Dictionary<string, ResourceManager> _resourceManagers;

        public OPTResxTextProvider(List<Type> resourceManagers)
        {
            this._resourceManagers = new Dictionary<string, ResourceManager>();
            this._cache_values = new Dictionary<string, string>();
            foreach (var resMgrType in resourceManagers)
            {
                // Types without a static ResourceManager property are skipped; GetValue(null)
                // reads it as a static member.
                var prop = resMgrType.GetProperty("ResourceManager");
                if (prop == null) continue;

                var resMgrInst = (ResourceManager)prop.GetValue(null, null);
                // Dictionary.Add throws on a duplicate type name, so two resource types with the
                // same simple name cannot both be registered.
                this._resourceManagers.Add(resMgrType.Name, resMgrInst);
            }
            CurrentLanguage = new CultureInfo("en-US");
        }

        public CultureInfo CurrentLanguage { get; set; }

        /// <summary>
        /// Only "en" and "tc" are recognised, case-insensitively; anything else falls back to
        /// en-US. A null lang throws at ToLower.
        /// </summary>
        public void setCurrentLanguage(string lang) {
            lang = lang.ToLower();
            switch (lang) {
                case "en": CurrentLanguage = new CultureInfo("en-US"); break;
                case "tc": CurrentLanguage = new CultureInfo("zh-HK"); break;
                default: CurrentLanguage = new CultureInfo("en-US"); break;
            }

            // Cached strings belong to the old culture, so they must be dropped or the previous
            // language keeps showing.
            this.ClearCache();
        }

        public string GetText(string namespaceKey, string typeKey, string name)
        {
            string value = null;

            // The cache is keyed by name alone, so the same name under different namespace or type
            // keys returns whichever value was cached first.
            if (this._cache_values.ContainsKey(name))
            {
                return this._cache_values[name];
            }

            const string defaultResourceManager = "Strings";
            var resourceManager = defaultResourceManager;
            if (!string.IsNullOrEmpty(typeKey)) resourceManager = $"Strings{typeKey}";
            // namespaceKey wins over typeKey when both are set; e.g. typeKey "A" and namespaceKey
            // "B" look up "StringsB".
            if (!string.IsNullOrEmpty(namespaceKey)) resourceManager = $"Strings{namespaceKey}";
            if (!string.IsNullOrEmpty(resourceManager) &&
                this._resourceManagers.ContainsKey(resourceManager))

            { // if they asked for a specific resource -  try that first
                value = this.GetTextByKey(resourceManager, namespaceKey, typeKey, name);
            }

            if (!string.IsNullOrEmpty(defaultResourceManager)) // always try StringsValue
            {
                // Skips a second lookup in "Strings" when it was already the chosen manager.
                if (string.IsNullOrEmpty(resourceManager) ||
                    (!defaultResourceManager.Equals(resourceManager)))
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        value = this.GetTextByKey(defaultResourceManager, namespaceKey, typeKey, name);
                    }
                }
            }

            //fallback - see other mvvmcross culture info approaches for other options
            if (string.IsNullOrEmpty(value))
            {
                // The last resort searches every manager in dictionary order and takes the first
                // non-empty hit.
                foreach (string key in this._resourceManagers.Keys)
                {
                    value = this.GetTextByKey(key, namespaceKey, typeKey, name);
                    if (!string.IsNullOrEmpty(value))
                    {
                        // end loop once found
                        break;
                    }
                }
            }

            if (!string.IsNullOrEmpty(value))
            { // if a text resource was found, cache it for next time
              //   can cache ,because we are clearing the key->value mapping with a change of language
              //   NOTE: in future, our localiisation material may get updated and change....
              //         but for now we use the strings inbuild into the App and hence do not
              //         need to ever clear the cache, short of a change in language
                this._cache_values[name] = value;
            }
            else
            { // no resource found -> use the given raw name, to make sure text is returned
              // -> e.g. this helps with debugging on strings defined in assets/i18n/*.jsons
              //    but not yet in this ResX file...
                value = name;
            }

            return value;
        }

        private string GetTextByKey(string key, string namespaceKey, string typeKey, string name)
        {
            //note: don't bother with `arg` type params because we can just use String.Format
            string value = null;
            if (this._resourceManagers.ContainsKey(key))
            {
                ResourceManager rm = this._resourceManagers[key];
                if (rm != null)
                {
                    value = rm.GetString(name, this.CurrentLanguage);
                }
            }

            return value;
        }

        public string GetText(string namespaceKey, string typeKey, string name, params object[] formatArgs)
        {
            var text = this.GetText(namespaceKey, typeKey, name);
            if (string.IsNullOrEmpty(text))
            {
                // Because GetText returns the raw name when nothing is found, this is empty only
                // for an empty name; the format call is skipped so a null or empty text is never
                // passed to it.
                return text;
            }

            // Braces in a resource string that are not valid placeholders make string.Format
            // throw.
            return string.Format(text, formatArgs);
        }

        public bool TryGetText(out string textValue, string namespaceKey, string typeKey, string name)
        {
            textValue = this.GetText(namespaceKey, typeKey, name);
            // This is true whenever the name is non-empty, since a missing key still yields the
            // name.
            return !string.IsNullOrEmpty(textValue);
        }

        public bool TryGetText(out string textValue, string namespaceKey, string typeKey, string name, params object[] formatArgs)
        {
            textValue = this.GetText(namespaceKey, typeKey, name, formatArgs);
            return !string.IsNullOrEmpty(textValue);
        }
    }
}
