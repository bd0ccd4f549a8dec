/*
 * Saves a list of cookies as one JSON string in the app's persistent settings, and rebuilds a
 * CookieCollection from that string. setCookies writes one object per unexpired cookie, keyed by
 * cookie name, plus a "source_prefix" entry holding Urls.PREFIX. getCookies reads the string back
 * and returns cookies only when that prefix still matches. Both methods share the settings key and
 * the field-name constants, so a field renamed on one side must be renamed on the other.
 */
using Newtonsoft.Json.Linq;
using lanlaVo.cs.app.opt.helpers.datetime;
using lanlaVo.cs.services.utils;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using System;
using System.Collections.Generic;
using System.Net;

namespace lanlaVo.cs.network.cookie
{
    public static class CookieStore
    {
        /// <summary>
        /// Settings store from the Plugin.Settings library; values written through it persist
        /// between app runs.
        /// </summary>
        static ISettings AppSettings => CrossSettings.Current;
        private const string key = "cookie_store_value";
        /// <summary>
        /// The empty string is both the default when nothing has been saved and the value
        /// ClearCookies writes; getCookies treats it as no cookies.
        /// </summary>
        static readonly string default_value = string.Empty;

        /// <summary>
        /// Field names inside each cookie's JSON object; setCookies writes them and getCookies
        /// reads them back.
        /// </summary>
        const string COOKIE_VAL_COMMENT = "comment";
        const string COOKIE_VAL_COMMENT_URI = "comment_uri";
        const string COOKIE_VAL_DOMAIN = "domain";
        const string COOKIE_VAL_EXPIRED = "expired";
        const string COOKIE_VAL_EXPIRES = "expires";
        const string COOKIE_VAL_HTTP_ONLY = "http_only";
        const string COOKIE_VAL_NAME = "name";
        const string COOKIE_VAL_PATH = "path";
        const string COOKIE_VAL_PORT = "port";
        const string COOKIE_VAL_SECURE = "secure";
        const string COOKIE_VAL_VALUE = "value";
        const string COOKIE_VAL_VERSION = "version";

        /// <summary>
        /// The raw stored JSON; setting it replaces the whole saved cookie set at once.
        /// </summary>
        public static string JsonValue
        {
            get{
                return AppSettings.GetValueOrDefault(key, default_value);
            }
            set
            {
                AppSettings.AddOrUpdateValue(key, value);
            }
        }

        public static void ClearCookies()
        {
            JsonValue = default_value;
        }

        /// <summary>
        /// Returns an empty collection when nothing is stored or when the stored prefix differs
        /// from Urls.PREFIX. Malformed JSON, a missing field, or a boolean or version that cannot
        /// be parsed makes this throw from JObject.Parse, the indexer or the Parse calls.
        /// </summary>
        public static CookieCollection getCookies()
        {
            CookieCollection cookies = new CookieCollection();
            string cookie_value = JsonValue;
            if (cookie_value != null && cookie_value.Trim() != string.Empty)
            {
                cookie_value = cookie_value.Trim();
                var jb = JObject.Parse(cookie_value);
                var prefix = (string)jb["source_prefix"];
                // The prefix entry is removed before the loop so that it is not read as a cookie.
                jb.Remove("source_prefix");
                if(prefix != null && prefix.Equals(Urls.PREFIX))
                {
                    foreach (var kv in jb)
                    {
                        string key = kv.Key;
                        var json = jb[key] as JObject;
                        Cookie ck = new Cookie();
                        ck.Comment = json[COOKIE_VAL_COMMENT].ToString();
                        string commentUri = json[COOKIE_VAL_COMMENT_URI].ToString();
                        // An empty stored URI means none was set, so CommentUri stays null.
                        ck.CommentUri = commentUri == string.Empty ? null : new Uri(commentUri);
                        string domain = json[COOKIE_VAL_DOMAIN].ToString();
                        // An empty stored domain leaves the Cookie's own default domain in place.
                        if (!string.IsNullOrEmpty(domain))
                        {
                            ck.Domain = domain;
                        }
                        ck.Expired = Boolean.Parse(json[COOKIE_VAL_EXPIRED].ToString());
                        // Expiry is stored as Unix seconds and converted with the datetime helper
                        // extension; an empty, unparsable, zero or negative value leaves Expires
                        // at its default.
                        if (!string.IsNullOrEmpty(json[COOKIE_VAL_EXPIRES].ToString()))
                        {
                            long expires_unix_seconds = 0;
                            Int64.TryParse(Convert.ToString(json[COOKIE_VAL_EXPIRES]), out expires_unix_seconds);
                            if (expires_unix_seconds > 0)
                            {
                                ck.Expires = expires_unix_seconds.UnixTimeStampToDeviceDateTime();
                            }
                        }
                        ck.HttpOnly = Boolean.Parse(json[COOKIE_VAL_HTTP_ONLY].ToString());
                        ck.Name = json[COOKIE_VAL_NAME].ToString();
                        ck.Path = json[COOKIE_VAL_PATH].ToString();
                        ck.Port = json[COOKIE_VAL_PORT].ToString();
                        ck.Secure = Boolean.Parse(json[COOKIE_VAL_SECURE].ToString());
                        ck.Value = json[COOKIE_VAL_VALUE].ToString();
                        // setCookies writes the version as an integer string, so Int32.Parse reads
                        // it back.
                        ck.Version = Int32.Parse(json[COOKIE_VAL_VERSION].ToString());
                        cookies.Add(ck);
                    }
                }
            }
            return cookies;
        }

        /// <summary>
        /// Replaces the stored value with the given cookies and skips expired ones. An empty or
        /// all-expired list stores only the prefix entry, and getCookies then returns an empty
        /// collection.
        /// </summary>
        public static void setCookies(List<Cookie> cookies)
        {
            string cookie_value = default_value;
            JObject j = new JObject();
            foreach (Cookie ck in cookies)
            {
                if (!ck.Expired)
                {
                    JObject cookie_hash = new JObject();
                    string comment = ck.Comment;
                    string commentUri = string.Empty;
                    if (ck.CommentUri != null)
                    {
                        commentUri = ck.CommentUri.ToString();

                    }
                    string domain = string.Empty;
                    if (!string.IsNullOrEmpty(ck.Domain))
                    {
                        domain = ck.Domain;
                    }
                    // This is always "False", because expired cookies were skipped above;
                    // getCookies reads it back with Boolean.Parse.
                    string expires_str = ck.Expired.ToString();
                    string expires_unix_seconds = string.Empty;
                    // Only a positive Unix time is stored; otherwise the field is an empty string,
                    // which getCookies skips.
                    if (ck.Expires.GetUnixSeconds() > 0)
                    {
                        expires_unix_seconds = Convert.ToString(ck.Expires.GetUnixSeconds());
                    }
                    string httpOnly = ck.HttpOnly.ToString();
                    string name = ck.Name;
                    string path = ck.Path;
                    string port = ck.Port;
                    string secure = ck.Secure.ToString();
                    string val = ck.Value;
                    string version = ck.Version.ToString();

                    cookie_hash.Add(COOKIE_VAL_COMMENT, comment);
                    cookie_hash.Add(COOKIE_VAL_COMMENT_URI, commentUri);
                    cookie_hash.Add(COOKIE_VAL_DOMAIN, domain);
                    cookie_hash.Add(COOKIE_VAL_EXPIRED, expires_str);
                    cookie_hash.Add(COOKIE_VAL_EXPIRES, expires_unix_seconds);
                    cookie_hash.Add(COOKIE_VAL_HTTP_ONLY, httpOnly);
                    cookie_hash.Add(COOKIE_VAL_NAME, name);
                    cookie_hash.Add(COOKIE_VAL_PATH, path);
                    cookie_hash.Add(COOKIE_VAL_PORT, port);
                    cookie_hash.Add(COOKIE_VAL_SECURE, secure);
                    cookie_hash.Add(COOKIE_VAL_VALUE, val);
                    cookie_hash.Add(COOKIE_VAL_VERSION, version);
                    // Entries are keyed by name, so two cookies with the same name, for example
                    // from different paths or domains, collapse to the last one in the list.
                    j[name] = cookie_hash;
                }
            }
            // Records the current URL prefix so that getCookies can discard cookies saved under a
            // different one.
            j["source_prefix"] = Urls.PREFIX;
            cookie_value = j.ToString();
            
            JsonValue = cookie_value;
        }

    }
}
