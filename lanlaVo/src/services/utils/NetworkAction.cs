/*
 * Sends the app's HTTP requests through one shared NativeMessageHandler and cookie container. The
 * dictionary overload of execute builds the request text and passes it as HttpContent to the
 * second overload. For relative paths that text is a URL-encoded query with common app parameters;
 * for absolute URLs it is URL-encoded pairs or a JSON body. The second overload resolves the URL,
 * sets headers, sends a POST or GET, and retries failed sends. For app requests it merges
 * Set-Cookie values into CookieStore, then hands the response to ResponseHandler. After the final
 * failed retry it shows a network error dialog whose closing closes the current page.
 */
using lanlaVo.cs.app.opt.datatype;
using lanlaVo.cs.app.opt.helpers;
using lanlaVo.cs.app.opt.helpers.json;
using lanlaVo.cs.app.opt.helpers.messaging;
using lanlaVo.cs.app.opt.ui;
using lanlaVo.cs.app.opt.utils;
using lanlaVo.cs.app.opt.view_models.messaging;
using lanlaVo.cs.db;
using lanlaVo.cs.network.cookie;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.services.restaurant;
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Platform;
using System.Net.Http;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;
using ModernHttpClient;
using MvvmCross.Core.ViewModels;

namespace lanlaVo.cs.services.utils
{
    public class NetworkAction : INetworkAction
    {
        /// <summary>
        /// Failed sends are retried while retry_count &lt; 3. Starting at 0, the counter goes 1, 2,
        /// 3, so one request makes at most 4 attempts before the error dialog.
        /// </summary>
        private const int _max_retries = 3;

        private CookieContainer _cookie_container;
        private NativeMessageHandler _http_handler;

        /// <summary>
        /// Created once and shared by every HttpClient this instance makes, so redirects and cookie
        /// handling apply to all requests.
        /// </summary>
        private NativeMessageHandler getHttpHandler()
        {
            if (_http_handler == null)
            {
                _http_handler = new NativeMessageHandler()
                {
                    AllowAutoRedirect = true,
                    UseCookies = true,
                    CookieContainer = getCookieHandler()
                };
            }
            return _http_handler;
        }

        private CookieContainer getCookieHandler()
        {
            if (_cookie_container == null)
            {
                _cookie_container = new CookieContainer();
            }
            // Stored cookies are added under Urls.PREFIX on every call, including the call in
            // execute, so the container picks up CookieStore's latest values before each request.
            _cookie_container.Add(new Uri(Urls.PREFIX), CookieStore.getCookies());
            return _cookie_container;
        }

        private IDictionary<string, object> _param_vals { get; set; }
        /// <summary>
        /// Holds the parameters of the most recent dictionary-overload call; that instance value is
        /// what ResponseHandler receives when a response arrives.
        /// </summary>
        private IDictionary<string, object> ParamVals
        {
            get
            {
                if (_param_vals == null)
                {
                    _param_vals = new Dictionary<string, object>();
                }
                return _param_vals;
            }
            set { _param_vals = value; }
        }

        #region Service Methods
        public void execute(RequestType request_type, IMvxViewModel view_model, string url, IDictionary<string, object> param_vals, ResponseActionables handler, Action<YesNoChoice> CustomYesNoChoiceHandler = null, int retry_count = 0, Dictionary<string, string> headers = null)
        {

            HttpContent _query = null;
            string _str_query = null;


            // Absolute URLs carry only their own parameters; only app-relative paths carry the
            // common parameters.
            Match _match = new Regex(@"^https?\:", RegexOptions.IgnoreCase).Match(url);
            if (!_match.Success)
            {
                _str_query = getQueryString(param_vals);
            }

            // getQueryString always appends its fixed parameters and is never empty, so this
            // branch runs only for absolute http(s) URLs.
            if (string.IsNullOrEmpty(_str_query))
            {
                // A JSON body is built only when the Content-Type header is exactly
                // "application/json".
                if (headers != null && headers.ContainsKey("Content-Type") && headers["Content-Type"].Equals("application/json"))
                {
                    JObject _json = new JObject();
                    foreach (KeyValuePair<string, object> _kvp in param_vals)
                    {
                        // Values are turned into JSON tokens; a null value is serialized as a JSON null.
                        _json.Add(_kvp.Key, _kvp.Value == null ? null : JToken.FromObject(_kvp.Value));
                    }
                    _str_query = JsonConvert.SerializeObject(_json);
                }
                else
                {
                    // Null values are dropped and each value's ToString() is encoded, without
                    // getQueryString's list expansion or common parameters.
                    _str_query = string.Join("&", param_vals.Where(_kvp => _kvp.Value != null).Select(_kvp => WebUtility.UrlEncode(_kvp.Key) + "=" + WebUtility.UrlEncode(_kvp.Value.ToString())));
                }
            }

            // For GET, this content is read back as text and appended to the URL instead of being
            // sent as a body.
            _query = new StringContent(_str_query);
            ParamVals = param_vals;
            execute(request_type, view_model, url, _query, handler, CustomYesNoChoiceHandler, retry_count, headers);
        }

        /// <summary>
        /// Being async void, the caller cannot await this method; results reach the caller only
        /// through the handler callbacks and ResponseHandler.
        /// </summary>
        public async void execute(RequestType request_type, IMvxViewModel view_model, string url, HttpContent content, ResponseActionables handler, Action<YesNoChoice> CustomYesNoChoiceHandler = null, int retry_count = 0, Dictionary<string, string> headers = null)
        {
            // Relative paths starting with "free/" are resolved with Urls._PREFIX, and other
            // relative paths with null. Absolute URLs are used unchanged and are not treated as
            // app requests.
            Match _match = new Regex(@"^free\/", RegexOptions.IgnoreCase).Match(url);
            Match _match2 = new Regex(@"^https?\:", RegexOptions.IgnoreCase).Match(url);
            string _uri = "";
            bool app_request = true;
            if (_match2.Success)
            {
                _uri = url;
                app_request = false;
            }
            else
            {
                _uri = Urls.getUrl(url, (_match.Success) ? Urls._PREFIX : null);
            }

            HttpClient _client = new HttpClient(getHttpHandler());
            AbstractCommonActions _common_action = Mvx.Resolve<AbstractCommonActions>();
            // User-Agent is device type, package name and version number joined by "|".
            _client.DefaultRequestHeaders.Add("User-Agent", _common_action.GetDeviceType() + "|" + _common_action.GetPackageName() + "|" + _common_action.GetVersionNumber());
            string _content_type = null;

            if (headers != null)
            {
                foreach (KeyValuePair<string, string> _kvp in headers)
                {
                    // Content-Type is kept out of the client's default request headers, which
                    // reject content headers, and is applied to the content in the POST branch
                    // instead.
                    if (_kvp.Key.Equals("Content-Type"))
                    {
                        _content_type = _kvp.Value;
                        continue;
                    }
                    _client.DefaultRequestHeaders.Add(_kvp.Key, _kvp.Value);
                }
            }

            HttpResponseMessage response = null;
            string _query_string = null;
            if (content != null)
            {
                // Blocks until the content text is read; _query_string stays null when no content
                // was given.
                _query_string = content.ReadAsStringAsync().Result;
            }

           

            Uri _serving_uri = new Uri(_uri);
            IEnumerable<Cookie> _cookie_container_list = getCookieHandler().GetCookies(_serving_uri).Cast<Cookie>();

            Dictionary<string, Cookie> cookies_map = new Dictionary<string, Cookie>();
            if (app_request)
            {
                // This code section make sure the cookie value not repeated.
                foreach (Cookie _c in _cookie_container_list)
                {
                    // Keyed by name, so when several stored cookies share a name the last one read
                    // is kept.
                    cookies_map[_c.Name] = _c;
                }
            }


            // onStart runs on every attempt, so retries call it again.
            handler.onStart(view_model, _client);


            switch (request_type)
            {
                case RequestType.POST:
                    if (!string.IsNullOrEmpty(_content_type))
                    {
                        content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(_content_type);
                    }
                    else
                    {
                        // Without an explicit Content-Type header, POST bodies are labelled as
                        // form-encoded.
                        content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
                    }
                    try
                    {
                        response = await _client.PostAsync(_uri, content);
                    }
                    catch (Exception)
                    {
                        if (_max_retries > retry_count)
                        {
                            // The retry passes the same headers, so custom headers and the
                            // Content-Type are sent again.
                            this.execute(request_type, view_model, url, content, handler, CustomYesNoChoiceHandler, ++retry_count, headers);
                        }
                        else
                        {
                            ShowNetworkError();
                        }
                        return;

                    }
                    break;
                default:
                    if (_query_string != null)
                    {
                        // Example: "a/b" with "x=1" becomes "a/b?x=1", while "a/b?y=2" becomes
                        // "a/b?y=2&x=1".
                        _uri += (_uri.Contains("?") ? "&" : "?") + _query_string;
                    }

                    try
                    {
                        response = await _client.GetAsync(_uri);
                    }
                    catch (Exception)
                    {
                        if (_max_retries > retry_count)
                        {
                            this.execute(request_type, view_model, url, content, handler, CustomYesNoChoiceHandler, ++retry_count, headers);
                        }
                        else
                        {
                            ShowNetworkError();
                        }
                        return;
                    }
                    break;
            }

            // isCancelled is checked only after the send has finished.
            if (handler.isCancelled)
            {
                _client.CancelPendingRequests();
            }

            if (response != null)
            {
                if (app_request)
                {
                    List<Cookie> _valid_cookies = new List<Cookie>();
                    if (response.Headers.Contains("Set-Cookie"))
                    {
                        foreach (string _setCookieVal in response.Headers.GetValues("Set-Cookie"))
                        {
                            // Cookies from the response replace stored cookies of the same name in
                            // the map.
                            Cookie _c = CookieHelper.ToCookie(_setCookieVal);
                            cookies_map[_c.Name] = _c;
                        }

                        // Stored cookies are saved again only when the response sets at least one
                        // cookie; otherwise the stored ones are kept.
                        foreach (Cookie _c in cookies_map.Values)
                        {
                            _valid_cookies.Add(_c);
                        }
                        CookieStore.setCookies(_valid_cookies);
                    }
                }

                // Constructed only for its effect; the instance is not kept.
                new ResponseHandler(request_type, view_model, url, _client, response, ParamVals, handler, CustomYesNoChoiceHandler);
            }
        }

        private void ShowNetworkError()
        {
            IMessageDisplay _msg = Mvx.Resolve<IMessageDisplay>();

            string _content = TextHelper.GetDisplayText("msg_no_connection", "", "");

            // When ShowErrorDialog returns null, no close handler is attached and the current page
            // stays open.
            var _n_msg = _msg.ShowErrorDialog(TextHelper.GetDisplayText("title_network_error", "", ""), _content);
            if (_n_msg != null)
            {
                _n_msg.DialogCloseHandler += (object sender, DialogCloseHandler handler) =>
                {
                    Mvx.Resolve<AbstractCommonActions>().CloseCurrentPage();
                };
            }
        }

        /// <summary>
        /// Skips null values and writes List&lt;T&gt; values as indexed keys. For example {"ids":
        /// [5, 7], "q": "a b"} gives "ids[0]=5&amp;ids[1]=7&amp;q=a+b", followed by the common
        /// parameters.
        /// </summary>
        public static string getQueryString(IDictionary<string, object> dict)
        {
            List<string> _arr_result = new List<string>();



            foreach (KeyValuePair<string, object> _kvp in dict)
            {
                string _key = _kvp.Key;
                object _val = _kvp.Value;

                if (_val == null)
                {
                    continue;
                }

                // Any List<T> is read as a list of its items' text; lists are written as
                // key[0]=a&key[1]=b with indexes from 0.
                if (_val.GetType().IsConstructedGenericType && _val.GetType().GetGenericTypeDefinition() == typeof(List<>))
                {

                    int _len = ((System.Collections.IList)_val).Count;
                    for (int i = 0; i < _len; i++)
                    {
                        string _v = ((System.Collections.IList)_val)[i].ToString();
                        _arr_result.Add(WebUtility.UrlEncode(_key) + "[" + i.ToString() + "]" + "=" + WebUtility.UrlEncode(_v));
                    }

                    continue;
                }
                _arr_result.Add(WebUtility.UrlEncode(_key) + "=" + WebUtility.UrlEncode(_val.ToString()));
            }


            GlobalSelectedRestaurant _sel_rest = Mvx.Resolve<GlobalSelectedRestaurant>();
            // rid is added only when the enterprise switch row equals "1" and a selected
            // restaurant with Id > 0 exists.
            if (DbHelper.GetConfigValue(IConfigManager.ENTERPRISE_SWITCH_ON) != null && DbHelper.GetConfigValue(IConfigManager.ENTERPRISE_SWITCH_ON).Equals("1") && _sel_rest != null && _sel_rest.Id > 0)
            {
                _arr_result.Add("rid=" + _sel_rest.Id);
            }
            
            
            // These fixed parameters are always added, so the result is never empty.
            _arr_result.Add("json=1");
            _arr_result.Add("s=app_lite");
            AbstractCommonActions _common_action = Mvx.Resolve<AbstractCommonActions>();
            _arr_result.Add("appv=" + _common_action.GetVersionCode().ToString());
            // appv and serial are appended without URL encoding.
            _arr_result.Add("serial=" + _common_action.GetDeviceId());
            return string.Join("&", _arr_result);
        }

        #endregion Service Methods
    }
}
