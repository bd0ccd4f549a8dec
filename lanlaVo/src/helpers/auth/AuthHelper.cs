/*
 * Sends a password-reset request for a username as a GET to auth/send_forget_password/ through the
 * INetworkAction resolved from the MvvmCross container. The four optional caller callbacks are
 * adapted into one ResponseActionables, so the network layer's start, success, error and
 * completion events reach the caller in narrower signatures.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using lanlaVo.cs.network.utils;
using lanlaVo.cs.services.utils;
using Newtonsoft.Json.Linq;
using System.Net.Http;

namespace lanlaVo.cs.helpers.auth
{
    public class AuthHelper
    {
        /// <summary>
        /// All handlers default to null, and each adapter below checks for null, so a caller may
        /// pass only the events it cares about.
        /// </summary>
        public static void ForgetPasswordAction(IMvxViewModel vm, string username, Action StartHandler = null, Action<HttpResponseMessage> CompletedHandler = null, Action<JObject, string> SuccessHandler = null, Action<JObject> ErrorHandler = null)
        {
            // A null or empty username returns silently: no request is sent and none of the
            // handlers fire.
            if (string.IsNullOrEmpty(username))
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
                    if (ErrorHandler != null)
                    {
                        // Only the parsed JSON body reaches ErrorHandler; the response message and
                        // raw string are not passed on.
                        ErrorHandler.Invoke(json);
                    }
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
            // The username is the only request parameter.
            Dictionary<string, object> dicts = new Dictionary<string, object>(){
                { "username", username}
            };

            net_action.execute(RequestType.GET, vm, "auth/send_forget_password/", dicts, bizOwnerRetrieveActions);
        }

        public AuthHelper()
        {
        }
    }
}
