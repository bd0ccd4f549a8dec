/*
 * Looks up a client by area code and phone number with a GET to
 * admin/reservation/retrieve_client/, optionally asking for reservation data too. The caller's
 * start, success and completion callbacks are wrapped into a ResponseActionables for the
 * INetworkAction resolved from MvvmCross, while the error callback does nothing, so no caller code
 * runs for the error event itself.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.services.utils;
using Newtonsoft.Json.Linq;
using System.Net.Http;

namespace lanlaVo.cs.helpers.people
{
    public static class GuestHelper
    {
        public static void RetrieveGuest(IMvxViewModel vm, string area_code, string tel, bool get_rsvn_data, Action StartHandler, Action<JObject, string> SuccessHandler, Action<HttpResponseMessage> CompletedHandler)
        {
            // Only tel is required; area_code is not checked and may go out null or empty. With an
            // empty tel nothing is sent and no callback fires.
            if (string.IsNullOrEmpty(tel))
            {
                return;
            }

            ResponseActionables bizOwnerRetrieveActions = new ResponseActionables()
            {
                onComplete = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg) =>
                {
                    if (CompletedHandler != null)
                    {
                        CompletedHandler.Invoke(msg);
                    }
                },
                onError = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json, string str) =>
                {
                    return;
                },
                onStart = (IMvxViewModel view_model, HttpClient client) =>
                {
                    if (StartHandler != null)
                    {
                        StartHandler.Invoke();
                    }
                },
                onSuccess = (IMvxViewModel view_model, HttpClient client, HttpResponseMessage msg, JObject json, string str) =>
                {
                    if (SuccessHandler != null)
                    {
                        SuccessHandler.Invoke(json, str);
                    }
                }
            };

            var net_action = Mvx.Resolve<INetworkAction>();
            // Flags travel as the strings "1" and "0": get_client_info is always "1", while
            // get_rsvn_data follows the bool, e.g. true sends "1".
            Dictionary<string, object> dicts = new Dictionary<string, object>()
            {
                { "area_code", area_code },
                { "tel", tel },
                { "get_rsvn_data", get_rsvn_data ? "1" : "0"}, //required for retrieving that contain reservation data (string)
                { "get_client_info", "1" }
            };

            net_action.execute(RequestType.GET, vm, "admin/reservation/retrieve_client/", dicts, bizOwnerRetrieveActions);
        }
    }
}
