/*
 * Reads typed values from a JObject by key and turns missing keys, empty strings and unparsable
 * values into a fallback instead of an exception. Every getter goes through getValue, which
 * returns the supplied default when isEmpty reports the key missing or "". Parsing runs inside
 * catches that leave the result null. The non-nullable overloads then apply GetValueOrDefault.
 */
using System;
using Newtonsoft.Json.Linq;

#pragma warning disable 0168
namespace lanlaVo.cs.app.opt.helpers.json
{
	public static class JsonHelper
	{		
		public static int getInt(this JObject json, String name, int default_value = 0){
			return getInt(json, name, (Nullable<int>) default_value).GetValueOrDefault(default_value);
		}

		public static Nullable<int> getInt(JObject json, String name, Nullable<int> default_value) {
			Nullable<int> val = null;
			Object obj = getValue(json, name, default_value);
			try {
				if(obj != null) {
					// For a missing key, obj is the boxed default rather than a JToken, so this
					// cast throws and the nullable overload returns null; only the non-nullable
					// wrapper restores default_value.
					String tmp = (String) (JToken) obj;
					if(!String.IsNullOrEmpty (tmp)) {
						val = int.Parse (tmp);
					}
				}
			} catch(Exception e) {
			}
			return val;
		}

		public static Int64 getLong(JObject json, String name, Int64 default_value = 0){
			return getLong(json, name, (Nullable<Int64>) default_value).GetValueOrDefault(default_value);
		}

		public static Nullable<Int64> getLong(JObject json, String name, Nullable<Int64> default_value) {
			Nullable<Int64> val = null;
			Object obj = getValue(json, name, default_value);
			try {
				if(obj != null) {
					String tmp = (String) (JToken) obj;
					if(!String.IsNullOrEmpty (tmp)) {
						val = Int64.Parse (tmp);
					}
				}
			} catch(Exception e) {
			}
			return val;
		}

		public static String getString(this JObject json, String name, String default_value = null){
			String val = null;
			Object obj = getValue(json, name, default_value);
			try {
				if(obj != null) {
					// A non-token default goes through Convert.ToString, so a missing or empty key
					// returns default_value directly.
					if(obj is JToken) {
						val = (String)((JToken) obj);
					} else {
						val = Convert.ToString (obj);
					}
				}
			} catch(Exception e) {
			}
			return val;
		}

		public static Double getDouble(JObject json, String name, Double default_value = 0){
			return getDouble (json, name, (Nullable<Double>) default_value).GetValueOrDefault (default_value);
		}

		public static Nullable<Double> getDouble(JObject json, String name, Nullable<Double> default_value){
			Nullable<Double> val = null;
			Object obj = getValue(json, name, default_value);
			try {
				if(obj != null) {
					String tmp = (String) (JToken) obj;
					if(!String.IsNullOrEmpty (tmp)) {
						// Double.Parse uses the invariant culture, so "1.5" parses the same
						// where comma is the decimal mark.
						val = Double.Parse (tmp, System.Globalization.CultureInfo.InvariantCulture);
					}
				}
			} catch(Exception e) {
			}
			return val;
		}

		public static bool getBoolean(JObject json, String name, bool default_value = false){
			return getBoolean(json, name, (Nullable<bool>) default_value).GetValueOrDefault (default_value);
		}

		public static Nullable<bool> getBoolean(JObject json, String name, Nullable<bool> default_value) {
			Nullable<bool> val = null;
			Object obj = getValue(json, name, default_value);
			try {
				if(obj != null) {
					JToken tmp_token = (JToken) obj;
					int result;
					// Numeric text is true unless it is exactly "0", so "2" and "00" are true.
					// Other text must satisfy Boolean.Parse, or the result stays null.
					if(int.TryParse ((String)tmp_token, out result)) {
						val = !((String)tmp_token).Equals("0") ? true : false;
					} else {
						val = Boolean.Parse ((String)tmp_token);
					}
				}
			} catch(Exception e) {
			}
			return val;
		}

		public static JObject getJSONObject(JObject json, String name) {
			JObject val = null;
			Object obj = getValue(json, name);
			try {
				if(obj != null) {
					val = (JObject) (JToken) obj;
				}
			} catch(Exception e) {
			}
			// Never returns null: a missing key or a value of another JSON type yields a new empty
			// object.
			if(val == null) {
				val = new JObject ();
			}
			return val;
		}

		public static JArray getJSONArray(JObject json, String name) {
			JArray val = null;
			Object obj = getValue(json, name);
			try {
				if(obj != null) {
					val = (JArray) (JToken) obj;
				}
			} catch(Exception e) {
			}
			if(val == null) {
				val = new JArray ();
			}
			return val;
		}

		/* Getters */
		public static Object getValue(JObject json, String name) {
			return getValue(json, name, null);
		}

		public static Object getValue(JObject json, String name, Object default_value) {
			return isEmpty (json, name) ? default_value : json [name];
		}

		public static bool isEmpty(JObject json, String name) {
			// A JSON null value is not treated as empty, and json itself must not be null, because
			// json[name] is always read.
			return json[name] != null ? (json [name].Type == Newtonsoft.Json.Linq.JTokenType.String ? ((String)json [name] == "" ? true : false) : false) : true;
		}
	}
}
