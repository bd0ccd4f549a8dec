/*
 * Turns one Set-Cookie header value into a System.Net.Cookie by splitting it on semicolons and
 * matching attribute names without regard to case.
 */
using System;
using System.Globalization;
using System.Net;

namespace lanlaVo.cs.network.cookie
{
    /// <summary>
    /// Reads one Set-Cookie header value ("name=value; Path=/; Expires=...; Max-Age=...; Secure;
    /// HttpOnly") into a Cookie. Max-Age wins over Expires; unknown attributes are skipped.
    /// </summary>
    public static class CookieHelper
    {
        public static Cookie ToCookie(string set_cookie_value)
        {
            string[] parts = set_cookie_value.Split(';');
            // The first part must contain '='; without it eq is -1 and Substring throws.
            int eq = parts[0].IndexOf('=');
            Cookie ck = new Cookie(parts[0].Substring(0, eq).Trim(), parts[0].Substring(eq + 1).Trim());
            DateTime? max_age_expires = null;
            for (int i = 1; i < parts.Length; i++)
            {
                // Split into at most two pieces, so a value that contains '=' stays whole; a bare
                // flag such as Secure gets an empty value.
                string[] attr = parts[i].Split(new[] { '=' }, 2);
                string val = attr.Length > 1 ? attr[1].Trim() : string.Empty;
                switch (attr[0].Trim().ToLowerInvariant())
                {
                    case "path": ck.Path = val; break;
                    case "domain": ck.Domain = val; break;
                    case "secure": ck.Secure = true; break;
                    case "httponly": ck.HttpOnly = true; break;
                    case "expires":
                        DateTimeOffset expires;
                        // A date without an offset is read as UTC, then stored as local time.
                        if (DateTimeOffset.TryParse(val, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out expires))
                        {
                            ck.Expires = expires.LocalDateTime;
                        }
                        break;
                    case "max-age":
                        long seconds;
                        // Max-Age=3600 gives now plus one hour; seconds that do not parse are
                        // ignored.
                        if (long.TryParse(val, out seconds))
                        {
                            max_age_expires = DateTime.Now.AddSeconds(seconds);
                        }
                        break;
                }
            }
            // Applied after the loop, so Max-Age overrides Expires whatever their order in the
            // header.
            if (max_age_expires.HasValue)
            {
                ck.Expires = max_age_expires.Value;
            }
            return ck;
        }
    }
}
