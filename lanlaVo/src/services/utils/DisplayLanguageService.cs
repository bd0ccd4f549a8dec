/*
 * Keeps an in-memory map of display languages keyed by alias, filled with two fixed entries by the
 * constructor through InitLanguageMap. The map can be read as a list, as an alias-to-name string
 * map, or by alias. As an IDataPair it is exposed and replaced whole under the name
 * "display_language".
 */
using System.Collections.Generic;
using System.Linq;
using lanlaVo.cs.app.opt.datatype;
using lanlaVo.cs.view_models.auth;

namespace lanlaVo.cs.services.utils
{
    public class DisplayLanguageService : IDisplayLanguageService, IDataPair
    {
        #region Variables Declaration
        private Dictionary<string, DisplayLanguage> _display_languages;
        #endregion

        #region Constructor
        public DisplayLanguageService()
        {
            _display_languages = new Dictionary<string, DisplayLanguage>();
            InitLanguageMap();
        }
        #endregion
        #region Service Methods
        public List<DisplayLanguage> GetAllDisplayLanguages()
        {
            return _display_languages.Values.ToList();
        }

        public System.Collections.Generic.Dictionary<string, string> GetMap()
        {
            Dictionary<string, string> _string_map = new Dictionary<string, string>();
            foreach (DisplayLanguage lang in _display_languages.Values)
            {
                // Add throws ArgumentException if two languages share an ALIAS. With the entries
                // from InitLanguageMap, each key equals its alias, so no duplicate arises.
                _string_map.Add(lang.ALIAS, lang.NAME);
            }
            return _string_map;
        }

        public string GetNameByAlias(string alias)
        {
            string _result = null;
            // The indexer throws KeyNotFoundException for an alias that is not in the map. The
            // null check only covers a key whose stored value is null.
            if (_display_languages[alias] != null)
            {
                _result = _display_languages[alias].NAME;
            }
            return _result;
        }

        public DisplayLanguage GetDisplayLanguageByAlias(string alias)
        {
            return _display_languages[alias];
        }

        public void InitLanguageMap()
        {
            // Clearing first lets a repeated call reset the map to the two entries instead of
            // throwing on a duplicate Add.
            _display_languages.Clear();
            _display_languages.Add("en", new DisplayLanguage("en", "English", 0));
            _display_languages.Add("tc", new DisplayLanguage("tc", "中文(繁體)", 1));
        }
        #endregion
        #region IDataPair Implementation
        public object GetValue()
        {
            // Returns the live dictionary, so changes made through the returned object affect this
            // service.
            return this._display_languages;
        }

        public void SetValue(object value)
        {
            // Replaces the whole map; any object that is not a Dictionary<string, DisplayLanguage>
            // throws InvalidCastException here.
            _display_languages = (Dictionary<string, DisplayLanguage>)value;
        }

        public string GetName()
        {
            return "display_language";
        }
        #endregion
    }
}
